using System;
using System.Collections.Generic;
using System.Threading;
using calriVio.Utilities.Config;
using calriVio.Utilities.FileOperation;
using calriVio.Downloader.Business;
using System.IO;
using System.Diagnostics;
#if MISSING_NAMEDPIPE
using calriVio.NamedPipe;
#endif
using calriVio.Utilities.Plist;
using calriVio.Utilities.ProcessOperation;
using System.Management;
using System.Configuration;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using PhoneTrans.Shell.Utilities.UpdateConfig;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.PTApplication;
using PhoneTrans.Shell.Models.Update;
using calriVio.Utilities.ThreadInvoke;

namespace PhoneTrans.Shell.Utilities.UpdateConfig
{
    public class AutoUpdate
    {
        public Dictionary<string, object> _rootDict;
        public Dictionary<string, string> _ComponentsDict;
        private static AutoUpdate _autoUpdate;
        /// <summary>
        /// The update server (the "UpdateServerAddress" setting, this machine when it is not set):
        /// the update file, the device models and the common settings are paths after it.
        /// </summary>
        public static string ServerAddress { get; set; } = (ConfigurationManager.AppSettings["UpdateServerAddress"] ?? "http://localhost/").TrimEnd('/') + "/";
        private string _configUrl => ServerAddress + "config/phonetrans.xml";
        private string _updateModelsUrl => ServerAddress + "config/Models.cf";
        private string _updateExeName = "calriVioUpdate.exe";

        private static string _imobieconfigUrl => ServerAddress + "config/common-soft-config.plist";
        private static object _lockInit = new object();
        public static AutoUpdate Instance
        {
            get
            {
               lock(_lockInit)
               {
                    if (_autoUpdate == null)
                    {
                        _autoUpdate = new AutoUpdate();
                    }
                    return _autoUpdate; 
               }
            }
        }

        // Create _ComponentsDict
        private AutoUpdate()
        {
            CreateComponentDic();
        }

        // Create _ComponentsDict
        private void CreateComponentDic()
        {
            _ComponentsDict = new Dictionary<string, string>();
            _ComponentsDict.Add("WAAPK", "WhatsApp_Specified.apk");
        }

        private static object _lockUpdate = new object();
        // query update software
        public UpdateInfo QuerySoftwareUpate(bool isAutoCheck)
        {
            lock (_lockUpdate)
            {
                UpdateInfo serverVersion = null;
                try
                {
                    serverVersion = QueryServerUpdateInfo();
                    if (serverVersion != null)
                    {
                        serverVersion.IsHasUpdate = !CheckIsSkipThisTimeUpdate(isAutoCheck, serverVersion);
                    }

                    FunctionInvoke.InvokeByThread(() =>
                    {
                        QueryDeviceConfigInfo();
                    }, "QueryDevice Thread");
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("check update exception: " + ex.Message);
                }

                if (serverVersion == null)
                {
                    serverVersion = new UpdateInfo();
                }
                return serverVersion;
            }
        }

        // Query Device Config Info
        private void QueryDeviceConfigInfo()
        {
#if MISSING_IDEVICECONFIG
            var deviceConfigSaveFile = calriVio.iDeviceConfig.Utilities.GetConfigDevicePath();
            var tempSaveFile = deviceConfigSaveFile + ".download";
            if (FileTool.DeleteFile(tempSaveFile))
            {
                var downloadRslt = new Downloader().Download(_updateModelsUrl, tempSaveFile);
                if (downloadRslt && File.Exists(tempSaveFile) && FileTool.DeleteFile(deviceConfigSaveFile))
                {
                    File.Move(tempSaveFile, deviceConfigSaveFile);
                }
            }
#endif
        }

        // delete the old xml file, download new file 
        private UpdateInfo QueryServerUpdateInfo()
        {
            // get updateConfig save path
            var cachePath = Path.Combine(GetUpdateCachePath(), "config-update.plist");
            // delete the old xml file
            if (!FileTool.DeleteFile(cachePath))
            {
                return null;
            }
            // call function download xml file 
            DownloadUpdateConfigNew(_configUrl, cachePath);

            return AnalysisConfig(cachePath);
        }

