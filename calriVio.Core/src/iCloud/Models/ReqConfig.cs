/*
 * Carries the host URL, Dsid and cookie container that requests share, as plain properties that
 * stay null until set.
 */
using System.Net;

namespace calriVio.Core.iCloud.Models
{
	public class ReqConfig
	{
		
		private string _hostURL;
		public string HostURL
		{
			get { return _hostURL; }
			set { _hostURL = value; }
		}

        private string _dsid;
        public string Dsid
        {
            get { return _dsid; }
            set { _dsid = value; }
        }

        /// <summary>
        /// Reusing one CookieContainer lets cookies from one response go out with later requests.
        /// </summary>
        private CookieContainer _cookieContainer;
        public CookieContainer CookieContainer
        {
            get { return _cookieContainer; }
            set { _cookieContainer = value; }
        }

        public ReqConfig()
        {
        }

	}
}
