/*
 * Reads the bundled service apk with aapt and checks that its package name matches
 * Manifest_PageName. CheckApkAvailable calls GetiMobieApkData, which locates the apk in the
 * startup folder, ends running aapt processes and runs AaptHelper.GetApkDetailes. filterApkData
 * then turns the wanted lines of that output into a dictionary. CheckApkAvailable stores the
 * package name and version name in the static PackageName and VersionName properties. These
 * properties are shared by all callers and hold the values from the last apk read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Core.AndroidSupport.ApkTool
{
    public class ApkHelper
    {
        public static string FtpService_ApkName = "imobieservice.apk";
        public static string Manifest_PageName = "com.calrivio.apptrans";
        public static string Launchable_ActivityName = "com.calrivio.apptrans.view.activity.LaunchActivity";
        
        /// <summary>
        /// Line prefixes kept from the aapt dump; lines starting with anything else are dropped.
        /// </summary>
        private static string[] filterArgument = new string[] { "package", "sdkVersion", "targetSdkVersion", "launchable-activity" };
        private const string android_apkName = "imobieservice.apk";
        private static string _packageName= "com.calrivio.apptrans"; 
        private static string _versionName= ""; 

        


        public static string LactivityName { get; set; }

        public static string PackageName
        {
            get { return _packageName; }
            set { _packageName = value; }
        }

        public static string VersionName
        {
            get { return _versionName; }
            set { _versionName = value; }
        }

        /// <summary>
        /// 检查安装包是否可用
        /// </summary>
        /// <returns>0可用,-1未安装,-2不可用</returns>
        public static int CheckApkAvailable(ApkEnum apkEnum)
        {
            // -1 means the apk or aapt is missing or the dump came back empty; -2 means a dump was
            // read but its package name did not match.
            Dictionary<string, object>  apkMessage = GetiMobieApkData(apkEnum);//检查服务或者客户端
            if (apkMessage == null || apkMessage.Count==0)
            {
                return -1;
            }
            bool nameRead = false;
            if (apkMessage.ContainsKey("package"))
            {
                Dictionary<string, string> dicPackStr = apkMessage["package"] != null ? (Dictionary<string, string>)apkMessage["package"] : null;
                if (dicPackStr!=null && dicPackStr.ContainsKey("name"))
                {
                    // aapt wraps values in single quotes, e.g. 'com.calrivio.apptrans' becomes
                    // com.calrivio.apptrans before the compare.
                    PackageName = !string.IsNullOrEmpty(dicPackStr["name"]) ? dicPackStr["name"].Replace("'", "") : "";
                    nameRead = true;
                }
                if (dicPackStr != null && dicPackStr.ContainsKey("versionName"))
                {
                    VersionName = !string.IsNullOrEmpty(dicPackStr["versionName"]) ? dicPackStr["versionName"].Replace("'", "") : "";
                }
            }
            // PackageName keeps its previous value when the dump has no name, so only a name
            // read from this dump can produce 0.
            if (nameRead && PackageName == Manifest_PageName)
            {
                return 0;
            }
            return -2;

        }
        /// <summary>
        /// 获取imobiirevice客户端信息
        /// </summary>
        /// <param name="apkEnum">apk包名</param>
        /// <returns>apk信息集</returns>
        public static  Dictionary<string, object> GetiMobieApkData(ApkEnum apkEnum)
        {
            // Both names are "imobieservice.apk" as initialised, so the enum selects a different
            // file only if FtpService_ApkName has been reassigned.
            string apkfullpath = getLocationApkPath(apkEnum != default(ApkEnum) ? android_apkName : FtpService_ApkName);
            if (!string.IsNullOrEmpty(apkfullpath))
            {
                // Ends every running aapt process first, so a left-over run is stopped before a
                // new dump starts.
                KillProgram("aapt");
                string result = AaptHelper.GetApkDetailes(apkfullpath);
                if (!string.IsNullOrEmpty(result))
                {
                    return filterApkData(result);
                }
            }
            return null;
        }
        /// <summary>
        /// 过滤apk信息
        /// </summary>
        /// <param name="apkDetailes">apk详情</param>
        /// <returns>apk</returns>
        private static Dictionary<string, object> filterApkData(string apkDetailes)
        {
            Dictionary<string, object> apkDicData = null;
            // Splits only on \r\n line ends; lines separated by a bare \n stay joined.
            string[] argmts = apkDetailes.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (argmts!=null && argmts.Length>0)
            {
                apkDicData = new Dictionary<string, object>();
                foreach (string arg in argmts)
                {                     
                    for (int i = 0; i < filterArgument.Length;i++)
                    { 
                        // Example: "package: name='a.b' versionCode='3' versionName='1.0'" loses
                        // "package:" and splits on spaces into three name=value tokens, giving
                        // package → {name:'a.b', versionCode:'3', versionName:'1.0'} with the
                        // quotes kept. "sdkVersion:'21'" has one token, so it is stored as the
                        // plain string "'21'".
                        if (arg.StartsWith(filterArgument[i]))
                        {
                            string filterStr = arg.Replace(filterArgument[i] + ":", "");
                            string[] innerArgmts = filterStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (innerArgmts != null && innerArgmts.Length > 1)
                            {
                                Dictionary<string, string> dicInnerData = new Dictionary<string, string>();
                                foreach (var item in innerArgmts)
                                {
                                    string[] itemArray = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (itemArray != null && itemArray.Length >1)
                                    {
                                        // Tokens without '=' are skipped, and a value that itself
                                        // holds '=' keeps only the part up to the next '='.
                                        dicInnerData.Add(itemArray.First(), itemArray[1]);
                                    }
                                }
                                // Dictionary.Add throws ArgumentException when the same prefix
                                // starts a second line, and the exception leaves this method.
                                apkDicData.Add(filterArgument[i], dicInnerData);
                            }
                            else
                            {
                                apkDicData.Add(filterArgument[i], filterStr);
                            }
                        }   
                    }
                    
                }
            }
            return apkDicData;
        }
        /// <summary>
        /// 获取apk文件绝对路径
        /// </summary>
        /// <param name="apkFullName">Apk文件名</param>
        private static string getLocationApkPath(string apkFullName)
        {
            string filepath = "";
            string startpath = AaptHelper.GetStartupPath();
            if (!string.IsNullOrEmpty(startpath))
            {
                filepath = Path.Combine(startpath, apkFullName);
                // The apk must sit directly in the startup folder; "" is returned when it is
                // absent.
                if (!File.Exists(filepath))
                {
                    Trace.TraceInformation("apk file not exist!");
                    filepath = "";
                }
            }
            return filepath;
        }
        /// <summary>
        /// 结束指定的进程
        /// </summary>
        /// <param name="programName">进程名称</param>
        public static void KillProgram(string programName)
        {
            try
            {
                // Process names are given without ".exe", e.g. "aapt". Every match is killed, and
                // a failure is only traced.
                Process[] pces = Process.GetProcessesByName(programName);
                if (pces!=null && pces.Count()>0)
                {
                    foreach (var process in pces)
                    {
                        process.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Kill " + programName + " Exception." + ex.Message);
            }
        }
    }
}
