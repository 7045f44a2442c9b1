/*
 * Groups the client ID, user ID, DoubleCheckResponse and cookies kept from a login as public
 * fields.
 */
using System.Net;
using calriVio.Core.iCloudManage.Models;

namespace calriVio.Core.iCloud.Models
{
	public class LoginTokenRecord
	{
		public string ClientID;
		public string userID;
		public DoubleCheckResponse doubleCheckResponse;
		public CookieContainer cookieContainer;

		public LoginTokenRecord()
        {
        }
	}
}