        // get the AppData update cache path and auto create directory
        private string GetUpdateCachePath()
        {
            // get AppData path of current vision
            string appDataUrl = ApplicationTool.GetAPPDATAPath();

            if (!string.IsNullOrEmpty(appDataUrl))
            {
                appDataUrl = Path.Combine(appDataUrl, "AutoUpdate");

                if (!Directory.Exists(appDataUrl))
                {
                    Directory.CreateDirectory(appDataUrl);
                }
            }

            return appDataUrl;
        }

        /// <summary>
        /// Get config xml from website, reserve the config into the folder. 
        /// </summary>
        /// <param name="configSavePath">The save of config xml.</param>
#if MISSING_NAMEDPIPE
        private void DownloadUpdateConfig(string configSavePath)
        {
            var updateExeFullName = AppDomain.CurrentDomain.BaseDirectory.Combine(_updateExeName);
            if (!updateExeFullName.IsExistsFile())
            {
                Trace.TraceWarning($"check update exe is not exists");
                return;
            }

            // close all exsiting updater prcess to make sure one instance
            ProcessTool.KillProcess("calriVioUpdate.exe");

            // the message send to update
            var infoToSend = $"<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                              $"<plist>" +
                              $"<FilePath>{configSavePath}</FilePath>" +
                              $"<URI>{updateExeFullName}</URI>" +
                              $"</plist>";

            // return info after download
            string receiveInfo = "";
            // read write named pipe
            IInterProcessConnection interProcess = null;

            // start progress downloader
            Process downProcess = null;
            bool isStartNameProcessSuccess;
            try
            {
                // start updater exe
                var start = new ProcessStartInfo(updateExeFullName)
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = "calriVioUpdate",
                };

                downProcess = Process.Start(start);

                // check exe start status
                isStartNameProcessSuccess = CheckStartUpdateProcessState();
            }
            catch (Exception ex)
            {
                isStartNameProcessSuccess = false;
                Trace.TraceWarning($"StackTrace:{ex.StackTrace}---Message:{ex.Message}");
            }

            if (isStartNameProcessSuccess)
            {
                try
                {
                    // create named pipe and connet to the certain server
                    interProcess = new ClientPipeConnection("DownLoadFile");

                    string status = "";
                    var repeatNum = 0;
                    isStartNameProcessSuccess = false;
                    // try to connect a few times, if not connected to named pipe(but software is no crash), 
                    // give up
                    while (status != "ready")
                    {
                        repeatNum++;
                        if (repeatNum >= 6)
                        {
                            break;
                        }
                        try
                        {
                            Thread.Sleep(600);
                            interProcess.Connect();
                            interProcess.Write("ready");
                            status = interProcess.Read();
                            interProcess.Close();

                            if (status == "ready")
                            {
                                isStartNameProcessSuccess = true;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            status = "";
                        }

                        Thread.Sleep(500);
                    }

                    if (isStartNameProcessSuccess)
                    {
                        // send info to named pipe server
                        interProcess.Connect();
                        interProcess.Write(infoToSend);
                        // wait download success/failed/....., info send by named pipe server
                        receiveInfo = interProcess.Read();
                        interProcess.Close();
                        // send quit to named pipe server, release resources
                        interProcess.Connect();
                        interProcess.Write("quit");
                        interProcess.Close();
                    }
                    else
                    {
                        // not ready, abort
                        interProcess.Dispose();
                        if (!downProcess.HasExited)
                        {
                            downProcess.Kill();
                        }
                    }
                }
                catch (Exception ex)
                {
                    interProcess?.Dispose();
                    Trace.TraceWarning($"StackTrace:{ex.StackTrace}---Message:{ex.Message}");
                    // give up kill updater process
                    downProcess?.Kill();
                }

                // check message from updater
                switch (receiveInfo)
                {
                    case "Success":
                        break;
                    case "Failed":
                        break;
                    case "NoNetwork":
                        break;
                    case "NetworkNotAllowAccess":
                        break;
                    case "ServerRespondError":
                        break;
                    case "BadRequest":
                        break;
                    default:
                        break;
                }
            }
            else
            {
                downProcess?.Kill();
            }
        }
#endif

