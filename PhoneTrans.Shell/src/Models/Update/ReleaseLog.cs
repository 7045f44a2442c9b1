/*
 * One language's release notes, built by AutoUpdate.AnalysisConfig from each "text" entry.
 */
using System.Collections.Generic;

namespace PhoneTrans.Shell.Models.Update
{
    public class ReleaseLog
    {
        public List<string> Details { get; set; }
        public string Language { get; set; }

        public string Url { get; set; }
    }
}
