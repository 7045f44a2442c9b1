/*
 * Result of an update check, filled by AutoUpdate.AnalysisConfig from the server plist;
 * QuerySoftwareUpate returns an empty instance when the check fails.
 */
using PhoneTrans.Shell.Utilities.UpdateConfig;
using System;
using System.Collections.Generic;

namespace PhoneTrans.Shell.Models.Update
{
    public class UpdateInfo
    {
        public UpdateStatueEnum UpdateState { get; set; }

        public Boolean IsHasUpdate { get; set; }

        public Boolean IsMustUpdate { get; set; }

        // update version
        public Version AppVersion { get; set; }
        // update time
        public string ReleaseTime { get; set; }
        // product name
        public string ProductName { get; set; }
        // min build time
        public string MinTime { get; set; }

        /// <summary>
        /// Set by CheckIsSkipThisTimeUpdate when both build times parse to non-zero numbers and the
        /// current build is below MinTime; it then forces IsHasUpdate to true.
        /// </summary>
        public Boolean MustUpdate { get; set; }

        public List<ReleaseLog> ReleaseLogList { get; set; }

        //限时版
        public Boolean IsTimeLimit { get; set; }

        public int LimitDays { get; set; }

        public int LimitItems { get; set; } 

        public string ZipMD5 { get; set; }
    }
}
