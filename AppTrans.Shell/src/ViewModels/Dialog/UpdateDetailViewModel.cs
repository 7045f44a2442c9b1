/*
 * Builds the display text for an update dialog from an UpdateInfo. The constructor stores the
 * info, then picks the release log for the given culture, falling back to the "en-US" entry. It
 * fills UpdateUri and Releaselog from that log. Version and Releasedate read the stored info on
 * each access.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Shell.Utilities.UpdateConfig;
using AppTrans.Shell.Utilities.Update;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ResourcesContorler;
using System.Collections.Generic;
using System.Linq;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class UpdateDetailViewModel
    {
        private readonly UpdateInfo _updateInfo;

        /// <summary>
        /// 获取语言类别
        /// </summary>
        /// <param name="cultre"></param>
        private void GetInfo(List<ReleaseLog> ReleaseLoglist, string cultre)
        {

            // A null or empty list leaves UpdateUri and Releaselog null.
            if (ReleaseLoglist != null && ReleaseLoglist.Count() > 0)
            {
                ReleaseLog releaselog = null;
                // The first entry whose Language equals the culture wins; a null or empty culture
                // goes straight to the fallback.
                if (!string.IsNullOrEmpty(cultre))
                {
                    foreach (var loginfo in ReleaseLoglist)
                    {
                        if (loginfo.Language == cultre)
                        {
                            releaselog = loginfo;
                            break;
                        }
                    }
                }
                // The fallback takes the first entry whose Language is exactly "en-US"; if there
                // is none, nothing is set.
                if (releaselog == null)
                {
                    foreach (var loginfo in ReleaseLoglist)
                    {
                        if (loginfo.Language == "en-US")
                        {
                            releaselog = loginfo;
                            break;
                        }
                    }
                }

                if (releaselog != null)
                {
                    // The resource text is a format template taking Version as {0} and Releasedate
                    // plus a newline as {1}, which is why _updateInfo must be assigned before
                    // GetInfo runs.
                    string strInfo = string.Format(ResourceManager.GetResourceValue("Update_Window_Text3"), this.Version, this.Releasedate + "\n");
                    // UpdateUri is set whenever a log is found, even one without details.
                    UpdateUri = releaselog.Url;
                    string strlogs = "";
                    if (releaselog.Details != null && releaselog.Details.Count > 0)
                    {
                        for (int i = 0; i < releaselog.Details.Count; i++)
                        {
                            strlogs += releaselog.Details[i];
                            // The details are joined by newlines with no trailing one, so
                            // ["A","B"] gives "A\nB".
                            if (i < (releaselog.Details.Count - 1))
                            {
                                strlogs += "\n";
                            }
                        }
                    }

                    // With no detail text, Releaselog stays null and the header alone is never
                    // shown.
                    if (!string.IsNullOrEmpty(strlogs))
                    {
                        this.Releaselog = strInfo + strlogs;
                    }
                }
            }
        }

        public UpdateDetailViewModel(UpdateInfo updateInfo, string culture)
        {
            this._updateInfo = updateInfo;
            GetInfo(updateInfo.ReleaseLogList, culture);
        }

        /// <summary>
        /// A null AppVersion yields an empty string, which then appears in the header text.
        /// </summary>
        public string Version => _updateInfo.AppVersion != null ? _updateInfo.AppVersion.ToString() : "";

        public string Releasedate => _updateInfo.ReleaseTime;

        private string _updateUri;

        public string UpdateUri
        {
            get { return _updateUri; }
            set { _updateUri = value; }
        }

        private string _releaselog;

        public string Releaselog
        {
            get { return _releaselog; }
            set { _releaselog = value; }
        }

        private string _messageTips;
        public string MessageTips
        {
            get { return _messageTips; }
            set { _messageTips = value; }
        }
    }
}
