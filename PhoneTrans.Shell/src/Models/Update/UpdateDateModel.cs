/*
 * Update description: UpdateDateModel carries build strings, the new version and a force-update
 * flag, plus one UpdateDetailModel per language in DetailList. Every string starts empty and every
 * list starts as an empty list, so a new object has no null members, though the setters accept
 * null.
 */
using System.Collections.Generic;

namespace PhoneTrans.Shell.Models.Update
{
    public class UpdateDateModel
    {
        private string _build = "";
        public string Build
        {
            get { return _build; }
            set { _build = value; }
        }

        private string _minBuild = "";
        public string MinBuild
        {
            get { return _minBuild; }
            set { _minBuild = value; }
        }

        private string _newVersion = "";
        public string NewVersion
        {
            get { return _newVersion; }
            set { _newVersion = value; }
        }

        /// <summary>
        /// The force-update flag is kept as text, not a bool, so callers must parse it themselves.
        /// </summary>
        private string _isForceUpdate = "";
        public string IsForceUpdate
        {
            get { return _isForceUpdate; }
            set { _isForceUpdate = value; }
        }

        private List<UpdateDetailModel> _detailList = new List<UpdateDetailModel>();
        public List<UpdateDetailModel> DetailList
        {
            get { return _detailList; }
            set { _detailList = value; }
        }
    }

    /// <summary>
    /// One language's note lines and download link, one per DetailList entry.
    /// </summary>
    public class UpdateDetailModel
    {
        private string _language = "";
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        private List<string> _detailContent = new List<string>();
        public List<string> DetailContent
        {
            get { return _detailContent; }
            set { _detailContent = value; }
        }

        private string _downLoadURL = "";
        public string DownLoadURL
        {
            get { return _downLoadURL; }
            set { _downLoadURL = value; }
        }
    }
}