        private bool DownloadUpdateConfigNew(string downloadUrl, string SavePath)
        {
            return new Downloader().Download(downloadUrl, SavePath);
        }

        private bool CheckStartUpdateProcessState()
        {
            var repeatNum = 0;
            var isStartNameProcessSuccess = false;
            while (true)
            {
                if (repeatNum >= 10)
                {
                    break;//退出循环
                }
                try
                {
                    using (var searcher =
                     new ManagementObjectSearcher("Select * From Win32_Process Where Name=\"" + _updateExeName + "\""))
                    {
                        using (var moc = searcher.Get())
                        {
                            if (moc.Count > 0)
                            {
                                isStartNameProcessSuccess = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                repeatNum++;
                if (!isStartNameProcessSuccess)
                {
                    Thread.Sleep(500);   //查询间，休息0.5s
                }

            }
            return isStartNameProcessSuccess;
        }

        // analysis save file into dictory
        private UpdateInfo AnalysisConfig(string configSavePath)
        {
            var rootDict = PListReadWrite.readPlist(configSavePath) as Dictionary<string, object>;
            if (rootDict == null)
            {
                return null;
            }
            // get a win node
            var winDict = rootDict.GetValue<Dictionary<string, object>>("win");
            // get update
            var updateDict = winDict?.GetValue<Dictionary<string, object>>("update");

            if (updateDict == null)
            {
                return null;
            }

            var rslt = new UpdateInfo();
            // get product
            var productDict = updateDict.GetValue<Dictionary<string, object>>("product");
            if (productDict != null)
            {
                rslt.ReleaseTime = productDict.GetValue<string>("build");
                rslt.MinTime = productDict.GetValue<string>("min");
                Version version = null;
                if (Version.TryParse(productDict.GetValue<string>("version"), out version))
                {
                    rslt.AppVersion = version;
                }
            }
            // get text
            var releaseLogList = updateDict.GetValue<List<object>>("text");
            if (releaseLogList != null)
            {
                rslt.ReleaseLogList = new List<ReleaseLog>();
                foreach (var item in releaseLogList)
                {
                    var logDict = item as Dictionary<string, object>;
                    if (logDict != null)
                    {
                        var relesLog = new ReleaseLog();
                        relesLog.Language = logDict.GetValue<string>("language");
                        relesLog.Url = logDict.GetValue<string>("url");
                        relesLog.Details = new List<string>();
                        var details = logDict.GetValue<List<object>>("text");
                        details?.ForEach(p => relesLog.Details.Add(p.ToString()));
                        rslt.ReleaseLogList.Add(relesLog);
                    }
                }
            }
            return rslt;
        }

        private bool CheckIsSkipThisTimeUpdate(bool IsAutoUpdate, UpdateInfo updateItem)
        {
            if (updateItem.AppVersion == null)
            {
                return true;
            }
            // get current build time
            var currentTime = SoftwareInfo.ReleaseDate;
            var isUpdateVersion = true;
            double currntBuildTiem;
            double.TryParse(currentTime, out currntBuildTiem);
            double minTime;
            if (!string.IsNullOrEmpty(currentTime) && !string.IsNullOrEmpty(updateItem.MinTime))
            {
                double.TryParse(updateItem.MinTime, out minTime);
                if (currntBuildTiem != 0 && minTime != 0)
                {
                    updateItem.MustUpdate = currntBuildTiem < minTime;
                }
            }
            if (updateItem.MustUpdate)
            {
                return false;//不跳过
            }
            double serverBuildTime;
            // from update to build
            if (isUpdateVersion && !string.IsNullOrEmpty(currentTime))
            {
                double.TryParse(updateItem.ReleaseTime, out serverBuildTime);
                if (currntBuildTiem != 0 && serverBuildTime != 0)
                {
                    isUpdateVersion = currntBuildTiem >= serverBuildTime;// update build time > current build time
                }
            }

            Version skipVerson;
            // skip auto version
            if (IsAutoUpdate && !isUpdateVersion && ConfigTool.Instance.GetValueOfSecondNode<bool>(CRootKey.LocalSetting, CSecondNodeKey.IsSkipThisTime)
                && Version.TryParse(ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.LocalSetting, CSecondNodeKey.SkipThisTimeVersion), out skipVerson))
            {
                // update version <= skip version
                isUpdateVersion = updateItem.AppVersion <= skipVerson;
            }
            return isUpdateVersion;
        }

        public void UpdateCommonSoftConfig()
        {
            try
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    // get updateConfig save path
                    var cachePath = Path.Combine(GetUpdateCachePath(), "common-soft-config.plist");

                    var downloadRslt = DownloadUpdateConfigNew(_imobieconfigUrl, cachePath);
                    Trace.TraceInformation("calriVioCommonConfig Result:" + downloadRslt.ToString());
                    if (File.Exists(cachePath))
                    {
                        _rootDict = PListReadWrite.readPlist(cachePath) as Dictionary<string, object>;
                    }
                    else
                    {
                        Trace.TraceInformation("calriVioCommonConfig is Not Exist!");
                    }

                    if (_rootDict != null)
                    {
                        AutoUpdateComponent();
                    }
                }, "UpdateiMobieCommonConfigThread");
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("calriVioCommonConfig Update Exception:" + ex.ToString());
            }
        }

