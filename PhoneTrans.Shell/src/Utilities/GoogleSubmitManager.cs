/*
 * Holds two process-wide values used for tracking: a tracking source and a URL parameter.
 * AnalysisStartupArguments loads both from the saved settings, then lets the first two lines of
 * track.txt in the application folder override them. The overrides are saved back to the settings
 * only when both are non-empty. After it runs, urlArgument is never empty, because it falls back
 * to "calrivio".
 */
using calriVio.Account.UserCenter.Account;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Enums;
using System;
using System.Diagnostics;
using System.IO;

namespace PhoneTrans.Shell.Utilities
{
    public static class GoogleSubmitManager
    {
        /// <summary>
        /// 定制的地址栏参数。
        /// </summary>
        public static string urlArgument = "calrivio";
        /// <summary>
        /// Starts null until AnalysisStartupArguments assigns it from the settings or the file.
        /// </summary>
        public static string trackSource;
        /// <summary>
        /// 是否是定制版本
        /// </summary>
        public static bool IsCustomTrack
        {
            // True only when both values are non-empty. After AnalysisStartupArguments has run,
            // urlArgument is always non-empty, so the result depends on trackSource alone.
            get
            {
                if (!string.IsNullOrEmpty(trackSource) && !string.IsNullOrEmpty(urlArgument))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// track.txt内容为：
        /// t:**
        /// v:**
        /// t后缀的参数是传入google tracking。
        /// v后缀参数是地址栏的定制参数。
        /// 两个都生效，在任何时候。
        /// </summary>
        public static void AnalysisStartupArguments()
        {
            try
            {
                // The saved settings are loaded first, so a missing or malformed track.txt keeps
                // the last saved values.
                trackSource = PhoneTrans.Shell.Properties.Settings.Default.TrackSource;
                urlArgument = PhoneTrans.Shell.Properties.Settings.Default.TrackUrlSourcce;
                string tempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "track.txt");
                // The file must have "t:" on the first line and "v:" on the second. If either line
                // is missing or lacks its prefix, the saved values stay unchanged.
                if (File.Exists(tempPath))
                {
                    // These locals hide the static fields until the end of this block. That is why
                    // the assignments below use the class name.
                    string trackSource = "";
                    string urlArgument = "";
                    using (var reader = new StreamReader(tempPath))
                    {
                        string temp = reader.ReadLine();//第一行。
                        if (!string.IsNullOrEmpty(temp))
                        {
                            temp = temp.Replace("\r", "").Replace("\n", "");
                            if (temp.StartsWith("t:"))
                            {
                                trackSource = temp.Replace("t:", "");
                                temp = reader.ReadLine();//第二行。
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    temp = temp.Replace("\r", "").Replace("\n", "");
                                    if (temp.StartsWith("v:"))
                                    {
                                        urlArgument = temp.Replace("v:", "");
                                        // The static fields are updated only when the file's
                                        // values differ from the loaded ones. This happens even
                                        // when one of them is empty, but the settings are saved
                                        // only after CheckTrackSource accepts both.
                                        if (trackSource != GoogleSubmitManager.trackSource || urlArgument != GoogleSubmitManager.urlArgument)
                                        {
                                            GoogleSubmitManager.trackSource = trackSource;
                                            GoogleSubmitManager.urlArgument = urlArgument;
                                            // For example, a file with "t:abc" and "v:xyz" sets
                                            // and saves both values. "t:abc" with an empty "v:"
                                            // updates the fields but is not saved, and then
                                            // urlArgument falls back to the default below.
                                            if (CheckTrackSource())
                                            {
                                                PhoneTrans.Shell.Properties.Settings.Default.TrackSource = trackSource;
                                                PhoneTrans.Shell.Properties.Settings.Default.TrackUrlSourcce = urlArgument;
                                                PhoneTrans.Shell.Properties.Settings.Default.Save();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // This line is outside the file block, so it logs the static fields in their final
                // state, before the empty-URL fallback.
                Trace.TraceInformation(trackSource + "-----" + urlArgument);
            }
            catch (Exception e)
            {
                Trace.TraceInformation("Read Track Config Failed, Message: " + e.Message);
            }
            // Runs even after an exception, so urlArgument is never left empty.
            if (string.IsNullOrEmpty(urlArgument))
            {
                urlArgument = "calrivio";
            }
        }
        private static bool CheckTrackSource()
        {
            // Same test as IsCustomTrack. It is called after the fields are assigned, so it checks
            // the values that are about to be saved.
            bool isTrack = false;
            if (!string.IsNullOrEmpty(trackSource) && !string.IsNullOrEmpty(urlArgument))
            {
                isTrack = true;
            }
            return isTrack;
        }
    }
}
