/*
 * Saves a ProfileModel to a UTF-8 text file of Key$value lines and reads such a file back into a
 * ProfileModel. SaveInfoToProfile writes to DTprofile\Profile.pf under the current working
 * directory and returns that path. AnalysisProfile parses any given path line by line and, for the
 * colour entry, also derives a translucent variant. ProfileModel is a plain bag of strings shared
 * by both directions.
 */
using System;
using System.Diagnostics;
using System.Timers;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;

namespace PhoneTrans.Shell.Utilities
{
    public class PreparingDTFilesUtil
    {
        public string SaveInfoToProfile(ProfileModel profileModel)
        {
            // Environment.CurrentDirectory is the process working directory, not the executable's
            // folder, so the file location follows wherever the process was started or last
            // changed directory to.
            string currentPath = Path.Combine(Environment.CurrentDirectory, "DTprofile");
            if (!Directory.Exists(currentPath))
            {
                Directory.CreateDirectory(currentPath);
            }

            var profilePath = Path.Combine(currentPath, "Profile.pf");
            // With append set to false, any earlier profile is overwritten. Errors from creating
            // the directory or opening the file are not caught here; only failures while writing
            // lines reach the catch below.
            using (var writer = new StreamWriter(profilePath, false, Encoding.UTF8))
            {
                try
                {
                    // The key written is ProductName although the property is ProjectName;
                    // AnalysisProfile maps it back. A null property writes a bare Key$ line, which
                    // reading skips, so that property comes back null.
                    writer.WriteLine("ProductName$" + profileModel.ProjectName);
                    writer.WriteLine("WindowIntPrt$" + profileModel.WindowIntPrt);
                    writer.WriteLine("AskTitle$" + profileModel.AskTitle);
                    writer.WriteLine("AskText$" + profileModel.AskText);
                    writer.WriteLine("AskButtonContent$" + profileModel.AskButtonContent);
                    writer.WriteLine("DownloadingTitle$" + profileModel.DownloadingTitle);
                    writer.WriteLine("DownloadingText$" + profileModel.DownloadingText);
                    writer.WriteLine("InstallSuccessTitle$" + profileModel.InstallSuccessTitle);
                    writer.WriteLine("InstallSuccessText$" + profileModel.InstallSuccessText);
                    writer.WriteLine("InstallSuccessButtonContent$" + profileModel.InstallSuccessButtonContent);
                    writer.WriteLine("InstallFailedTitle$" + profileModel.InstallFailedTitle);
                    writer.WriteLine("InstallFailedText$" + profileModel.InstallFailedText);
                    writer.WriteLine("InstallFailedButtonContent$" + profileModel.InstallFailedButtonContent);
                    writer.WriteLine("ColourValue$" + profileModel.ColourValue);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("seve profile ERROR:{0}", ex.Message);
                }
            }

            return profilePath;
        }

        /// <summary>
        /// Returns null only when the file does not exist. Otherwise it returns a model filled from
        /// whatever lines parsed before the end or before the first exception, with unknown keys
        /// ignored and a later duplicate key overwriting an earlier one.
        /// </summary>
        public ProfileModel AnalysisProfile(string path)
        {
            var profileModel = new ProfileModel();
            if (!File.Exists(path))
            {
                return null;
            }

            string fileName = path;
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.UTF8))
            {
                try
                {
                    while (!streamReader.EndOfStream)
                    {
                        // RemoveEmptyEntries drops empty segments, so a line with no value yields
                        // one entry and is skipped; if a value itself contains '$', only its first
                        // non-empty segment is kept.
                        var args = streamReader.ReadLine().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                        if (args.Length < 2)
                        {
                            continue;
                        }

                        string key = args[0];
                        switch (key)
                        {
                            case "ProductName": profileModel.ProjectName = args[1]; break;
                            case "WindowIntPrt": profileModel.WindowIntPrt = args[1]; break;
                            case "AskTitle": profileModel.AskTitle = args[1]; break;
                            case "AskText": profileModel.AskText = args[1]; break;
                            case "AskButtonContent": profileModel.AskButtonContent = args[1]; break;
                            case "DownloadingTitle": profileModel.DownloadingTitle = args[1]; break;
                            case "DownloadingText": profileModel.DownloadingText = args[1]; break;
                            case "InstallSuccessTitle": profileModel.InstallSuccessTitle = args[1]; break;
                            case "InstallSuccessText": profileModel.InstallSuccessText = args[1]; break;
                            case "InstallSuccessButtonContent": profileModel.InstallSuccessButtonContent = args[1]; break;
                            case "InstallFailedTitle": profileModel.InstallFailedTitle = args[1]; break;
                            case "InstallFailedText": profileModel.InstallFailedText = args[1]; break;
                            case "InstallFailedButtonContent": profileModel.InstallFailedButtonContent = args[1]; break;
                            case "ColourValue":
                                // ColorConverter accepts strings such as Red or #FF0078D7; an
                                // unparseable value throws, is logged below, and stops reading the
                                // remaining lines.
                                var solidColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(args[1]));
                                // Color is a struct, so changing A on this copy leaves the brush
                                // untouched. Alpha 220 (0xDC) gives the light variant: Red yields
                                // ColourValue #FFFF0000 and LightColourValue #DCFF0000.
                                var lightColor = solidColorBrush.Clone().Color;
                                lightColor.A = byte.Parse("220");
                                profileModel.ColourValue = solidColorBrush.ToString();
                                profileModel.LightColourValue = lightColor.ToString();
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Analysis profile ERROR:{0}", ex.Message);
                }
            }

            return profileModel;
        }
    }

    /// <summary>
    /// Holds the profile texts as strings; LightColourValue is not written by SaveInfoToProfile and
    /// is set only when AnalysisProfile parses a ColourValue line.
    /// </summary>
    public class ProfileModel
    {
        public string ProjectName { get; set; }
        public string WindowIntPrt { get; set; }
        public string AskTitle { get; set; }
        public string AskText { get; set; }
        public string AskButtonContent { get; set; }
        public string DownloadingTitle { get; set; }
        public string DownloadingText { get; set; }
        public string InstallSuccessTitle { get; set; }
        public string InstallSuccessText { get; set; }
        public string InstallSuccessButtonContent { get; set; }
        public string InstallFailedTitle { get; set; }
        public string InstallFailedText { get; set; }
        public string InstallFailedButtonContent { get; set; }
        public string ColourValue { get; set; }
        public string LightColourValue { get; set; }

        /// <summary>
        /// Used for trace output; it lists every field except ProjectName and LightColourValue.
        /// </summary>
        public override string ToString()
        {
            return "==ProfileModel==\r\nWindowIntPrt:" + WindowIntPrt + "\r\nAskTitle:" + AskTitle + "\r\nAskText:" + AskText + "\r\nAskButtonContent:" + AskButtonContent + "\r\nDownloadingTitle:" + DownloadingTitle + "\r\nDownloadingText:" + DownloadingText + "\r\nInstallSuccessTitle:" + InstallSuccessTitle + "\r\nInstallSuccessText:" + InstallSuccessText + "\r\nInstallSuccessButtonContent:" + InstallSuccessButtonContent + "\r\nInstallFailedTitle:" + InstallFailedTitle + "\r\nInstallFailedText:" + InstallFailedText + "\r\nInstallFailedButtonContent:" + InstallFailedButtonContent + "\r\nColourValue:" + ColourValue;
        }
    }
}