        public class ComponentInfo
        {
            public string URL { get; set; }
            public string MD5 { get; set; }
        }

        public ComponentInfo GetApkUrl(string componentType)
        {
            ComponentInfo apkInfo = null;
            if (_rootDict != null && _rootDict != null && _rootDict.ContainsKey(componentType))
            {
                Dictionary<string, object> cDict = _rootDict[componentType] as Dictionary<string, object>;

                if (cDict != null && cDict.ContainsKey("URL") && cDict.ContainsKey("MD5"))
                {
                    apkInfo = new ComponentInfo();
                    apkInfo.MD5 = cDict["MD5"].ToString();
                    apkInfo.URL = cDict["URL"].ToString();
                }
            }
            return apkInfo;
        }

        private void AutoUpdateComponent()
        {
            if (_ComponentsDict != null)
            {
                foreach (KeyValuePair<string, string> kvp in _ComponentsDict)
                {
                    ComponentInfo apkInfo = GetApkUrl(kvp.Key);
                    if (apkInfo != null)
                    {
                        if (!string.IsNullOrEmpty(apkInfo.MD5) && !string.IsNullOrEmpty(apkInfo.URL))
                        {
                            try
                            {
                                var appDir = AppDomain.CurrentDomain.BaseDirectory;
                                string tempPath = Path.Combine(appDir, "temp");
                                if (!Directory.Exists(tempPath))
                                {
                                    Directory.CreateDirectory(tempPath);
                                }
                                string tempApkPath = Path.Combine(tempPath, kvp.Value);
                                string appApkPath = Path.Combine(appDir, kvp.Value);
                                if (!FileTool.MatchFileMD5(appApkPath, apkInfo?.MD5))
                                {
                                    if (FileTool.MatchFileMD5(tempApkPath, apkInfo?.MD5))
                                    {
                                        File.Delete(appApkPath);
                                        File.Move(tempApkPath, appApkPath);
                                    }
                                    else
                                    {
                                        if (File.Exists(appApkPath))
                                        {
                                            if (!FileTool.MatchFileMD5(appApkPath, apkInfo.MD5))
                                            {
                                                try
                                                {
                                                    DownloadUpdateConfigNew(apkInfo.URL, tempApkPath);
                                                }
                                                catch (Exception exx)
                                                {
                                                    Trace.TraceInformation("AutoUpdate " + kvp.Key + " Exception 1:" + exx.ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                DownloadUpdateConfigNew(apkInfo.URL, tempApkPath);
                                            }
                                            catch (Exception exx)
                                            {
                                                Trace.TraceInformation("AutoUpdate " + kvp.Key + " Exception 2:" + exx.ToString());
                                            }
                                        }
                                        if (FileTool.MatchFileMD5(tempApkPath, apkInfo.MD5))
                                        {
                                            File.Delete(appApkPath);
                                            File.Move(tempApkPath, appApkPath);
                                            Trace.TraceInformation("AutoUpdate " + kvp.Key + " Success");
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.TraceWarning("AutoUpdateApk Exception:" + ex.ToString());
                            }
                        }
                    }
                }
            }
        }
    }
}
