/*
 * Runs the aapt.exe kept beside the application with dump badging on an apk and returns its output
 * text; on first use of the class, ResourceTool.ReleaseResource is asked to write aapt.exe when it
 * is missing.
 */
using calriVio.Service.MobileDeviceMonitor.Utility;
using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.APK
{
    public static class AAPTTool
    {
        const string aaptName = "aapt.exe";
        const string command_dumpapk = "dump badging {0}";
        static AAPTTool()
        {
            var aaptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, aaptName);
            if (!File.Exists(aaptPath))
            {
                ResourceTool.ReleaseResource(aaptName, aaptPath);
            }
        }

        public static string GetApkDetailes(string apkfullPath)
        {
            ProcessTool.EndProcess(aaptName);

            var aaptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, aaptName);
            // A missing aapt.exe or a missing apk gives an empty string, which callers get in the
            // same form as empty tool output.
            if (!File.Exists(aaptPath))
            {
                Trace.TraceWarning(aaptName + " is not exist");
                return "";
            }
            if (!File.Exists(apkfullPath))
            {
                Trace.TraceWarning("apk <" + apkfullPath + "> is not exists");
                return "";
            }
            var packageName = Path.GetFileName(apkfullPath);
            string result = ProcessTool.RunProcessWidthOutput(aaptPath, string.Format(command_dumpapk, packageName));

            return result;
        }
    }
}
