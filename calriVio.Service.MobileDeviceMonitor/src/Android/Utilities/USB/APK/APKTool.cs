/*
 * Checks that the apk beside the application is the expected package by running aapt through
 * AAPTTool and parsing selected lines of its badging output. CheckLocalAPKAvailable calls
 * GetApkInfomation, copies the parsed package name and version name into the static PackageName
 * and VersionName properties, and compares the name with manifestPageName. Each failure is
 * reported through DeviceConnection.OnMonitorErrorEvent with a MonitorErrorType before false is
 * returned.
 */
using calriVio.Service.MobileDeviceMonitor.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.APK
{
    public static class APKTool
    {
        /// <summary>
        /// Starts as the expected package name and is overwritten only when a name is parsed, so it
        /// keeps its earlier value if the badging output has none.
        /// </summary>
        public static string PackageName { get; set; } = manifestPageName;
        public const string manifestPageName = "com.calrivio.apptrans";
        public const string androidApkName = "imobieservice.apk";
        public const string launchableActivityName = "com.calrivio.apptrans.view.activity.LaunchActivity";

        public static string VersionName { get; set; }

        /// <summary>
        /// Line prefixes of the aapt output that GetApkInfomation keeps; all other lines are
        /// ignored.
        /// </summary>
        static string[] filterArgument = new string[] { "package", "sdkVersion", "targetSdkVersion", "launchable-activity" };

        public static bool CheckLocalAPKAvailable()
        {
            var apkComplete = false;

            var apkPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, androidApkName);
            if (!File.Exists(apkPath))
            {
                // When the file is missing, the error event is raised and its result decides
                // whether to go on; the file must also exist afterwards, or false is returned.
                if (!DeviceConnection.OnMonitorErrorEvent(MonitorErrorType.Apk_NotExists) || !File.Exists(apkPath))
                {
                    return false;
                }
            }

            Dictionary<string, object> argus = GetApkInfomation(apkPath);

            // Null means the aapt output held no CRLF-separated lines, for example when AAPTTool
            // returned an empty string.
            if (argus == null)
            {
                DeviceConnection.OnMonitorErrorEvent(MonitorErrorType.Apk_GetInfoFailed);
                return false;
            }
            if (argus.ContainsKey("package"))
            {
                // The package entry is a dictionary only when its line had more than one
                // space-separated token; a one-token line is stored as a string, and the cast then
                // gives null.
                var packageArgus = argus["package"] as Dictionary<string, string>;
                if (packageArgus != null)
                {
                    if (packageArgus.ContainsKey("name"))
                    {
                        // aapt wraps values in single quotes, so they are stripped here. For
                        // example, 'com.calrivio.apptrans' becomes com.calrivio.apptrans.
                        PackageName = packageArgus["name"]?.ToString().Replace("'", "");
                    }

                    if (packageArgus.ContainsKey("versionName"))
                    {
                        VersionName = packageArgus["versionName"]?.ToString().Replace("'", "");
                    }
                }
            }
            else
            {
                Trace.TraceWarning("apk info not contains <package>");
            }



            // Ordinal comparison with the constant; a mismatch is traced and raised as
            // Apk_NotMatch, and true is returned only on an exact match.
            if (PackageName == manifestPageName)
            {
                apkComplete = true;
            }
            else
            {
                Trace.TraceWarning("apk is not match, get package name:" + PackageName);
                DeviceConnection.OnMonitorErrorEvent(MonitorErrorType.Apk_NotMatch);
            }
            return apkComplete;
        }



        private static Dictionary<string, object> GetApkInfomation(string apkPath)
        {
            Dictionary<string, object> result = null;
            string apkDetails = AAPTTool.GetApkDetailes(apkPath);
            // Only CRLF breaks lines here, so output with bare LF stays one line; an empty string
            // gives an empty array and a null result.
            string[] apkDetailsArray = apkDetails.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            if (apkDetailsArray != null && apkDetailsArray.Length > 0)
            {
                result = new Dictionary<string, object>();
                foreach (var line in (apkDetailsArray))
                {
                    for (int i = 0; i < filterArgument.Length; i++)
                    {
                        // Each prefix becomes a dictionary key, so a second line starting with the
                        // same prefix makes Add throw, and that exception is not caught here.
                        if (line.StartsWith(filterArgument[i]))
                        {
                            //sdkVersion:'17'
                            //package: name='com.example.apkdetailshelper' versionCode='1' versionName='1.0'
                            //uses-feature-not-required: name='android.hardware.camera.front'
                            //uses-feature-not-required: name='android.hardware.camera'
                            //uses-feature-not-required: name='android.hardware.camera.autofocus'
                            //uses-feature-not-required: name='android.hardware.telephony'
                            //uses-feature-not-required: name='android.hardware.screen.portrait'
                            //launchable-activity: name='com.example.apkdetailshelper.view.MainActivity'  label='' icon=''
                            //application-label:'ApkDetailsHelper'
                            //application-icon-120:'res/drawable/ic_launcher.png'
                            //application: label='ApkDetailsHelper' icon='res/drawable/ic_launcher.png'
                            //application-debuggable
                            //uses-permission: name='android.permission.INTERNET'
                            //uses-permission: name='android.permission.CAMERA'
                            //uses-permission: name='android.permission.CALL_PHONE'

                            string argus = line.Replace(filterArgument[i] + ":", "");
                            // Example: package: name='a.b' versionCode='1' versionName='1.0'
                            // leaves three tokens, stored as name to 'a.b' and so on with the
                            // quotes kept; sdkVersion:'17' leaves one token and is stored as the
                            // string '17'.
                            string[] valueList = argus.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (valueList != null && valueList.Length > 1)
                            {
                                Dictionary<string, string> argusDetail = new Dictionary<string, string>();
                                foreach (var a in valueList)
                                {
                                    // Tokens without = are dropped; for a value that itself
                                    // contains =, only the text up to that = is kept, and a
                                    // repeated key in one line makes Add throw.
                                    string[] valueListitem = a.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (valueListitem != null && valueListitem.Length > 1)
                                    {
                                        argusDetail.Add(valueListitem.First(), valueListitem[1]);
                                    }
                                }
                                result.Add(filterArgument[i], argusDetail);
                            }
                            else
                            {
                                result.Add(filterArgument[i], argus);
                            }

                        }
                    }
                }
            }
            else
            {
                Trace.TraceWarning("get <" + apkPath + ">'s infomation is empty");
            }

            return result;
        }


    }
}
