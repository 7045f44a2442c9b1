/*
 * Checks that the companion service package shipped next to the application carries the expected
 * package name. GetiMobieApkData locates the package file, stops running aapt processes, asks
 * AaptHelper for the dump badging text and parses it with filterApkData into a dictionary keyed by
 * line prefix. CheckApkAvailable reads the package entry from that dictionary and stores name and
 * version in the static PackageName and VersionName properties, which are shared across the
 * process. It then compares the name with Manifest_PageName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;

namespace calriVio.AndroidCore.Android.ApkTool
{
    /// <summary>
    /// ApkHelper帮助类
    /// </summary>
    public class ApkHelper
    {
        /// <summary>
        /// ADTask服务Apk名称，文件在Assets目录下
        /// </summary>
        public static string FtpService_ApkName = "imobieservice.apk";
        /// <summary>
        /// ADTask主应用包名
        /// </summary>
        public static string Manifest_PageName = "com.calrivio.phonetrans";
        /// <summary>
        /// ADTask主应用的activity,启动activity
        /// </summary>
        public static string Launchable_ActivityName = "com.calrivio.phonetrans.view.activity.LaunchActivity";

        //android服务APK名称，文件在Assets目录下
        private const string android_apkName = "imobieservice.apk";

        /// <summary>
        /// Only aapt lines starting with one of these prefixes are kept, each stored under its
        /// prefix as the dictionary key.
        /// </summary>
        private static string[] filterArgument = new string[]
        {
        "package", "sdkVersion", "targetSdkVersion", "launchable-activity"
        };

        /// <summary>
        /// Starts equal to Manifest_PageName and changes only when a parsed package line has a name
        /// attribute.
        /// </summary>
        private static string _packageName = "com.calrivio.phonetrans";

        private static string _versionName = "";

        public static string LactivityName { get; set; }

        public static string PackageName
        {
            get
            {
                return _packageName;
            }
            set
            {
                _packageName = value;
            }
        }
        public static string VersionName
        {
            get
            {
                return _versionName;
            }
            set
            {
                _versionName = value;
            }
        }

        /// <summary>
        /// 检测APK有没有正确安装,返回值：0正确，-1获取不到apk信息；-2不正确
        /// </summary>
        /// <returns></returns>
        public static int CheckApkAvailable(ApkEnum apkEnum)
        {
            // Returns -1 when no data could be read, 0 when the parsed name equals
            // Manifest_PageName, and -2 otherwise. aapt values arrive wrapped in single quotes, so
            // the quotes are stripped before storing. When no package name is parsed, PackageName
            // keeps its earlier value and the result is -2.
            Dictionary<string, object> details = GetiMobieApkData(apkEnum);
            if (details == null || details.Count == 0)
                return  -1;
            bool nameRead = false;
            //package
            if (details.ContainsKey("package"))
            {
                Dictionary<string, string> dic = details["package"] != null ? (Dictionary<string, string>)details["package"] : null;
                if(dic != null && dic.ContainsKey("name"))
                {
                    PackageName = !string.IsNullOrEmpty(dic["name"])?dic["name"].Replace("'",""):"";
                    nameRead = true;
                }
                if (dic != null && dic.ContainsKey("versionName"))
                    VersionName = !string.IsNullOrEmpty(dic["versionName"])?dic["versionName"].Replace("'", ""):"";

            }
            return nameRead && PackageName == Manifest_PageName
                ? 0
                : -2;
        }

        /// <summary>
        /// APK标识数据
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, object> GetiMobieApkData(ApkEnum apkEnum)
        {
            // Both file-name fields hold the same name, so either enum value reads the same file.
            string apkfullPath = getLocationApkPath(apkEnum==ApkEnum.FtpServiceAPK?FtpService_ApkName:android_apkName);
            if (!string.IsNullOrEmpty(apkfullPath))
            {
                KillProgram("aapt");
                string apkInfos = AaptHelper.GetApkDetailes(apkfullPath);
                if (!string.IsNullOrEmpty(apkInfos))
                {
                    // The method falls through to null when the package file is missing or aapt
                    // printed nothing.
                    return filterApkData(apkInfos);
                }
            }
            return null;
        }

        /// <summary>
        /// 分析apk解析出来的数据
        /// </summary>
        /// <param name="apkDetailes">解析出来的数据</param>
        /// <returns></returns>
        private static Dictionary<string, object> filterApkData(string apkDetailes)
        {
            // Splits aapt output on CRLF. For each line starting with a kept prefix, it removes
            // "prefix:" and splits the rest on spaces. A line with several tokens becomes a
            // name-to-value dictionary, and a single-token line is stored as its string. For
            // example, "sdkVersion:'21'" gives the string "'21'", while a launchable-activity line
            // with name and label gives a dictionary whose values keep their quotes. Returns null
            // when the text holds no lines.
            Dictionary<string, object> apkdetails = null;
            string[] arrayData = apkDetailes.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (arrayData == null || arrayData.Length == 0)
                return apkdetails;
            apkdetails = new Dictionary<string, object>();
            foreach (var itemData in arrayData)
            {
                for (int i = 0; i < filterArgument.Count(); i++)
                {
                    if (itemData.StartsWith(filterArgument[i]))
                    {
                        string data = itemData.Replace(filterArgument[i] + ":", "");
                        string[] tokens = data.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens != null && tokens.Length > 1)
                        {
                            //package: name='com.example.app' versionCode='35' versionName='1.0.7.295' platformBuildVersionName=''
                            Dictionary<string, string> attributes = new Dictionary<string, string>();
                            foreach (var item in tokens)
                            {
                                // Empty parts are dropped when splitting on "=", so a token such
                                // as "a=" yields one part and is skipped. Only the first two parts
                                // are used.
                                string[] parts = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                if (parts != null && parts.Length > 1)
                                    attributes.Add(parts.First(), parts[1]);
                            }
                            apkdetails.Add(filterArgument[i], attributes);
                        }
                        else
                        {
                            apkdetails.Add(filterArgument[i], data);
                        }
                    }
                }
            }
            return apkdetails;
        }

        /// <summary>
        /// 获取ADTask启动包路径
        /// </summary>
        /// <returns></returns>
        private static string getLocationApkPath(string apkFullName)
        {
            // Returns the full path inside the startup folder, or "" when that folder is unknown
            // or the file is absent.
            string fullpath = "";
            var startPath = AaptHelper.GetStartupPath();
            if (!string.IsNullOrEmpty(startPath))
            {
                fullpath = Path.Combine(startPath, apkFullName);
                if (!File.Exists(fullpath))
                {
                    Trace.TraceInformation("apk file not exist!");
                    fullpath = "";
                }
            }
            return fullpath;
        }

        /// <summary>
        /// 杀掉安卓防止环境的安卓各种进程
        /// </summary>
        public static void KillProgram(string programName)
        {
            // Kills every process with the given name. An exception from any one of them ends the
            // loop and is swallowed, so later processes keep running.
            try
            {
                Process[] currentProcessArray = Process.GetProcessesByName(programName);
                if (currentProcessArray != null && currentProcessArray.Count() > 0)
                {
                    foreach (var item in currentProcessArray)
                    {
                        item.Kill();
                    }

                }
            }
            catch (Exception ex)
            {
            }
           
        }
    }
}
