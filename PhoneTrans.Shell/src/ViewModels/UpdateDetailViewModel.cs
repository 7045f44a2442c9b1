/*
 * Builds the release-note text and download link for one update from its list of per-language
 * release logs. The constructor does all the work once. GetInfo picks the log whose Language
 * equals the given culture, falls back to en-US, and joins that log's detail lines under a title
 * carrying the version and release date. Version and Releasedate read straight through to the
 * stored UpdateInfo.
 */
using System.Collections.Generic;
using System.Linq;
using PhoneTrans.Shell.Models.Update;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ResourcesContorler;

namespace PhoneTrans.Shell.ViewModels
{
    public class UpdateDetailViewModel
    {
        private readonly UpdateInfo _updateInfo;
        public UpdateDetailViewModel(UpdateInfo updateInfo, string culture)
        {
            // Must be assigned before GetInfo, which reads Version and Releasedate through this
            // field to build the title.
            _updateInfo = updateInfo;
            GetInfo(updateInfo.ReleaseLogList, culture);
        }

        public string Version
        {
            get
            {
                // Empty string rather than null when the update carries no version.
                if (_updateInfo.AppVersion != null)
                {
                    return _updateInfo.AppVersion.ToString();
                }
                return "";
            }
        }
        public string Releasedate { get { return _updateInfo.ReleaseTime; } }

        private string _updateUri;
        public string UpdateUri { get { return _updateUri; } set { _updateUri = value; } }

        private string _releaselog;
        public string Releaselog { get { return _releaselog; } set { _releaselog = value; } }

        private string _messageTips;
        public string MessageTips { get { return _messageTips; } set { _messageTips = value; } }


        void GetInfo(List<ReleaseLog> ReleaseLoglist, string cultre)
        {
            // A null or empty list leaves Releaselog and UpdateUri null.
            if (ReleaseLoglist != null && ReleaseLoglist.Count() > 0)
            {
                ReleaseLog updatelog = null;
                // Matching is exact string equality, so an empty culture goes straight to the
                // en-US fallback.
                if (!string.IsNullOrEmpty(cultre))
                {
                    foreach (var x in ReleaseLoglist)
                    {
                        if (x.Language == cultre)
                        {
                            updatelog = x;
                            break;
                        }
                    }
                }
                if (updatelog == null)
                {
                    foreach (var x in ReleaseLoglist)
                    {
                        if (x.Language == "en-US")
                        {
                            updatelog = x;
                            break;
                        }
                    }
                }
                if (updatelog != null)
                {
                    var title = ResourceManager.GetResourceValue("Update_Window_Text3").Format(Version, Releasedate) + "\n";
                    UpdateUri = updatelog.Url;
                    string element = "";
                    if (updatelog.Details != null && updatelog.Details.Count > 0)
                    {
                        // Joins the details with newlines and no trailing one: ["Fix A", "Add B"]
                        // gives Fix A, a newline, then Add B.
                        for (var i = 0; i < updatelog.Details.Count; i++)
                        {
                            element += updatelog.Details[i];
                            if (i < updatelog.Details.Count - 1)
                            {
                                element += "\n";
                            }
                        }
                    }
                    // With no detail text, Releaselog stays null even though UpdateUri was already
                    // set.
                    if (!string.IsNullOrEmpty(element))
                    {
                        Releaselog = title + element;
                    }
                }
            }
        }

    }
}
