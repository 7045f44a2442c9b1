/*
 * Moves apps and app data between iOS devices, Android devices and the PC. It downloads, exports
 * or unpacks app packages, installs them through an install service, takes and restores device
 * backups, builds .apptrans packages and restores WhatsApp chats. Each public entry point resets
 * shared run state (IsSkip, _cancelToken and the worker threads of the download, install and store
 * services), runs its steps in order and reports through the step, progress, file, error and
 * complete events. The service objects doing the current step are kept in fields so StopTransfer
 * can skip that step; IsSkip is then checked between later steps. Backup and restore work runs
 * through BackupOrRestoreDevice, whose Completed and Error handlers either carry the flow on or
 * report the final result, and app outcomes are counted in ResultDataManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using CommonServiceLocator;
using static AppTrans.Interactive.EventMessage.TransferProgressEvent;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.ErrorCode;
using AppTrans.Interactive.Enums.AppDownload;
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.BackupExecutor;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Service.BackupExecutor.Service;
using calriVio.AndroidCore.Android.Model;
using calriVio.Core.AndroidSupport.Communicate;
using calriVio.Core.AndroidSupport.Communicate.App;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Service.AppInstall;
using calriVio.Service.AppDownload;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Models;
using calriVio.Service.AppStore.Models.AppStoreHtml;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.AppQuery.iOS;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Service.iTunesBackup.DataExtract.BackupRecord;
using calriVio.Service.WhatsApp.Backup;
using calriVio.Service.WhatsAppTransfer.Transfer;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Converts;
using calriVio.Utilities.Plist;
using calriVio.Utilities.AssemblyLoader;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.WPF.ResourcesContorler;

namespace calriVio.Service.iTunesBackup.AppDataTransfer
{
    /// <summary>
    /// Fields such as _appDownloads, appModels, appEntities, IsSkip, isContinues and _cancelToken
    /// are shared by every entry point and are reset or refilled at the start of a run, so they
    /// describe only the latest run started on this instance.
    /// </summary>
    public class AppDataTransferService : IAppDataTransfer
    {
        #region 事件
        /// <summary>
        /// Several flows forward these events to other services by adding the current delegate
        /// value (for example _appDownload.ProgressValueEvent += ProgressValueEvent). That copies
        /// the subscriber list as it stands at that moment, so handlers attached afterwards are not
        /// reached through that service.
        /// </summary>
        public event TransferFileMessageHandle FileMessageEvent;
        public event TransferProgressValueHandle ProgressValueEvent;
        public event TransferStepMessageHandle StepEvent;
        public event TransferErrorHandle ErrorEvent;
        public event TransferCompleteHandle CompleteEvent;
        /// <summary>
        /// Raised only by CheckAppType, with 1 for packages to install only, 2 for app data only
        /// and 3 for both.
        /// </summary>
        public event CheckAppTypeValueHandle CheckAppTypeEvent;
        /// <summary>
        /// Carries the error code from a BackupOrRestoreDevice Error callback; the second argument
        /// is always passed as an empty string.
        /// </summary>
        public event TransferBackupOrRestoreHandle TransferBackupOrRestoreHandle;
        #endregion

        #region 变量
        /// <summary>
        /// Set to true only by StopTransfer, and only when the targeted service accepted the skip.
        /// Each entry point sets it back to false, and the backup and extraction paths test it
        /// between steps, returning without raising CompleteEvent.
        /// </summary>
        private bool IsSkip = false;

        /// <summary>
        /// 失败次数
        /// </summary>
        private int errortimes = 0;

        /// <summary>
        /// 取消按钮使用
        /// </summary>
        private CancellationTokenSource _cancelToken;

        /// <summary>
        /// 备份功能 设为全局变量只是为了跳过时能终止流程
        /// iOS备份进度
        /// </summary>
        private BackupOrRestoreDevice _iosFullBackup;

        /// <summary>
        /// 下载APK
        /// </summary>
        private IAppDownload _appDownload;

        /// <summary>
        /// 安装库
        /// </summary>
        private IAppInstall _appInstall;

        /// <summary>
        /// 商店查询
        /// </summary>
        private IAppStore _appStore;

        /// <summary>
        /// 默认进度累计
        /// </summary>
        double _cacheProgress = 0;

        /// <summary>
        /// 单个应用所占百分比进度
        /// </summary>
        double _partialProgress = 0;

        /// <summary>
        /// app安装、下载列表
        /// </summary>
        private List<AppDownloadModel> _appDownloads = new List<AppDownloadModel>();

        /// <summary>
        /// Android下载
        /// 仅用于android
        /// </summary>
        private BaseHttpCommunicate _baseHttp;

        /// <summary>
        /// 聊天记录列表
        /// </summary>
        List<string> _socialChatModels;

        /// <summary>
        /// 数据路径
        /// </summary>
        private string _databasePath;

        /// <summary>
        /// Device id kept between starting a WhatsApp restore and its completion handler, which
        /// runs later and needs the same device.
        /// </summary>
        private string _deviceID;

        /// <summary>
        /// Command executed with a null parameter after an Android WhatsApp chat restore succeeds;
        /// null means nothing runs.
        /// </summary>
        private System.Windows.Input.ICommand _command;

        /// <summary>
        /// 流程是备份还是PC还原
        /// </summary>
        private bool IsBackup = true;

        /// <summary>
        /// Android apps chosen for the current run, as returned by the phone's HTTP query, each
        /// with SavePath set to its own folder. ExportApp, CheckApkExist and MakePackage all read
        /// this list, and MakePackage finds an app by comparing SavePath with
        /// "&lt;folder&gt;\Payload".
        /// </summary>
        private List<HttpAppModel> appModels = new List<HttpAppModel>();

        /// <summary>
        /// Cleared to false by the iOS install error handlers once the failure count reaches their
        /// limit. RestoreAppTransPackge and RestoreAppTransNoApp read it after installing to decide
        /// whether the data restore still runs.
        /// </summary>
        bool isContinues = true;

        /// <summary>
        /// Filled by InstallAppToiOS from the given package files and read again later inside the
        /// restore's PrepareRestore callback, so it has to keep its contents until that restore has
        /// prepared.
        /// </summary>
        private List<AppEntityModel> appEntities = new List<AppEntityModel>();
        #endregion

        #region 公共方法
        /// <summary>
        /// Downloads APKs for the apps missing on the target Android device, installs the ones that
        /// downloaded and reports the outcome only through events; every path returns an empty
        /// string.
        /// </summary>
        public string TrasferiOSToAndroidDevice(string tDevicePtr, List<AppDownloadModel> apklist)
        {
            // AppInstall_ErrorEvent increments this counter, so it is reset before the run to
            // count only this run's install failures.
            errortimes = 0;

            // Totals are added before the early exit so the result summary includes apps that are
            // already on the target.
            ResultDataManager.Instance.AddTotalCount(apklist.Count);
            //没有要下载的应用
            if (apklist.Count(j => !j.IsTargetExist) == 0)
            {
                // If every item has IsTargetExist set, nothing is downloaded or installed: the
                // step moves to Installing and success is reported at once. For example, three
                // apps all present give Count(!IsTargetExist) == 0.
                StepEvent?.Invoke(TransferStepEnums.Installing);
                CompleteEvent?.Invoke(true);
                return "";
            }
            IsSkip = false;
            //初始化线程控制
            InitializationThread();
            // A fresh token for this run; DownloadApk stores it in every download model and
            // StopTransfer cancels it once a skip is accepted.
            _cancelToken = new CancellationTokenSource();
            IAndroidDeviceMonitor AndroidInfo = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
            if (AndroidInfo != null)
            {
                // Base folder for this run's APKs under the application cache; DownloadApk adds a
                // batch GUID and an Android subfolder to it.
                string appSavePath = Path.Combine(Path.Combine(ApplicationTool.GetApplicationCachePath(), "AppToPhone"), "PackageTemp");
                StepEvent?.Invoke(TransferStepEnums.Downloading);
                // Only the apps missing on the target are passed on. DownloadApk refills
                // _appDownloads, whose Result flags are read right after this call to pick the
                // APKs to install.
                DownloadApk(apklist.Where(j => !j.IsTargetExist).ToList(), appSavePath);

                // Resets the progress bar before the install phase, whose progress arrives through
                // AppInstall_ProgressValueEvent.
                ProgressValueEvent?.Invoke(0);
                if (_appInstall != null)
                {
                    List<string> downloadApkPath = new List<string>();
                    foreach (AppDownloadModel item in _appDownloads)
                    {
                        if (item.Result)
                        {
                            downloadApkPath.Add(item.SavePath);
                        }
                    }
                    // No APK downloaded successfully, so the run ends as a failure without calling
                    // the install service.
                    if (downloadApkPath.Count == 0)
                    {
                        CompleteEvent?.Invoke(false);
                        return "";
                    }
                    // Timestamp text handed to InstallAndroidApp as its tempFile argument; how it
                    // is used is decided inside the install service.
                    string tempFile = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
                    // Handlers are removed after the install, so repeat runs on the same install
                    // service raise each event once.
                    _appInstall.ErrorEvent += AppInstall_ErrorEvent;
                    _appInstall.ProgressValueEvent += AppInstall_ProgressValueEvent;
                    _appInstall.FileMessageEvent += AppInstall_FileMessageEvent;
                    StepEvent?.Invoke(TransferStepEnums.Installing);
                    // The last argument is true only when the original list held one app; for
                    // example a list of 1 gives true and a list of 4 gives false, even if only one
                    // of the four needed downloading.
                    bool installed = _appInstall.InstallAndroidApp(tDevicePtr, downloadApkPath, tempFile, apklist.Count == 1);
                    _appInstall.ErrorEvent -= AppInstall_ErrorEvent;
                    _appInstall.ProgressValueEvent -= AppInstall_ProgressValueEvent;
                    _appInstall.FileMessageEvent -= AppInstall_FileMessageEvent;
                    // A false result from InstallAndroidApp ends the run with a failure before the
                    // temporary folder is touched.
                    if (!installed)
                    {
                        CompleteEvent?.Invoke(false);
                        return "";
                    }
                    if (Directory.Exists(appSavePath))
                    {
                        Directory.Delete(appSavePath);
                    }
                    // Success is reported before FinishedStep, so a CompleteEvent subscriber runs
                    // before the step display changes.
                    CompleteEvent?.Invoke(true);
                    StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                }
            }
            return "";
        }

        /// <summary>
        /// 传输安卓应用至安卓机
        /// </summary>
        /// <param name="sDevicePtr">Source.</param>
        /// <param name="tDevicePtr">Target.</param>
        /// <param name="Allapklist">应用列表</param>
        public string TransferAndroidToAndroidDevice(string sDevicePtr, string tDevicePtr, List<AppDownloadModel> Allapklist)
        {
            // appModels collects matches from the HTTP query below by appending, so entries left
            // from an earlier run must go first.
            appModels.Clear();
            errortimes = 0;
            // Starts a fresh result record; apps already on the target are counted as successes
            // here (all of them) or further down (the present ones), so the final totals cover the
            // whole list.
            ResultDataManager.ClearRecord();
            ResultDataManager.Instance.AddTotalCount(Allapklist.Count);
            if (Allapklist.Count(j => !j.IsTargetExist) == 0)
            {
                StepEvent?.Invoke(TransferStepEnums.Installing);
                // Nothing to transfer: all apps count as successes and the run reports Installing
                // and then success.
                ResultDataManager.Instance.AddSuccessCount(Allapklist.Count);
                CompleteEvent?.Invoke(true);
                return "";
            }
            //初始化线程控制
            InitializationThread();
            IsSkip = false;
            _cancelToken = new CancellationTokenSource();
            IAndroidDeviceMonitor androidInfo = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            List<string> apklist = Allapklist.Where(j => !j.IsTargetExist).Select(j => j.bundleID).ToList();
            ResultDataManager.Instance.AddSuccessCount(Allapklist.Count - apklist.Count);
            Dictionary<String, Object> phoneInfo = androidInfo.GetDeviceInfo(sDevicePtr);
            // Exported APKs go to cache\PhoneToPhone\<source serial number>, one subfolder per
            // app; the whole tree is deleted after installing.
            string savePath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "PhoneToPhone", phoneInfo["SerialNumber"].ToString());
            if (androidInfo != null)
            {
                string sourceIP = androidInfo.GetPhoneIP(sDevicePtr);
                // The HTTP client talks to the source phone at its IP address. It is kept in
                // _baseHttp so ExportApp can use it and StopTransfer can skip its export thread.
                _baseHttp = new HttpApp(sourceIP);
                // The query returns every app on the source phone; only those whose pname is in
                // the needed list are kept, each with a folder name produced by GetAppFolderName.
                _baseHttp.Query<List<HttpAppModel>>().ForEach(p =>
                {
                    if (apklist.Contains(p.pname))
                    {
                        p.SavePath = Path.Combine(savePath, GetAppFolderName(p.appname));
                        appModels.Add(p);
                    }
                });
                try
                {
                    // ExportApp returns true as soon as at least one app transferred, so a false
                    // result means no APK reached the PC.
                    if (!ExportApp(appModels, savePath))
                    {
                        CompleteEvent?.Invoke(false);
                        return "";
                    }
                }
                catch (Exception e)
                {
                    // An exception from the export is reported through ErrorEvent, and the method
                    // then goes on to the install step with whatever files exist.
                    ErrorEvent?.Invoke("Export App To LocalPC failed", e.Message);
                }
                _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
                if (_appInstall != null)
                {
                    List<string> apkPaths = new List<string>();
                    foreach (HttpAppModel item in appModels)
                    {
                        // Each APK is expected at <app folder>\<appname>.apk, the place the export
                        // writes it.
                        apkPaths.Add(Path.Combine(item.SavePath, item.appname + ".apk"));
                    }
                    _appInstall.ErrorEvent += AppInstall_ErrorEvent;
                    _appInstall.ProgressValueEvent += AppInstall_ProgressValueEvent;
                    _appInstall.FileMessageEvent += AppInstall_FileMessageEvent;
                    StepEvent?.Invoke(TransferStepEnums.Installing);
                    // This tempFile uses an "AppTrans\" prefix and a dashed timestamp format,
                    // which differs from the one the iOS-to-Android path builds.
                    string tempFile = "AppTrans\\" + DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss");
                    bool installed = _appInstall.InstallAndroidApp(tDevicePtr, apkPaths, tempFile, apklist.Count == 1);
                    _appInstall.ErrorEvent -= AppInstall_ErrorEvent;
                    _appInstall.ProgressValueEvent -= AppInstall_ProgressValueEvent;
                    _appInstall.FileMessageEvent -= AppInstall_FileMessageEvent;
                    if (!installed)
                    {
                        CompleteEvent?.Invoke(false);
                        return "";
                    }
                    // With more than one app, the install service is also asked for a batch
                    // notification, given the first app's export folder as its path.
                    if (apklist.Count > 1)
                    {
                        _appInstall.NotifyBatchInstall(tDevicePtr, appModels?.First().SavePath);
                    }
                    FolderTool.DeleteFolder(savePath);
                    // The run counts as failed only when every APK raised an install error: 3 APKs
                    // with 3 errors give false, 3 APKs with 2 errors still give true.
                    if (errortimes == apkPaths.Count)
                    {
                        CompleteEvent?.Invoke(false);
                    }
                    else
                    {
                        CompleteEvent?.Invoke(true);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 传输苹果应用至苹果机
        /// </summary>
        /// <param name="sDevicePtr">Source.</param>
        /// <param name="tDevicePtr">Target.</param>
        public string TrasferiOSToiOSDevice(String sDevicePtr, string tDevicePtr, List<PackageModel> AllappList, AppDataType dataType, string otherAppleID = "")
        {
            // appList holds every selected app for the data stage, needDownloadAppList only those
            // missing on the target; apps already present are counted as successes at once.
            ResultDataManager.ClearRecord();
            ResultDataManager.Instance.AddTotalCount(AllappList.Count);
            List<String> appList = AllappList.Select(j => j.IndentifyName).ToList();
            List<String> needDownloadAppList = AllappList.Where(J => !J.isTargetExist).Select(j => j.IndentifyName).ToList();
            ResultDataManager.Instance.AddSuccessCount(AllappList.Count(J => J.isTargetExist));
            _cancelToken = new CancellationTokenSource();
            //初始化线程控制
            InitializationThread();
            IsSkip = false;
            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            if (appleInfo != null)
            {
                IPhone iphone = appleInfo.GetPhone(sDevicePtr);
                // A randomly named cache folder per run: downloaded IPAs go to its PackageTemp
                // subfolder, and the folder itself is the target of the source backup.
                string tempCachePath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Path.GetRandomFileName());
                string appSavePath = Path.Combine(tempCachePath, "PackageTemp");
                // The app stage runs for every data type except AppData; it downloads the missing
                // IPAs and installs those that succeeded.
                if (dataType != AppDataType.AppData)
                {
                    //Step1
                    DownloadApp(needDownloadAppList, sDevicePtr, appSavePath, otherAppleID);
                    Trace.TraceInformation(string.Format("Success Download {0} App", _appDownloads.Count(p => p.Result)));
                    // Three outcomes: at least one IPA downloaded, so install; nothing needed
                    // downloading, so the step jumps to Installing; or every needed download
                    // failed, so each app is recorded as UnknownError and the run fails.
                    if (_appDownloads.Any(p => p.Result))
                    {
                        //Step2 Install App
                        InstallIpaToDevice(tDevicePtr);
                    }
                    else if (needDownloadAppList.Count == 0)
                    {
                        ResultDataManager.Instance.AddSuccessCount(appList.Count);
                        StepEvent?.Invoke(TransferStepEnums.Installing);
                    }
                    else
                    {
                        AllappList.ForEach(i => ResultDataManager.Instance.Record(TransmissionType.AppleTransferToPhone, EnumTransferResult.UnknownError, i.PackageName));
                        CompleteEvent?.Invoke(false);
                        return "";
                    }
                    // With App only, the run ends here. With All it continues to the data stage
                    // below, after already raising FinishedStep only in the App case.
                    if (dataType == AppDataType.App)
                    {
                        StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                        CompleteEvent?.Invoke(true);
                    }
                }
                // The data stage backs up the source iPhone's app data into tempCachePath; when
                // that backup succeeds, its Completed handler restores the data to the target
                // device.
                if (dataType != AppDataType.App)
                {
                    if (!Directory.Exists(tempCachePath))
                    {
                        Directory.CreateDirectory(tempCachePath);
                    }
                    StepEvent?.Invoke(TransferStepEnums.BackupDevice);
                    BackupOrRestoreDevice backupDevice = new BackupOrRestoreDevice(iphone, BackupExcuteType.AppData, tempCachePath, false);
                    // The backup finishes through these callbacks, so the transfer's final result
                    // is raised from here or from RestoreiTunesByPath and not by this method.
                    backupDevice.Completed += args =>
                    {
                        if (args.Result)
                        {
                            Trace.TraceError("=============Start Restoer AppData To Target Device==============");
                            // The restore reads the backup from the path reported by the backup
                            // itself (args.BackupPath), with the full selected app list.
                            RestoreiTunesByPath(appList, args.BackupPath, tDevicePtr);
                            return;
                        }
                        Trace.TraceError("=============Backup Result failed==============");
                        CompleteEvent?.Invoke(false);
                    };
                    backupDevice.Progress += d => { ProgressValueEvent?.Invoke(d); };
                    backupDevice.Error += (arg, code) =>
                    {
                        Trace.TraceInformation($"Backup Source Device Occur Error,Error Code {arg}");
                        // The backup's error text is recorded as a PhoneToComputer failure before
                        // the failed run is reported.
                        ResultDataManager.Instance.Record(TransmissionType.PhoneToComputer, EnumTransferResult.Fail, arg);
                        CompleteEvent?.Invoke(false);
                    };
                    StepEvent?.Invoke(TransferStepEnums.BackupDevice);
                    Trace.TraceInformation("Start Backup Source Device!");
                    backupDevice.Backup();
                }
            }
            return "";
        }
        #endregion

        #region AppStore
        //取得国家代码
        private string GetCountryCoutryCode()
        {
            // Adding "" turns a null language into an empty string. "zh" maps to the country code
            // "cn" and every other value, such as "ja" or "", maps to "us".
            string dd = SoftwareInfo.CurrentLang + "";
            if ("zh".Equals(dd))
            {
                return "cn";
            }
            else
            {
                return "us";
            }
        }

        /// <summary>
        /// 传输Android->ios的设备
        /// 生成App Store下载页面
        /// </summary>
        /// <param name="APKList">Android应用列表</param>
        /// <param name="safariUrlCreated">Safari URL created.</param>
        public void AndroidToiOS(List<PackageModel> APKList, Action<string> safariUrlCreated)
        {
            // Runs on a task from FunctionInvoke and returns at once. The outcome arrives through
            // the events and through the safariUrlCreated callback.
            FunctionInvoke.InvokeByTaskFactory(async () =>
            {
                //初始化线程控制
                InitializationThread();
                IsSkip = false;
                _cancelToken = new CancellationTokenSource();
                _appStore = ServiceLocator.Current.GetInstance<IAppStore>();
                ResultDataManager.ClearRecord();
                StepEvent?.Invoke(TransferStepEnums.DownloadURL);

                // Data for the App Store download page: the product name from the string resources
                // plus one metadata entry per Android app that the store search matched.
                GenerateHtmlData datas = new GenerateHtmlData()
                {
                    productName = ResourceManager.GetResourceValue("Software_Name"),
                    description = "You need to go to the App Store to get the following apps"
                };
                var totalCount = APKList.Count;
                ResultDataManager.Instance.AddTotalCount(APKList.Count);
                int count = 0;
                double progress = 0;
                // Each Android package name is searched in the App Store for the chosen country
                // with a limit of 1, and the first hit is added. Misses are logged and neither
                // counted nor reflected in progress.
                APKList.ForEach(p =>
                {
                    // After a skip, the result record is cleared and every remaining item returns
                    // at once, since return inside ForEach only ends the current item.
                    if (IsSkip)
                    {
                        ResultDataManager.ClearRecord();
                        return;
                    }

                    string search = p.PackageName;
                    string code = GetCountryCoutryCode();
                    int limit = 1;
                    var info = _appStore.Search(search, code, limit);
                    if (info == null || !info.Any())
                    {
                        Trace.TraceWarning(p.PackageName + "does not search data.");
                        return;
                    }
                    var appInfo = info[0];
                    datas.AppsMetaData.Add(new AppMetaData()
                    {
                        artworkUrl = appInfo.artworkUrl512,
                        name = appInfo.trackName,
                        size = appInfo.fileSizeBytes,
                        trackId = appInfo.trackId.ToString(),
                        //发行时间
                        currentVersionReleaseDate = appInfo.currentVersionReleaseDate,
                        //应用版本
                        version = appInfo.version,
                        //描述
                        description = appInfo.description,
                        bundleId = appInfo.bundleId
                    });
                    count++;
                    // Progress moves only on hits: with 4 packages and 3 found it reports 25, 50
                    // and 75, and the 100 comes after the page link has been made.
                    progress = count * 100d / totalCount;
                    ProgressValueEvent?.Invoke(progress);
                });

                // If no package matched a store app, no page is created and the run fails.
                if (datas.AppsMetaData.Any() == false)
                {
                    Trace.TraceWarning("It does not search any data.");
                    CompleteEvent?.Invoke(false);
                    return;
                }
                // Only matched apps count as successes; the total was set to the full list above.
                ResultDataManager.Instance.AddSuccessCount(datas.AppsMetaData.Count);
                //Step2.2 Upload data to create a cloud storage file
                StepEvent?.Invoke(TransferStepEnums.UploadURL);
                ProgressValueEvent?.Invoke(0);

                // Uploads the collected metadata and receives a short code for the page; an empty
                // code or a skip during the upload ends the run as failed.
                var shortUrl = await _appStore.GetAppStoreCustomPageLink(datas);
                if ((string.IsNullOrEmpty(shortUrl) || IsSkip))
                {
                    CompleteEvent?.Invoke(false);
                    return;
                }
                //General download address
                string appStoreUrl = "apptrans.link.example/" + shortUrl;

                //Step 2.3 The processing is complete
                ProgressValueEvent?.Invoke(100);
                //Push the address
                safariUrlCreated?.Invoke(appStoreUrl);

                //Step3
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
            });
        }
        #endregion

        #region iphone还原应用
        /// <summary>
        /// 恢复到iphone
        /// </summary>
        /// <param name="appKeyList"> 应用列表</param>
        /// <param name="path">备份路径</param>
        /// <param name="devicePtr">设备id</param>
        private void RestoreiTunesByPath(List<string> appKeyList, string path, string devicePtr)
        {
            StepEvent?.Invoke(TransferStepEnums.TransferAppData);
            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            IQueryApp queryApp = ServiceLocator.Current.GetInstance<IQueryApp>();
            //Step1 get Ipa Information
            var deviceAppList = queryApp.GetAppList(path, false);
            IPhone iphone = appleInfo.GetPhone(devicePtr);
            //Step2 get app details
            var appdetialList = queryApp.GetAppDetailList(deviceAppList.Item1, appKeyList);
            List<string> appDomains = new List<string>();
            string sqlstring = CreateSql(appdetialList, ref appDomains);
            //Step3 update Manifest
            BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(iphone, BackupExcuteType.AppData, path);
            // Runs on the staging folder before the data is sent to the device. It gives
            // DeleteDomains the NOT IN clause that matches every domain outside the selected apps,
            // deletes plists for those app domains, removes Info.plist and returns true so the
            // restore goes on.
            restoreDevice.PrepareRestore += s =>
            {
                ManifestManage.Instence.DeleteDomains(s, sqlstring);
                ManifestManage.Instence.DeletePlists(s, appDomains);
                FileTool.DeleteFile(Path.Combine(s, "Info.plist"));
                return true;
            };
            restoreDevice.Progress += d => { ProgressValueEvent?.Invoke(d); };
            restoreDevice.Completed += e =>
            {
                Trace.TraceInformation("=============Restore Result Success!==============");
                // The backup folder is deleted on a separate thread so the Completed handler can
                // report the result without waiting for the deletion.
                FunctionInvoke.InvokeByThread(() =>
                {
                    FolderTool.DeleteFolder(path);//清理备份资源
                });
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                CompleteEvent?.Invoke(e.Result);
            };
            restoreDevice.Error += (e, code) =>
            {
                Trace.TraceError($"=============Restore To Deivce failed, Error info: {e}==============");
                // The failure is recorded as PhoneTransferToPhone with the error text, and the
                // backup folder is removed as in the success path.
                ResultDataManager.Instance.Record(TransmissionType.PhoneTransferToPhone, EnumTransferResult.Fail, e);
                FunctionInvoke.InvokeByThread(() =>
                {
                    FolderTool.DeleteFolder(path);//清理备份资源
                });
                CompleteEvent?.Invoke(false);
            };
            // The restore is started with the Backup type; the result arrives through the
            // Completed or Error handler above.
            restoreDevice.Restore(BackupTypeEnum.Backup);
        }
        #endregion

        #region 安装事件
        private void AppInstall_FileMessageEvent(string msg)
        {
            FileMessageEvent?.Invoke(msg);
        }

        private void AppInstall_ProgressValueEvent(double msg)
        {
            ProgressValueEvent?.Invoke(msg);
        }

        private void AppInstall_ErrorEvent(string fileName, string msg)
        {
            // Counts every install error so the Android flows can compare failures with the number
            // of APKs they passed to the installer.
            errortimes++;
            ErrorEvent?.Invoke(fileName, msg);
        }
        #endregion

        #region 公共及私有
        /// <summary>
        /// 下载APK
        /// </summary>
        /// <param name="appList">App list.</param>
        /// <param name="savePath">保存路径</param>
        private void DownloadApk(List<AppDownloadModel> appList, string savePath)
        {
            //step1 download
            StepEvent?.Invoke(TransferStepEnums.Downloading);
            // The shared download list is refilled, so results from an earlier download on this
            // instance are dropped here.
            _appDownloads.Clear();
            _appDownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            string downloadGroupID = System.Guid.NewGuid().ToString();
            // The GUID is appended to the path text without a separator, so ...\PackageTemp
            // becomes ...\PackageTemp<guid>, a new folder per batch with an Android subfolder
            // inside.
            savePath += downloadGroupID;
            appList.ForEach(j =>
            {
                AppDownloadModel app = new AppDownloadModel();
                app.TaskId = Guid.NewGuid().ToString();
                // Every model shares the run's token, so one Cancel from StopTransfer reaches all
                // downloads of the batch.
                app.CancelToken = this._cancelToken;
                app.AppDisPlayName = j.AppDisPlayName;
                app.PackageName = j.PackageName + ".apk";
                app.DownloadUrl = j.DownloadUrl;
                app.SaveFolder = Path.Combine(savePath, "Android");
                // CompleteAction is called per finished download and records failed ones in
                // ResultDataManager.
                app.Complete = new Action<AppDownloadModel>(this.CompleteAction);
                app.PackageSize = j.PackageSize;
                _appDownloads.Add(app);
            });
            // Adds the current subscribers of this class's progress event straight to the download
            // service, so download progress is reported unchanged.
            _appDownload.ProgressValueEvent += ProgressValueEvent;
            _appDownload.DownloadApp(_appDownloads);
        }

        /// <summary>
        /// 安装下载成功的应用
        /// </summary>
        /// <param name="tDevicePtr">Target.</param>
        private void InstallIpaToDevice(String tDevicePtr)
        {
            // Installs only the IPAs whose download succeeded; the last argument to InstalliOSApp
            // is true in every call in this class.
            StepEvent.Invoke(TransferStepEnums.Installing);
            _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
            // The install service raises this class's subscribers directly through the delegate
            // copies added here.
            _appInstall.FileMessageEvent += FileMessageEvent;
            _appInstall.ProgressValueEvent += ProgressValueEvent;
            _appInstall.ErrorEvent += ErrorEvent;
            _appInstall.InstalliOSApp(tDevicePtr, _appDownloads.Where(j => j.Result).Select(p => p.SavePath).ToList(), true);
        }
        #endregion

        #region 还原
        /// <summary>
        /// 还原iTunes
        /// </summary>
        /// <param name="insertAppList">待安装应用列表</param>
        /// <param name="appKeyList">Application key list.</param>
        /// <param name="queryKey">Query key.</param>
        /// <param name="devicePtr">Device point.</param>
        /// <param name="dataType">Data type.</param>
        public void RestoreiTunesByQueryKey(List<String> insertAppList, List<String> appKeyList, string queryKey, string devicePtr, AppDataType dataType)
        {
            // Resets the service threads, skip flag and cancel token before any step, so a skip
            // from an earlier run does not stop this one.
            InitializationThread();
            IsSkip = false;
            _cancelToken = new CancellationTokenSource();
            IQueryApp appQuery = ServiceLocator.Current.GetInstance<IQueryApp>();
            if (insertAppList.Any())
            {
                // Apps are downloaded and installed only for All or App. If every download fails,
                // ErrorEvent is raised with empty strings and the data restore is not attempted.
                if (dataType == AppDataType.All || dataType == AppDataType.App)
                {
                    DownloadAppStep(insertAppList, queryKey, appQuery);
                    List<string> ipaPaths = _appDownloads.FindAll(p => p.Result).Select(i => i.SavePath).ToList();
                    if (ipaPaths == null || !ipaPaths.Any())
                    {
                        Trace.TraceError("Download App All Failed, Thread Abort!");
                        ErrorEvent?.Invoke("", "");
                        return;
                    }
                    InstallAppStep(devicePtr, ipaPaths);
                }
            }
            else
            {
                // With no apps to install, the Downloading and Installing steps are still raised
                // so the step display moves past them.
                StepEvent?.Invoke(TransferStepEnums.Downloading);
                StepEvent?.Invoke(TransferStepEnums.Installing);
            }
            // For every type except App, the app data is restored from the iTunes backup
            // identified by queryKey.
            if (dataType != AppDataType.App)
            {
                RestoreDataStep(appKeyList, queryKey, devicePtr, appQuery);
            }
        }

        /// <summary>
        /// 还原应用包
        /// </summary>
        public void RestoreAppTransPackge(List<String> insertAppList, List<String> appKeyList, string queryKey, string devicePtr, AppDataType dataType)
        {
            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            IAndroidDeviceMonitor androidInfo = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            IQueryApp queryApp = ServiceLocator.Current.GetInstance<IQueryApp>();
            InitializationThread();
            IsSkip = false;
            isContinues = true;
            _cancelToken = new CancellationTokenSource();
            IPhone iphone = appleInfo.GetPhone(devicePtr);
            // A non-empty IP from the Android monitor selects the Android path; otherwise the
            // iPhone path runs only if GetPhone returned a device, and when neither applies no
            // event is raised.
            if (!string.IsNullOrWhiteSpace(androidInfo.GetPhoneIP(devicePtr)))
            {
                if (dataType == AppDataType.All || dataType == AppDataType.App)
                {
                    if (insertAppList.Any())
                    {
                        StepEvent?.Invoke(TransferStepEnums.Installing);
                    }
                }
                try
                {
                    // appKeyList is installed as a list of package paths. The finally block raises
                    // FinishedStep and success even if the install throws, and the exception still
                    // propagates to the caller.
                    InstallAppToAndroid(devicePtr, appKeyList);
                }
                finally
                {
                    StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                    CompleteEvent?.Invoke(true);
                }
            }
            else if (iphone != null)
            {
                var appdetialList = queryApp.GetAppDetailList(queryKey, appKeyList);
                string backupPath = queryApp.GetiTuneBackupPath(queryKey);
                // Copies Manifest.db under a GUID name before the restore changes the backup, so
                // ReDuplicateManifest can put the original back afterwards.
                string backupManifersFileName = CreateManifestDuplicate(backupPath);
                if (dataType == AppDataType.All || dataType == AppDataType.App)
                {
                    if (insertAppList.Any())
                    {
                        StepEvent?.Invoke(TransferStepEnums.Installing);
                    }
                }
                // InstallAppToiPhone runs for every data type. It clears isContinues when install
                // failures reach the number of app keys, and in that case the run stops below.
                InstallAppToiPhone(insertAppList, queryKey, devicePtr, appKeyList);
                if (!isContinues)
                {
                    CompleteEvent?.Invoke(false);
                    return;
                }
                if (dataType == AppDataType.All || dataType == AppDataType.AppData)
                {
                    StepEvent?.Invoke(TransferStepEnums.RestoreAppData);
                    BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(iphone, BackupExcuteType.AppData, backupPath);
                    // The staging folder is turned into a minimal backup: Manifest.plist from the
                    // apps' plist values, Status.plist, Manifest.db from the bundled resource if
                    // missing, then ManifestBuilder adds the selected apps' file entries.
                    restoreDevice.PrepareRestore += s =>
                    {
                        var applicationValueDt = queryApp.GetApplicationPList(queryKey, appKeyList);
                        if (!s.IsExistsFolder())
                        {
                            Directory.CreateDirectory(s);
                        }
                        CreateManifestPlist(s, applicationValueDt, iphone);
                        CreateStatusPlist(s);
                        if (!Path.Combine(s, "Manifest.db").IsExistsFile())
                        {
                            ResourceLoadManager.Instance.LoadResource(s, "Manifest.db");
                        }
                        ManifestBuilder.Instance.CreateBackup(s, appdetialList, true);
                        return true;
                    };
                    restoreDevice.Progress += d => { ProgressValueEvent?.Invoke(d); };
                    restoreDevice.Completed += e =>
                    {
                        StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                        // The saved copy of Manifest.db is moved back over the changed one after
                        // the restore finishes.
                        ReDuplicateManifest(backupPath, backupManifersFileName);
                        CompleteEvent?.Invoke(e.Result);
                    };
                    restoreDevice.Error += (e, Code) =>
                    {
                        TransferBackupOrRestoreHandle?.Invoke(Code, "");
                        CompleteEvent?.Invoke(false);
                    };
                    restoreDevice.Restore(BackupTypeEnum.Backup);
                    // Returns so the FinishedStep and success below only run when no data restore
                    // was started.
                    return;
                }
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                CompleteEvent?.Invoke(true);
            }
        }
        #endregion

        #region WhatsApp
        /// <summary>
        /// 还原WhatsApp聊天记录到安卓
        /// </summary>
        public void RestoreGoogleWhatsAppChatToAndroid(string deviceID, List<string> socialChatModels, string DatabasePath, System.Windows.Input.ICommand command = null)
        {
            // Inputs are kept in fields because the work continues in
            // BackupAndroidTarget_CompleteEvent after the Android backup finishes.
            _socialChatModels = socialChatModels;
            _command = command;
            _databasePath = DatabasePath;
            _deviceID = deviceID;
            string phoneIP = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>().GetPhoneIP(deviceID);
            // A new GUID-named cache folder receives the target phone's backup.
            string backupPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
            BackupAndroid backupAndroid = new BackupAndroid(phoneIP, backupPath);
            backupAndroid.ProcessCountEvent += (s, d, g) =>
            {
                // Only the first value of the backup's progress callback is forwarded as the
                // progress value.
                ProgressValueEvent.Invoke(s);
            };
            backupAndroid.CompleteEvent += BackupAndroidTarget_CompleteEvent;
            StepEvent.Invoke(TransferStepEnums.BackupTargetDevice);
            backupAndroid.Backup();
        }

        /// <summary>
        /// arg1 tells whether the backup succeeded; arg2 is passed on to WhatsAppToAndroidTransfer
        /// as its last constructor argument.
        /// </summary>
        private void BackupAndroidTarget_CompleteEvent(bool arg1, string arg2)
        {
            if (arg1)
            {
                IAndroidDeviceMonitor androidInfo = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
                // The chat data is looked for under a "files" subfolder of the stored database
                // path.
                _databasePath = Path.Combine(_databasePath, "files");
                string phoneIP = androidInfo.GetPhoneIP(_deviceID);
                WhatsAppToAndroidTransfer transfer = new WhatsAppToAndroidTransfer(false, phoneIP, _deviceID, _databasePath, arg2);
                transfer.MergeProgress += (g, s) =>
                {
                    ProgressValueEvent?.Invoke(g);
                };
                transfer.CurrentStep += s =>
                {
                    StepEvent?.Invoke(s);
                };
                // Merges and restores only the selected chats; on success the stored command runs,
                // then FinishedStep and success are raised, otherwise failure.
                if (transfer.TransGoogleSelectChatRestore(_socialChatModels))
                {
                    _command?.Execute(null);
                    StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                    CompleteEvent?.Invoke(true);
                    return;
                }
                CompleteEvent?.Invoke(false);
                return;
            }
            CompleteEvent?.Invoke(false);
        }

        /// <summary>
        /// 还原WhatsApp聊天记录到iOS
        /// </summary>
        public void RestoreGoogleWhatsAppChatToIOS(string deviceID, List<string> socialChatModels, string databasePath)
        {
            _socialChatModels = socialChatModels;
            _deviceID = deviceID;
            _databasePath = databasePath;
            IPhone phone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(deviceID);
            string backupPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString());
            // The iPhone is fully backed up to a new cache folder, and the chat merge continues in
            // IOSSourceBackupDevice_Completed.
            BackupOrRestoreDevice backupDevice = new BackupOrRestoreDevice(phone, BackupExcuteType.Full, backupPath);
            backupDevice.Progress += s => { ProgressValueEvent?.Invoke(s); };
            backupDevice.Completed += IOSSourceBackupDevice_Completed;
            backupDevice.Error += (e, s) =>
            {
                // Backup errors only forward the error code through TransferBackupOrRestoreHandle.
                TransferBackupOrRestoreHandle?.Invoke(s, "");
            };
            StepEvent?.Invoke(TransferStepEnums.BackupTargetDevice);
            backupDevice.Backup();
        }

        /// <summary>
        /// On a good backup, the selected chats are merged into that backup, which is then restored
        /// to the same iPhone as AppData. A failed backup or merge reports failure.
        /// </summary>
        private void IOSSourceBackupDevice_Completed(BackupEventArgs obj)
        {
            if (obj.Result)
            {
                _databasePath = Path.Combine(_databasePath, "files");
                WhatsAppToiOSTransfer transfer = new WhatsAppToiOSTransfer(true, _databasePath, obj.BackupPath);
                transfer.MergeProgress += (s, d) =>
                {
                    ProgressValueEvent?.Invoke(s);
                };
                transfer.CurrentStep += s =>
                {
                    StepEvent?.Invoke(s);
                };
                StepEvent?.Invoke(TransferStepEnums.MergeData);
                if (transfer.TransSelectGoogleChatRestore(_socialChatModels))
                {
                    BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(_deviceID), BackupExcuteType.AppData, obj.BackupPath);
                    restoreDevice.Progress += s => { ProgressValueEvent?.Invoke(s); };
                    restoreDevice.PrepareRestore += RestoreDevice_PrepareRestore;
                    restoreDevice.Completed += RestoreDevice_Completed;
                    restoreDevice.Error += (s, code) =>
                    {
                        TransferBackupOrRestoreHandle?.Invoke(code, "");
                        Trace.TraceInformation($"Restore WhatsApp Failed,Error info {s}");
                    };
                    StepEvent?.Invoke(TransferStepEnums.TransferAppData);
                    restoreDevice.Restore();
                    return;
                }
                CompleteEvent?.Invoke(false);
                return;
            }
            CompleteEvent?.Invoke(false);
        }

        /// <summary>
        /// Hands DeleteDomains a condition that matches every domain except the two WhatsApp
        /// domains, and returns its result as the PrepareRestore result.
        /// </summary>
        private bool RestoreDevice_PrepareRestore(string arg)
        {
            return ManifestManage.Instence.DeleteDomains(arg, "domain NOT in ('AppDomainGroup-group.net.whatsapp.WhatsApp.shared' , 'AppDomain-net.whatsapp.WhatsApp')");
        }

        private void RestoreDevice_Completed(BackupEventArgs obj)
        {
            // The result is reported first; FinishedStep follows only when the restore succeeded.
            CompleteEvent?.Invoke(obj.Result);
            if (obj.Result)
            {
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
            }
        }
        #endregion

        #region App->Phone
        /// <summary>
        /// 还原不含应用的应用包
        /// </summary>
        public void RestoreAppTransNoApp(List<String> insertAppList, List<String> appKeyList, string queryKey, string devicePtr, AppDataType dataType)
        {
            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            IQueryApp queryApp = ServiceLocator.Current.GetInstance<IQueryApp>();
            InitializationThread();
            IsSkip = false;
            isContinues = true;
            _cancelToken = new CancellationTokenSource();
            // The backup folder belonging to queryKey is the source of the data restore below.
            string backupPath = queryApp.GetiTuneBackupPath(queryKey);
            IPhone iphone = appleInfo.GetPhone(devicePtr);
            if (insertAppList.Any())
            {
                DownloadAppStep(insertAppList, queryKey, queryApp);
                List<string> ipaPaths = _appDownloads.FindAll(p => p.Result).Select(i => i.SavePath).ToList();
                if (ipaPaths == null || !ipaPaths.Any())
                {
                    Trace.TraceError("Download App All Failed, Thread Abort!");
                    ErrorEvent?.Invoke("", "");
                    return;
                }
                InstallAppStep(devicePtr, ipaPaths);
                // Stops only when the install marked every downloaded IPA as failed and every
                // selected app was one to install. For example, 2 failed installs out of 5 app
                // keys still go on to restore data for all 5.
                if (!isContinues && insertAppList.Count == appKeyList.Count)
                {
                    return;
                }
            }
            else
            {
                StepEvent?.Invoke(TransferStepEnums.Downloading);
                StepEvent?.Invoke(TransferStepEnums.Installing);
            }
            if (dataType != AppDataType.App)
            {
                StepEvent?.Invoke(TransferStepEnums.RestoreAppData);
                var appdetialList = queryApp.GetAppDetailList(queryKey, appKeyList);
                BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(iphone, BackupExcuteType.AppData, backupPath);
                // Manifest.db is copied before PrepareRestore rewrites the backup, and the
                // Completed handler puts the copy back.
                string backupManifersFileName = CreateManifestDuplicate(backupPath);
                // Builds the same minimal backup as RestoreAppTransPackge: Manifest.plist,
                // Status.plist, a bundled Manifest.db if absent, then the selected apps' entries.
                restoreDevice.PrepareRestore += s =>
                {
                    var applicationValueDt = queryApp.GetApplicationPList(queryKey, appKeyList);
                    if (!s.IsExistsFolder())
                    {
                        Directory.CreateDirectory(s);
                    }
                    CreateManifestPlist(s, applicationValueDt, iphone);
                    CreateStatusPlist(s);
                    if (!Path.Combine(s, "Manifest.db").IsExistsFile())
                    {
                        ResourceLoadManager.Instance.LoadResource(s, "Manifest.db");
                    }
                    ManifestBuilder.Instance.CreateBackup(s, appdetialList, true);
                    return true;
                };
                restoreDevice.Progress += d => { ProgressValueEvent?.Invoke(d); };
                restoreDevice.Completed += e =>
                {
                    ReDuplicateManifest(backupPath, backupManifersFileName);
                    StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                    CompleteEvent?.Invoke(e.Result);
                };
                restoreDevice.Error += (e, code) =>
                {
                    CompleteEvent?.Invoke(false);
                    // The failure is recorded with the error code after CompleteEvent has been
                    // raised.
                    ResultDataManager.Instance.Record(TransmissionType.PhoneTransferToPhone, EnumTransferResult.Fail, code);
                };
                // Restore returns after its Completed or Error handler has reported the result.
                restoreDevice.Restore(BackupTypeEnum.Backup);
                return;
            }
            StepEvent?.Invoke(TransferStepEnums.FinishedStep);
            CompleteEvent.Invoke(true);
        }

        /// <summary>
        /// 安装到iphone
        /// </summary>
        /// <param name="insertAppList">待安装应用列表</param>
        /// <param name="queryKey">查询key</param>
        /// <param name="tDevicePtr">设备ID</param>
        /// <param name="appKeyList">应用列表</param>
        private void InstallAppToiPhone(List<String> insertAppList, string queryKey, string tDevicePtr, List<string> appKeyList)
        {
            // The packages of the apps to insert are looked up by queryKey; failures are counted
            // in a local variable captured by the error handler.
            var packageList = ServiceLocator.Current.GetInstance<IQueryApp>().GetAppPackagePathList(queryKey, insertAppList);
            _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
            int failedCount;
            if (_appInstall != null)
            {
                failedCount = 0;
                _appInstall.FileMessageEvent += FileMessageEvent;
                _appInstall.ProgressValueEvent += ProgressValueEvent;
                _appInstall.ErrorEvent += (s, e) =>
                {
                    int appDataCount = appKeyList.Count;
                    int faileTime = ++failedCount;
                    // The limit is the number of app keys, not the number of packages: 3 keys and
                    // 3 failed packages clear isContinues, while 5 keys and 3 failed packages
                    // leave it set.
                    if (appDataCount == faileTime)
                    {
                        isContinues = false;
                    }
                };
                _appInstall.InstalliOSApp(tDevicePtr, packageList, true);
            }
        }

        /// <summary>
        /// 还原应用数据
        /// </summary>
        private void RestoreDataStep(List<string> appKeyList, string queryKey, string devicePtr, IQueryApp queryApp)
        {
            StepEvent?.Invoke(TransferStepEnums.RestoreAppData);
            IPhone iphone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(devicePtr);
            // App group keys are read from the device so shared group containers are restored
            // along with each selected app.
            var appGroups = queryApp.GetiOSDeviceAppGroupKeys(devicePtr, appKeyList);
            var appdetialList = queryApp.GetAppDetailList(queryKey, appGroups);
            List<string> appDomains = new List<string>();
            string sqlstring = CreateSql(appdetialList, ref appDomains);
            // The restore uses the original backup path for queryKey. ModifyManifest narrows its
            // manifest with the CreateSql filter, and RollBackManifest undoes that on both
            // completion and error.
            string backupPath = queryApp.GetiTunesOriginalBackupPath(queryKey);
            BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(iphone, BackupExcuteType.AppData, backupPath);
            restoreDevice.PrepareRestore += s =>
            {
                return queryApp.ModifyManifest(queryKey, sqlstring, appDomains);
            };
            restoreDevice.Progress += d => { ProgressValueEvent?.Invoke(d); };
            restoreDevice.Completed += e =>
            {
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                queryApp.RollBackManifest(queryKey);
                CompleteEvent?.Invoke(e.Result);
            };
            restoreDevice.Error += (e, code) =>
            {
                StepEvent?.Invoke(TransferStepEnums.FinishedStep);
                queryApp.RollBackManifest(queryKey);
                CompleteEvent?.Invoke(false);
            };
            // The backup's encryption key comes from the query service and is passed to the
            // restore.
            string backupPwd = queryApp.GetBackupEncryptKey(queryKey);
            restoreDevice.Restore(backupPwd, BackupTypeEnum.Backup);
        }

        /// <summary>
        /// 安装应用
        /// </summary>
        private void InstallAppStep(string devicePtr, List<string> ipaPaths)
        {
            int errocount;
            StepEvent?.Invoke(TransferStepEnums.Installing);
            _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
            if (_appInstall != null)
            {
                errocount = 0;
                _appInstall.FileMessageEvent += FileMessageEvent;
                _appInstall.ProgressValueEvent += ProgressValueEvent;
                // Failures are counted per call; ErrorEvent fires only once every IPA has failed,
                // using the last failure's arguments. With 4 IPAs and 3 failures nothing is
                // reported here.
                _appInstall.ErrorEvent += (s, e) =>
                {
                    errocount++;
                    if (errocount == ipaPaths.Count)
                    {
                        //全部安装失败后报错
                        ErrorEvent?.Invoke(s, e);
                        isContinues = false;
                    }
                };
                _appInstall.InstalliOSApp(devicePtr, ipaPaths, true);
            }
        }

        /// <summary>
        /// 安装中的下载步骤
        /// </summary>
        /// <param name="appKeyList">需要下载的应用</param>
        /// <param name="queryKey">查询key</param>
        /// <param name="queryApp">查询服务</param>
        private void DownloadAppStep(List<String> appKeyList, string queryKey, IQueryApp queryApp)
        {
            StepEvent?.Invoke(TransferStepEnums.Downloading);
            _appDownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            //Queried iOS database matches the required list
            var deviceiTunesAppList = queryApp.GetiTunesAppList(queryKey, appKeyList);
            _appDownloads.Clear();
            string downloadTempPath = ApplicationTool.GetApplicationCachePath();
            deviceiTunesAppList.ForEach(p =>
            {
                if (appKeyList.Contains(p.BundleID))
                {
                    AppDownloadModel app = new AppDownloadModel();
                    app.AppStoreID = p.AppStoreID;
                    app.TaskId = Guid.NewGuid().ToString();
                    app.CancelToken = this._cancelToken;
                    // The display name is passed through GetSafeFilename so characters not allowed
                    // in file names cannot break the IPA name or folder.
                    app.PackageName = GetSafeFilename(p.DisplayName) + ".ipa";
                    app.SalableAdamID = p.SalableAdumID.ToString();
                    // Downloads go to cache\<safe display name>\Payload.
                    app.SaveFolder = Path.Combine(downloadTempPath, GetSafeFilename(p.DisplayName), "Payload");
                    app.Complete = new Action<AppDownloadModel>(this.CompleteAction);
                    _appDownloads.Add(app);
                }
            });
            _appDownload.ProgressValueEvent += ProgressValueEvent;
            _appDownload.DownloadApp(_appDownloads);
        }
        #endregion

        /// <summary>
        /// Gets the safe filename.
        /// </summary>
        /// <returns>The safe filename.</returns>
        /// <param name="arbitraryString">Arbitrary string.</param>
        public string GetSafeFilename(string arbitraryString)
        {
            // Invalid file-name characters are replaced one at a time: a double quote becomes two
            // apostrophes, < > | * \ / become look-alike Unicode characters, ':' becomes '-', tab
            // and line breaks become spaces, NUL, form feed and '?' are dropped, and any other
            // invalid character becomes '_'.
            var invalidChars = System.IO.Path.GetInvalidFileNameChars();
            var replaceIndex = arbitraryString.IndexOfAny(invalidChars, 0);
            // A name with no invalid character is returned as given. A null argument throws, which
            // is why GetAppFolderName passes "" in place of null.
            if (replaceIndex == -1) return arbitraryString;

            var r = new StringBuilder();
            var i = 0;

            do
            {
                // Copies the valid run between the previous invalid character and this one. For
                // "a:b?c" the loop appends "a", then "-", then "b", drops '?', and the tail adds
                // "c", giving "a-bc".
                r.Append(arbitraryString, i, replaceIndex - i);

                switch (arbitraryString[replaceIndex])
                {
                    case '"':
                        r.Append("''");
                        break;
                    case '<':
                        r.Append('\u02c2');
                        break;
                    case '>':
                        r.Append('\u02c3');
                        break;
                    case '|':
                        r.Append('\u2223');
                        break;
                    case ':':
                        r.Append('-');
                        break;
                    case '*':
                        r.Append('\u2217');
                        break;
                    case '\\':
                    case '/':
                        r.Append('\u2044');
                        break;
                    case '\t':
                    case '\n':
                    case '\v':
                    case '\r':
                        r.Append(' ');
                        break;
                    case '\0':
                    case '\f':
                    case '?':
                        break;
                    default:
                        r.Append('_');
                        break;
                }

                i = replaceIndex + 1;
                replaceIndex = arbitraryString.IndexOfAny(invalidChars, i);
            } while (replaceIndex != -1);

            // Appends whatever follows the last invalid character.
            r.Append(arbitraryString, i, arbitraryString.Length - i);

            return r.ToString();
        }

        #region 私有方法
        /// <summary>
        /// 拷贝Manifest.db
        /// </summary>
        /// <param name="FolderPath"></param>
        internal string CreateManifestDuplicate(string FolderPath)
        {
            // The copy sits beside Manifest.db under a GUID name. A non-zero result from CopyFile
            // is taken as failure and an empty string is returned, which makes ReDuplicateManifest
            // do nothing.
            string duplicateName = Guid.NewGuid().ToString();
            string dbBackup = Path.Combine(FolderPath, duplicateName);
            if (FileTool.CopyFile(Path.Combine(FolderPath, "Manifest.db"), dbBackup) != 0)
            {
                dbBackup = "";
            }
            return dbBackup;
        }

        /// <summary>
        /// 复制manifest
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <param name="_duplicatePath"></param>
        internal void ReDuplicateManifest(string FolderPath, string _duplicatePath)
        {
            // Moves the saved copy back to Manifest.db, deleting the current file first because
            // File.Move does not overwrite. Any exception is only logged.
            if (!string.IsNullOrEmpty(_duplicatePath))
            {
                string dbname = Path.Combine(FolderPath, "Manifest.db");
                try
                {
                    if (dbname.IsExistsFile())
                    {
                        FileTool.DeleteFile(dbname);
                    }
                    File.Move(_duplicatePath, dbname);
                    if (File.Exists(dbname))
                    {
                        _duplicatePath = "";
                        FileTool.DeleteFile(_duplicatePath);
                    }
                }
                catch (Exception exc)
                {
                    Trace.TraceWarning($"ReDuplicate Manifest Fail:{exc}");
                }
            }
        }

        /// <summary>
        /// 封装arrmanifest的属性
        /// </summary>
        /// <param name="appEntities"></param>
        private Dictionary<String, List<ManifestDataModel>> CreateManifestDic(List<AppEntityModel> appEntities)
        {
            // Maps each entity's Appkey to its manifest entries; a later entity with the same key
            // replaces the earlier one.
            var manifestDic = new Dictionary<String, List<ManifestDataModel>>();
            appEntities.ForEach(p =>
            {
                manifestDic[p.Appkey] = p.AppManifestList;
            });
            return manifestDic;
        }

        /// <summary>
        /// 封装arrmanifest的属性
        /// </summary>
        /// <param name="appEntities"></param>
        private Dictionary<String, Object> GetApplicationPList(List<AppEntityModel> appEntities)
        {
            // Merges the "Applications" dictionaries of all entities, keeping the first value for
            // a repeated key. BackupKeyBag is taken from each entity in turn, so the last one with
            // a manifest dictionary wins.
            var manifestDic = new Dictionary<String, Object>();
            var applications = new Dictionary<String, Object>();
            byte[] backupKeyBag = null;
            appEntities.ForEach(p =>
            {
                var MPDic = p.AppMPDic;
                if (MPDic != null)
                {
                    if (MPDic.ContainsKey("Applications"))
                    {
                        foreach (KeyValuePair<string, object> dic in MPDic["Applications"] as Dictionary<string, object>)
                        {
                            if (!applications.ContainsKey(dic.Key))
                            {
                                applications.Add(dic.Key, dic.Value);
                            }
                        }
                    }
                    backupKeyBag = MPDic["BackupKeyBag"] as byte[];
                }
            });
            manifestDic.Add("Applications", applications);
            manifestDic.Add("BackupKeyBag", backupKeyBag);
            return manifestDic;
        }
        #endregion

        #region 从iOS设备备份
        /// <summary>
        /// 从iOS设备备份
        /// </summary>
        /// <param name="savePath">Save path.</param>
        /// <param name="devicePtr">Device ptr.</param>
        /// <param name="appList">App list.</param>
        /// <param name="dataType">Data type.</param>
        public void BackupFromiOSDevice(string savePath, String devicePtr, List<String> appList, AppDataType dataType, String otherAppleID = "")
        {
            // The total is counted before any step so skipped or failed runs still appear in the
            // results summary.
            ResultDataManager.Instance.AddTotalCount(appList.Count);

            _cancelToken = new CancellationTokenSource();
            InitializationThread();
            IsSkip = false;

            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            if (appleInfo != null)
            {
                IPhone phone = appleInfo.GetPhone(devicePtr);
                // In backup mode the output goes to a per-device folder named by the device UUID,
                // and any folder left from a previous run is deleted first.
                if (IsBackup)
                {
                    savePath = Path.Combine(savePath, phone.GetDeviceUUID());
                    if (Directory.Exists(savePath))
                    {
                        FolderTool.DeleteFolder(savePath);
                    }
                }
                if (dataType != AppDataType.AppData)
                {
                    // Unless only app data is wanted, the IPAs are downloaded first; appList is
                    // then cut down to the apps that downloaded, so data is extracted only for
                    // those.
                    DownloadAppForBackup(appList, devicePtr, savePath, otherAppleID);
                    appList = _appDownloads.FindAll(p => p.Result).Select(p => p.bundleID).ToList();
                    if (appList == null || !appList.Any())
                    {
                        ErrorEvent?.Invoke("", "");
                        return;
                    }
                }
                if (IsSkip)
                {
                    return;
                }
                if (dataType != AppDataType.App)
                {
                    StepEvent?.Invoke(TransferStepEnums.DecryptData);
                    //临时
                    string tempCache = Path.Combine(ApplicationTool.GetApplicationCachePath(), "Backup");
                    if (!tempCache.IsExistsFolder())
                    {
                        Directory.CreateDirectory(tempCache);
                    }
                    // Kept in a field so StopTransfer can skip the running backup in the
                    // DecryptData and backup steps.
                    _iosFullBackup = new BackupOrRestoreDevice(phone, BackupExcuteType.AppData, tempCache, false);
                    _iosFullBackup.Completed += arg =>
                    {
                        if (arg.Result)
                        {
                            // Extraction runs only after a successful backup; a failed result with
                            // no Error callback produces no further event here.
                            ExtractAppData(savePath, arg.BackupPath, appList, devicePtr, dataType);
                        }
                    };
                    _iosFullBackup.Progress += d => { ProgressValueEvent?.Invoke(d); };
                    _iosFullBackup.Error += (arg, code) =>
                    {
                        TransferBackupOrRestoreHandle?.Invoke(code, "");
                        ResultDataManager.Instance.Record(TransmissionType.PhoneToComputer, EnumTransferResult.Fail, arg);
                        //Clear the temporary backup directory
                        // Only in backup mode, where savePath is the per-device folder this run
                        // made (any IPAs already downloaded into it are lost on error); in to-PC
                        // mode it is the folder the user chose, which stays.
                        if (IsBackup)
                        {
                            FunctionInvoke.InvokeByThread(() =>
                            {
                                FolderTool.DeleteFolder(savePath);
                            });
                        }
                        if (!IsSkip)
                        {
                            ErrorEvent?.Invoke(phone.SerialNumber, arg.ToString());
                        }
                    };
                    _iosFullBackup.Backup();
                    // Returns here; the rest of the flow continues in the Completed handler above.
                    return;
                }
                // App-only runs extract with an empty backup path, so the packages hold the app
                // metadata without data files.
                ExtractAppData(savePath, "", appList, devicePtr, dataType);
            }
        }
        #endregion

        #region 提取APP
        /// <summary>
        /// 提取应用数据
        /// </summary>
        private void ExtractAppData(string savePath, string backupPath, List<String> appList, String devicePtr, AppDataType dataType)
        {
            if (IsSkip)
            {
                return;
            }
            StepEvent?.Invoke(TransferStepEnums.BackupDevice);
            IQueryApp appQuery = ServiceLocator.Current.GetInstance<IQueryApp>();
            IAppTransPackage appPackage = ServiceLocator.Current.GetInstance<IAppTransPackage>();
            Dictionary<String, Object> phoneInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetDeviceInfo(devicePtr);
            // The loop below goes over the apps installed on the device and handles only those in
            // appList.
            var appDeviceList = appQuery.GetDeviceAppList(devicePtr, false);
            //备份数据
            var appManifestList = new Dictionary<String, List<ManifestDataModel>>();
            //完整备份manifest.plist
            var manifestInfoPList = new Dictionary<string, object>();
            //无备份单独提取数据
            bool isNoBackup = backupPath.IsNullOrEmpty();
            if (!isNoBackup)
            {
                //Backupdata
                var deviceAppDataVersion = appQuery.GetAppList(backupPath, false);
                //Full Backup appgroupkey
                var appGroups = appQuery.GetiOSDeviceAppGroupKeys(devicePtr, appList);
                //Manifest.db details
                appManifestList = appQuery.GetAppDetailList(deviceAppDataVersion.Item1, appGroups);
                //完整备份manifest.plist
                manifestInfoPList = appQuery.GetManifestPList(deviceAppDataVersion.Item1);
            }
            if (IsSkip)
            {
                return;
            }
            long totalSize = 0;
            Dictionary<String, Object> infoDic = new Dictionary<String, Object>();
            //推送进度累计值
            _cacheProgress = 0;
            // Progress is split evenly per app, with AppPackage_ProgressValueEvent filling in each
            // app's share; 4 apps give 25 points each.
            _partialProgress = 100d / appList.Count;
            foreach (var app in appDeviceList)
            {
                if (IsSkip)
                {
                    return;
                }
                if (appList.Contains(app.BundleID))
                {
                    long fileSize = 0;
                    Dictionary<String, Object> list = new Dictionary<String, Object>();
                    // Each app is staged in a folder named after its display name inside savePath;
                    // the folder is removed after packaging.
                    var infosavePath = Path.Combine(savePath, app.DisplayName);
                    FileMessageEvent?.Invoke(app.DisplayName);
                    if (!infosavePath.IsExistsFolder())
                    {
                        Directory.CreateDirectory(infosavePath);
                    }
                    object itunesMetaData = PListReadWrite.readPlist(app.MetaData);
                    // When a backup exists, the app's metadata gets a "Manifest" entry with the
                    // backup's BackupKeyBag and the Applications entries whose key contains the
                    // bundle id. It is a substring match, so "com.a.b" also picks up "com.a.bc".
                    if (!isNoBackup && itunesMetaData != null)
                    {
                        if (itunesMetaData is Dictionary<String, Object> data)
                        {
                            var manifestToMatch = new Dictionary<String, Object>();
                            manifestToMatch["BackupKeyBag"] = manifestInfoPList["BackupKeyBag"];
                            var applicationForManifest = new Dictionary<String, Object>();
                            if (manifestInfoPList["Applications"] != null &&
                                manifestInfoPList["Applications"] is Dictionary<String, Object> apps)
                            {
                                foreach (var appKeyMatch in apps.Keys.ToList().FindAll(p => p.Contains(app.BundleID)))
                                {
                                    applicationForManifest[appKeyMatch] = apps[appKeyMatch];
                                }
                            }
                            manifestToMatch["Applications"] = applicationForManifest;
                            data["Manifest"] = manifestToMatch;
                        }
                    }
                    //可能无权限无法写入
                    try
                    {
                        var pListLocation = Path.Combine(infosavePath, "iTunesMetaData.plist");
                        PListReadWrite.writeBinary(itunesMetaData, pListLocation);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceWarning($"Create iTuneMetaData.plist Failed!Error:{e}");
                    }

                    var inPackagePath = Path.Combine(infosavePath, "Payload");
                    if (!inPackagePath.IsExistsFolder())
                    {
                        Directory.CreateDirectory(inPackagePath);
                    }

                    // The finished package sits beside the staging folder as <display
                    // name>.apptrans.
                    var packageResultPath = Path.Combine(savePath, app.DisplayName + ".apptrans");
                    var manifestList = new List<ManifestDataModel>();
                    if (!isNoBackup)
                    {
                        manifestList = appManifestList[app.BundleID];
                    }
                    // Removing before adding keeps one handler on the package service, even though
                    // this loop subscribes once per app.
                    appPackage.ProgressValueEvent -= AppPackage_ProgressValueEvent;
                    appPackage.ProgressValueEvent += AppPackage_ProgressValueEvent;
                    appPackage.CreateAppTransMapPackage(manifestList, infosavePath, packageResultPath, null);
                    // Success and size are counted only if the package file exists after
                    // CreateAppTransMapPackage returns.
                    if (packageResultPath.IsExistsFile())
                    {
                        //记录成功数量
                        ResultDataManager.Instance.AddSuccessCount(1);
                        fileSize = FileTool.GetFileSize(packageResultPath);// 获取文件的大小
                        totalSize += fileSize;
                    }

                    FolderTool.DeleteFolder(infosavePath);
                    // documentSize is the sum of the app's manifest file sizes, 0 when there was
                    // no backup.
                    var documentSize = manifestList.Sum(p => p.FileSize);

                    list.Add("Icon", Convert.ToBase64String(appQuery.GetAppIconBytes(devicePtr, app.BundleID)));
                    // In AppData-only runs the app's own size is recorded as 0 because no IPA was
                    // downloaded.
                    list.Add("appSize", dataType != AppDataType.AppData ? app.Size : 0L);
                    list.Add("appleID", app.AppStoreID ?? "");
                    list.Add("deviceType", false);
                    list.Add("documentSize", documentSize);
                    list.Add("fileSize", fileSize);
                    list.Add("fileName", app.DisplayName + ".apptrans");
                    list.Add("name", app.DisplayName);
                    list.Add("salableAdamId", app.SalableAdumID);
                    list.Add("version", app.DisplayShortVersion);
                    infoDic.Add(app.BundleID, list);
                    // Moves the progress base to the end of this app's share, as the next app's
                    // package progress is added on top of it.
                    _cacheProgress += _partialProgress;
                }
            }
            if (IsSkip)
            {
                return;
            }
            // In backup mode, Info.plist is written with Backup Type 204 and the folder is renamed
            // with a timestamp suffix, using GetAvailablePath to find a free name. If the rename
            // fails, the record keeps the old path.
            if (IsBackup)
            {
                infoDic.Add("Backup Type", 204);
                WriteInfoPlist(savePath, infoDic);
                //Rename backup directory
                var destination = FolderTool.GetAvailablePath(savePath + String.Format("-AppTrans-{0:yyyyMMddHHmmss}", DateTime.Now), false);
                try
                {
                    Directory.Move(savePath, destination);
                    savePath = destination;
                }
                catch (Exception e)
                {
                    Trace.TraceError("Rename Backup Name <" + savePath + "> to <" + destination + "> failed: " + e.Message);
                }

                //Add extraction records
                var recordInfo = new BackupInfoModel()
                {
                    AppCount = appList.Count,
                    CreateDate = (long)(DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds,
                    BackupSourceType = DeviceTypeEnum.iOS,
                    DeviceModel = phoneInfo["ProductType"].ToString(),
                    DeviceName = phoneInfo["DeviceName"].ToString(),
                    LocalPath = savePath,
                    TotalSize = totalSize,
                    SerialNumber = phoneInfo["SerialNumber"].ToString(),
                    AppDataType = dataType,
                    Version = phoneInfo["ProductVersion"].ToString().ConverStringToVersion()
                };
                //UI的备份记录更新
                BackupRecordService.Instance.InsertBackupRecord(recordInfo);
            }
            // Reached in both modes when no skip happened; the to-PC mode writes neither
            // Info.plist nor a backup record.
            StepEvent?.Invoke(TransferStepEnums.FinishedStep);
            CompleteEvent?.Invoke(true);
        }
        #endregion

        #region 从安卓设备备份
        /// <summary>
        /// 从Android设备备份
        /// </summary>
        /// <param name="savePath">Save path.</param>
        /// <param name="devicePtr">Device ptr.</param>
        /// <param name="appList">App list.</param>
        /// <param name="dataType">Data type.</param>
        public void BackupFromAndroidDevice(string savePath, String devicePtr, List<String> appList, AppDataType dataType)
        {
            ResultDataManager.Instance.AddTotalCount(appList.Count);
            InitializationThread();
            IsSkip = false;
            _cancelToken = new CancellationTokenSource();
            IAndroidDeviceMonitor androidInfo = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            // A new list replaces appModels for this run, so the folders created below belong to
            // this run only.
            appModels = new List<HttpAppModel>();
            if (androidInfo != null)
            {
                Dictionary<String, Object> phoneInfo = androidInfo.GetDeviceInfo(devicePtr);
                String IP = androidInfo.GetPhoneIP(devicePtr);
                if (IsBackup)
                {
                    // Backup mode writes into a folder named by the phone's serial number and
                    // clears it first.
                    savePath = Path.Combine(savePath, phoneInfo["SerialNumber"].ToString());
                    if (Directory.Exists(savePath))
                    {
                        FolderTool.DeleteFolder(savePath);
                    }
                }
                _baseHttp = new HttpApp(IP);
                //查询信息
                _baseHttp.Query<List<HttpAppModel>>().ForEach(p =>
                {
                    if (appList.Contains(p.pname))
                    {
                        string folderName = GetAppFolderName(p.appname.GetCurrentCharsName(true));
                        string name = Path.Combine(savePath, folderName);
                        int i = 1;
                        while (Directory.Exists(name))//有可能获取到一样的名字
                        {
                            name = Path.Combine(savePath, $"{folderName}({i++})");
                        }
                        Directory.CreateDirectory(name);
                        // The APK is exported into the app folder's Payload subfolder, which
                        // MakePackage later uses to match a folder to its app.
                        p.SavePath = Path.Combine(name, "Payload");
                        appModels.Add(p);
                    }
                });

                if (dataType != AppDataType.AppData)
                {
                    // ExportApp is true as soon as one APK transfers. A total failure ends the
                    // backup there, with no package made.
                    if (!ExportApp(appModels, savePath))
                    {
                        if (IsSkip)
                        {
                            return;
                        }
                        Trace.TraceWarning("Export Apk Count: 0!");
                        CompleteEvent?.Invoke(false);
                        return;
                    }
                    else
                    {
                        // After a partial export, folders whose Payload holds no file are deleted
                        // so MakePackage does not package them.
                        CheckApkExist(appModels);
                    }
                }
                if (IsSkip)
                {
                    return;
                }
                //处理成apptrans格式
                MakePackage(savePath);
                // Renames the backup folder with a timestamp and records it, unless a skip
                // happened; the size is measured on the packaged folder.
                if (IsBackup && !IsSkip)
                {
                    var destination = FolderTool.GetAvailablePath(savePath + String.Format("-AppTrans-{0:yyyyMMddHHmmss}", DateTime.Now), false);
                    try
                    {
                        Directory.Move(savePath, destination);
                        savePath = destination;
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("Rename Backup Name <" + savePath + "> to <" + destination + "> failed: " + e.Message);
                    }
                    //Add extraction records
                    var recordInfo = new BackupInfoModel()
                    {
                        AppCount = appList.Count,
                        CreateDate = (long)(DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds,
                        BackupSourceType = DeviceTypeEnum.Android,
                        DeviceModel = phoneInfo["ProductType"].ToString(),
                        DeviceName = phoneInfo["DeviceName"].ToString(),
                        LocalPath = savePath,
                        TotalSize = FolderTool.GetFolderSize(savePath),
                        SerialNumber = phoneInfo["SerialNumber"].ToString(),
                        AppDataType = dataType,
                        Version = phoneInfo["ProductVersion"].ToString().ConverStringToVersion()
                    };
                    //UI的备份记录更新
                    if (!IsSkip)
                    {
                        BackupRecordService.Instance.InsertBackupRecord(recordInfo);
                    }
                }
            }
            // The HTTP client is released. Success is then reported on every path that did not
            // return early for a skip or an export failure.
            _baseHttp = null;
            CompleteEvent?.Invoke(true);
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="appModels"></param>
        private void CheckApkExist(List<HttpAppModel> appModels)
        {
            // A missing or empty Payload folder means the app's export failed, so the whole app
            // folder (Payload's parent) is deleted. Errors are logged per app and the others are
            // still checked.
            appModels.ForEach((p) =>
            {
                try
                {
                    if (Directory.Exists(p.SavePath))
                    {
                        var bytes = System.IO.Directory.GetFiles(p.SavePath);
                        if (bytes == null || !bytes.Any())
                        {
                            Trace.TraceWarning("Apk " + p.appname + " Not Exit");
                            FolderTool.DeleteFolder(Path.GetDirectoryName(p.SavePath));
                        }
                    }
                    else
                    {
                        Trace.TraceWarning("Apk " + p.appname + " Not Exit");
                        FolderTool.DeleteFolder(Path.GetDirectoryName(p.SavePath));
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceWarning($"Check Apk Warn:{e}");
                }
            });
        }

        /// <summary>
        /// 生成应用包
        /// </summary>
        /// <param name="savePath">Save path.</param>
        private void MakePackage(string savePath)
        {
            Dictionary<String, Object> InfoDic;
            StepEvent?.Invoke(TransferStepEnums.BackupDevice);
            IAppTransPackage appPackage = ServiceLocator.Current.GetInstance<IAppTransPackage>();
            if (!savePath.IsExistsFolder())
            {
                Directory.CreateDirectory(savePath);
            }

            // Each folder in savePath is one app to package, and progress is split evenly between
            // them.
            var appSavePath = Directory.GetDirectories(savePath);
            if (appSavePath.Any())
            {
                InfoDic = new Dictionary<string, object>();
                _cacheProgress = 0;
                _partialProgress = 100d / appSavePath.Length;
                appSavePath.ToList().ForEach((p) =>
                {
                    // The app is found by comparing its SavePath with "<folder>\Payload"; folders
                    // with no matching app are skipped without a package.
                    var appModel = appModels.Find(q => { return q.SavePath.Equals(p + "\\Payload"); });
                    if (appModel != null)
                    {
                        long fileSize = 0;
                        Dictionary<String, Object> list = new Dictionary<String, Object>();
                        try
                        {
                            Dictionary<String, Object> dic = new Dictionary<string, object>();
                            dic.Add("Date", DateTime.Now);
                            dic.Add("ApkName", appModel.appname);
                            dic.Add("BundleID", appModel.pname);
                            dic.Add("Version", appModel.versionName);
                            // ApkMetaData.plist with date, name, package id and version is written
                            // into the app folder, next to Payload, so it goes into the package.
                            var pListLocation = Path.Combine(Path.GetDirectoryName(appModel.SavePath), "ApkMetaData.plist");
                            if (!appModel.SavePath.IsExistsFolder()) Directory.CreateDirectory(appModel.SavePath);
                            PListReadWrite.WritePlist(dic, pListLocation);
                        }
                        catch (Exception e)
                        {
                            Trace.TraceError("Make android pack failed:" + e.Message);
                        }

                        var packageResultPath = p + ".apptrans";

                        appPackage.ProgressValueEvent -= AppPackage_ProgressValueEvent;
                        appPackage.ProgressValueEvent += AppPackage_ProgressValueEvent;
                        // Android packages carry no manifest data, so an empty list is passed.
                        appPackage.CreateAppTransPackage(new List<ManifestDataModel>(), p, packageResultPath, null);

                        // A missing package only ends this app's lambda: it gets no Info entry and
                        // does not advance progress.
                        if (!File.Exists(packageResultPath))
                        {
                            return;
                        }

                        //记录成功数量
                        ResultDataManager.Instance.AddSuccessCount(1);
                        // The app folder is deleted once its package exists, so only .apptrans
                        // files and Info.plist remain.
                        FolderTool.DeleteFolder(p);
                        fileSize = FileTool.GetFileSize(packageResultPath);// 获取文件的大小
                        _cacheProgress += _partialProgress;

                        // The icon is fetched from the phone through _baseHttp; when none comes
                        // back an empty string is stored.
                        var appImageBytes = _baseHttp.GetThumbnailData(appModel);// 获取文件的数据流
                        if (appImageBytes != null)
                        {
                            list.Add("Icon", Convert.ToBase64String(appImageBytes));
                        }
                        else
                        {
                            list.Add("Icon", "");
                        }
                        list.Add("appSize", appModel.size);
                        list.Add("deviceType", false);
                        list.Add("documentSize", 0);
                        list.Add("fileSize", fileSize);
                        list.Add("fileName", appModel.appname + ".apptrans");
                        list.Add("name", appModel.appname);
                        list.Add("version", appModel.versionName);
                        InfoDic.Add(appModel.pname, list);
                    }
                });

                // Backup Type 204 is added in both modes, but Info.plist is written only in backup
                // mode.
                InfoDic.Add("Backup Type", 204);
                if (IsBackup)
                {
                    WriteInfoPlist(savePath, InfoDic);
                }
            }
            // 100 is reported at the end even if some packages were not made.
            ProgressValueEvent?.Invoke(100);
            StepEvent?.Invoke(TransferStepEnums.FinishedStep);
        }

        private string GetAppFolderName(string appName)
        {
            // A name made only of dots and spaces is turned usable by replacing its dots: ".."
            // becomes "__", while "a.b" stays as it is. Null becomes an empty name.
            string name = GetSafeFilename(appName ?? "");
            return name.Trim('.', ' ').Length == 0 ? name.Replace('.', '_') : name;
        }

        private void AppPackage_ProgressValueEvent(double d)
        {
            // Maps one package's 0-100 progress into its share of the total: with 4 packages,
            // _cacheProgress 50 and d = 50, the value is 50 + Math.Round(0.5 * 25, 2) = 62.5.
            ProgressValueEvent?.Invoke(_cacheProgress + Math.Round(d / 100 * _partialProgress, 2));
        }

        /// <summary>
        /// Same as DownloadApp, but finished downloads go to CompleteActionForBackup and the IPAs
        /// are saved into the backup folder itself.
        /// </summary>
        private void DownloadAppForBackup(List<String> appList, String phonePtr, String savePath, String otherAppleID)
        {
            StepEvent?.Invoke(TransferStepEnums.Downloading);
            Trace.TraceInformation($"Start Download IOS Ipa {appList.Count} Count(s),");
            if (appList.Count == 0)
            {
                return;
            }
            _appDownloads.Clear();
            _appDownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            IQueryApp appQuery = ServiceLocator.Current.GetInstance<IQueryApp>();
            _appStore = ServiceLocator.Current.GetInstance<IAppStore>();
            appQuery.GetDeviceAppList(phonePtr, false).ForEach(p =>
            {
                if (appList.Contains(p.BundleID))
                {
                    AppDownloadModel app = new AppDownloadModel();
                    // An app without its own AppStoreID is downloaded with the Apple ID passed in
                    // by the caller.
                    app.AppStoreID = string.IsNullOrEmpty(p.AppStoreID) ? otherAppleID : p.AppStoreID;//It has an application market id. 
                    app.TaskId = Guid.NewGuid().ToString();
                    app.CancelToken = this._cancelToken;
                    app.PackageName = p.DisplayName + ".ipa";
                    app.bundleID = p.BundleID;
                    app.SalableAdamID = p.SalableAdumID.ToString();
                    // Existing folders get a numbered suffix, such as Photos, Photos(1),
                    // Photos(2).
                    string checkSaveRoot = Path.Combine(savePath, p.DisplayName);
                    int i = 1;
                    while (Directory.Exists(checkSaveRoot))//有可能获取到一样的名字
                    {
                        checkSaveRoot = Path.Combine(savePath, $"{p.DisplayName}({i++})");
                    }
                    app.SaveFolder = Path.Combine(checkSaveRoot, "Payload");
                    app.SavePath = app.SaveFolder + app.PackageName;
                    app.Complete = new Action<AppDownloadModel>(this.CompleteActionForBackup);
                    _appDownloads.Add(app);
                }
            });
            _appDownload.ProgressValueEvent += ProgressValueEvent;
            _appDownload.DownloadApp(_appDownloads);
        }

        /// <summary>
        /// 完成下载并且处理回调
        /// </summary>
        /// <param name="app">Package</param>
        private void CompleteActionForBackup(AppDownloadModel app)
        {
            // Failed downloads are recorded with the result mapped from the download error. Error
            // types not listed, and NoneError, are recorded as UnknownError, and successful
            // downloads are not recorded here.
            if (!app.Result)
            {
                EnumTransferResult enumTransferResult = EnumTransferResult.UnknownError;

                switch (app.ResultType)
                {
                    case AppDownloadErrorEnum.NetworkError:
                        enumTransferResult = EnumTransferResult.NetworkError;
                        break;
                    case AppDownloadErrorEnum.ApplicationMarketSlow:
                        enumTransferResult = EnumTransferResult.AppMarkedTimeOut;
                        break;
                    case AppDownloadErrorEnum.AccountUnavailable:
                        enumTransferResult = EnumTransferResult.AccountUnavailable;
                        break;
                    case AppDownloadErrorEnum.AccountLocation:
                        enumTransferResult = EnumTransferResult.AccountLocationError;
                        break;
                    case AppDownloadErrorEnum.AndroidAppDownloadTail:
                        enumTransferResult = EnumTransferResult.AppDownloadError;
                        break;
                    case AppDownloadErrorEnum.NoneError:
                        break;
                }

                ResultDataManager.Instance.Record(TransmissionType.AppleTransferToPhone, enumTransferResult, app.PackageName);
            }
        }
        #endregion

        public void InstallAppToAndroid(String devPtr, List<String> packsPath)
        {
            // The event delegates are attached only for the duration of the install call. With
            // more than one package, the timestamp that was used as tempFile is also passed to
            // NotifyBatchInstall.
            String tempFile = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
            _appInstall.FileMessageEvent += FileMessageEvent;
            _appInstall.ErrorEvent += ErrorEvent;
            _appInstall.ProgressValueEvent += ProgressValueEvent;
            _appInstall.InstallAndroidApp(devPtr, packsPath, tempFile, packsPath.Count == 1);
            _appInstall.FileMessageEvent -= FileMessageEvent;
            _appInstall.ErrorEvent -= ErrorEvent;
            _appInstall.ProgressValueEvent -= ProgressValueEvent;
            if (packsPath.Count > 1)
            {
                _appInstall.NotifyBatchInstall(devPtr, tempFile);
            }
        }

        /// <summary>
        /// 安装应用包到iOS设备
        /// </summary>
        /// <param name="devPtr">设备ID</param>
        /// <param name="packsPath">应用包路径</param>
        public void InstallAppToiOS(String devPtr, List<string> packsPath)
        {
            IAppTransPackage appPackage = ServiceLocator.Current.GetInstance<IAppTransPackage>();
            appEntities.Clear();
            packsPath.ForEach(p =>
            {
                if (p.EndsWith(".apptrans"))
                {
                    string tempPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "ApptransTemp", p.TryGetFileName());

                    AppEntityModel appEntity = new AppEntityModel();
                    Dictionary<String, Object> output = new Dictionary<string, object>();
                    appEntity.AppManifestList = appPackage.ExtractPackage(p, tempPath, ref output);
                    if (output != null)
                    {
                        if (output.ContainsKey("softwareVersionBundleId"))
                        {
                            appEntity.Appkey = output["softwareVersionBundleId"].ToString();
                        }
                        if (output.ContainsKey("Manifest"))
                        {
                            appEntity.AppMPDic = output["Manifest"] as Dictionary<String, Object>;
                        }
                    }
                    if (tempPath.IsExistsFolder())
                    {
                        var bytes = Directory.GetFiles(Path.Combine(tempPath, "Payload"));
                        if (bytes != null && bytes.Any())
                        {
                            appEntity.PackagePath = bytes[0];
                        }
                    }
                    appEntities.Add(appEntity);
                }
                else if (p.EndsWith("ipa"))
                {
                    appEntities.Add(new AppEntityModel()
                    {
                        PackagePath = p
                    });
                }
            });
            bool status = false;
            bool hasAppData = false;
            // status is true when at least one entity has a package to install, and hasAppData
            // when at least one carries manifest entries.
            if (appEntities.Any(p => !string.IsNullOrEmpty(p.PackagePath)))
            {
                status = true;
            }
            if (appEntities.Any(p => p.AppManifestList.Count > 0))
            {
                hasAppData = true;
            }

            //安装
            if (status)
            {
                // When a data restore follows, install progress is halved: 80 is reported as 40.
                TransferProgressValueHandle installProgress = s => { ProgressValueEvent?.Invoke(hasAppData ? s / 2 : s); };
                _appInstall = ServiceLocator.Current.GetInstance<IAppInstall>();
                _appInstall.ErrorEvent += ErrorEvent;
                _appInstall.FileMessageEvent += FileMessageEvent;
                _appInstall.ProgressValueEvent += installProgress;
                _appInstall.InstalliOSApp(devPtr, appEntities.Select(p => p.PackagePath).ToList(), true);
                _appInstall.FileMessageEvent -= FileMessageEvent;
                _appInstall.ErrorEvent -= ErrorEvent;
                _appInstall.ProgressValueEvent -= installProgress;
            }
            // Tells subscribers what the packages held before any data restore starts.
            CheckAppType(status, hasAppData);
            if (hasAppData)
            {
                RestoreAppPackageData(status, devPtr);
            }
        }

        private void CheckAppType(bool HasApp, bool HasAppData)
        {
            // Both true gives 3, packages only give 1, data only gives 2, and neither raises no
            // event.
            if (HasApp & HasAppData)
            {
                CheckAppTypeEvent?.Invoke(3);
            }
            else if (HasApp)
            {
                CheckAppTypeEvent?.Invoke(1);
            }
            else if (HasAppData)
            {
                CheckAppTypeEvent?.Invoke(2);
            }
        }

        /// <summary>
        /// 还原到iPhone设备
        /// </summary>
        /// <param name="HasApp"></param>
        /// <param name="devPtr"></param>
        private void RestoreAppPackageData(bool HasApp, String devPtr)
        {
            var cachePath = ApplicationTool.GetApplicationCachePath();
            IAppleDeviceMonitor appleInfo = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            IPhone phone = appleInfo.GetPhone(devPtr);
            // The data restore is staged in the application cache root; PrepareRestore writes a
            // minimal backup there from appEntities.
            BackupOrRestoreDevice restoreDevice = new BackupOrRestoreDevice(phone, BackupExcuteType.AppData, cachePath);
            restoreDevice.PrepareRestore += s =>
            {
                var applicationValueDt = GetApplicationPList(appEntities);
                if (!s.IsExistsFolder())
                {
                    Directory.CreateDirectory(s);
                }

                CreateManifestPlist(s, applicationValueDt, phone);
                CreateStatusPlist(s);
                if (!Path.Combine(s, "Manifest.db").IsExistsFile())
                {
                    ResourceLoadManager.Instance.LoadResource(s, "Manifest.db");
                }
                var applicationDic = CreateManifestDic(appEntities);
                ManifestBuilder.Instance.CreateBackup(s, applicationDic, true);
                return true;
            };
            restoreDevice.Progress += d =>
            {
                // Restore progress is halved when apps were installed first, as the install
                // progress was.
                ProgressValueEvent?.Invoke(HasApp ? d / 2 : d);
            };
            restoreDevice.Completed += e =>
            {
                CompleteEvent?.Invoke(e.Result);
            };
            restoreDevice.Error += (e, Code) =>
            {
                TransferBackupOrRestoreHandle?.Invoke(Code, "");
                CompleteEvent?.Invoke(false);
            };
            restoreDevice.Restore(BackupTypeEnum.Backup);
        }

        /// <summary>
        /// 创建manifest文件
        /// </summary>
        /// <param name="savePath"></param>
        private void CreateManifestPlist(string savePath, IDictionary<string, object> applications, IPhone phone)
        {
            try
            {
                IDictionary<string, object> dic = new Dictionary<string, object>();
                // The application entries (such as Applications and BackupKeyBag) are copied
                // first. Dictionary.Add throws on a repeated key, such as a "Date" entry among
                // them; the catch then logs it and no Manifest.plist is written.
                if (applications.Any())
                {
                    foreach (var item in applications)
                    {
                        dic.Add(item.Key, item.Value);
                    }
                }
                dic.Add("Date", DateTime.Now);
                dic.Add("IsEncrypted", false);

                IDictionary<string, object> dic2 = new Dictionary<string, object>();
                // The Lockdown section copies build, name, product, version, serial number and
                // device id from the connected phone, plus its Wi-Fi connection setting.
                dic2.Add("BuildVersion", phone.IPhoneProperty["BuildVersion"]);
                dic2.Add("DeviceName", phone.IPhoneProperty["DeviceName"]);
                dic2.Add("ProductType", phone.IPhoneProperty["ProductType"]);
                dic2.Add("ProductVersion", phone.IPhoneProperty["ProductVersion"]);
                dic2.Add("SerialNumber", phone.IPhoneProperty["SerialNumber"]);
                dic2.Add("UniqueDeviceID", phone.IPhoneProperty["UniqueDeviceID"]);
                dic2.Add("com.apple.Accessibility", new Dictionary<string, object>());
                dic2.Add("com.apple.MobileDeviceCrashCopy", new Dictionary<string, object>());
                dic2.Add("com.apple.TerminalFlashr", new Dictionary<string, object>());
                dic2.Add("com.apple.mobile.data_sync", new Dictionary<string, object>());
                dic2.Add("com.apple.mobile.iTunes.accessories", new Dictionary<string, object>());
                dic2.Add("com.apple.mobile.wireless_lockdown", new Dictionary<string, object>() { { "EnableWifiConnections", phone.SupportWifi } });
                dic.Add("Lockdown", dic2);
                dic.Add("SystemDomainsVersion", "20.0");
                dic.Add("Version", "10.0");
                dic.Add("WasPasscodeSet", phone.IsPasswordProtection);
                var pListLocation = Path.Combine(savePath, "Manifest.plist");
                PListReadWrite.WritePlist(dic, pListLocation);
            }
            catch (Exception e)
            {
                Trace.TraceError("CreateManifestPlist failed:" + e.Message);
            }
        }

        /// <summary>
        /// 创建Status.plist
        /// </summary>
        /// <param name="savePath"></param>
        private void CreateStatusPlist(string savePath)
        {
            try
            {
                // Describes the staged backup as new, not full and with a finished snapshot, under
                // a new upper-case GUID.
                IDictionary<string, object> dic = new Dictionary<string, object>()
                {
                        {"BackupState","new"},
                        {"Date",DateTime.Now},
                        {"IsFullBackup",false},
                        {"SnapshotState","finished"}
                };
                dic.Add("UUID", Guid.NewGuid().ToString("D").ToUpper());
                dic.Add("Version", "2.4");
                var pListLocation = Path.Combine(savePath, "Status.plist");
                PListReadWrite.WritePlist(dic, pListLocation);
            }
            catch (Exception e)
            {
                Trace.TraceError("CreateStatusPlist failed:" + e.Message);
            }
        }

        /// <summary>
        /// 下载服务
        /// </summary>
        /// <param name="appList">执行下载</param>
        /// <param name="phonePtr">设备ID</param>
        /// <param name="savePath">保存路径</param>
        private void DownloadApp(List<String> appList, String phonePtr, String savePath, String otherAppleID)
        {
            // An empty list returns right after the Downloading step, before the download service
            // is called.
            StepEvent?.Invoke(TransferStepEnums.Downloading);
            Trace.TraceInformation($"Start Download IOS Ipa {appList.Count} Count(s),");
            if (appList.Count == 0)
            {
                return;
            }
            _appDownloads.Clear();
            _appDownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            IQueryApp appQuery = ServiceLocator.Current.GetInstance<IQueryApp>();
            _appStore = ServiceLocator.Current.GetInstance<IAppStore>();
            appQuery.GetDeviceAppList(phonePtr, false).ForEach(p =>
            {
                if (appList.Contains(p.BundleID))
                {
                    AppDownloadModel app = new AppDownloadModel();
                    // When the device app has no AppStoreID, the Apple ID passed in by the caller
                    // is used.
                    app.AppStoreID = string.IsNullOrEmpty(p.AppStoreID) ? otherAppleID : p.AppStoreID;//It has an application market id. 
                    app.TaskId = Guid.NewGuid().ToString();
                    app.CancelToken = this._cancelToken;
                    app.PackageName = p.DisplayName + ".ipa";
                    app.bundleID = p.BundleID;
                    app.SalableAdamID = p.SalableAdumID.ToString();
                    // Existing folders get a numbered suffix, such as Photos, Photos(1),
                    // Photos(2).
                    string checkSaveRoot = Path.Combine(savePath, p.DisplayName);
                    int i = 1;
                    while (Directory.Exists(checkSaveRoot))//有可能获取到一样的名字
                    {
                        checkSaveRoot = Path.Combine(savePath, $"{p.DisplayName}({i++})");
                    }
                    app.SaveFolder = Path.Combine(checkSaveRoot, "Payload");
                    app.SavePath = app.SaveFolder + app.PackageName;
                    app.Complete = new Action<AppDownloadModel>(this.CompleteAction);
                    _appDownloads.Add(app);
                }
            });
            _appDownload.ProgressValueEvent += ProgressValueEvent;
            _appDownload.DownloadApp(_appDownloads);
        }

        /// <summary>
        /// 下载完成处理
        /// </summary>
        /// <param name="app"></param>
        private void CompleteAction(AppDownloadModel app)
        {
            // Same mapping as CompleteActionForBackup: unknown types and NoneError are recorded as
            // UnknownError, and only failed downloads are recorded.
            if (!app.Result)
            {
                EnumTransferResult enumTransferResult = EnumTransferResult.UnknownError;

                switch (app.ResultType)
                {
                    case AppDownloadErrorEnum.NetworkError:
                        enumTransferResult = EnumTransferResult.NetworkError;
                        break;
                    case AppDownloadErrorEnum.ApplicationMarketSlow:
                        enumTransferResult = EnumTransferResult.AppMarkedTimeOut;
                        break;
                    case AppDownloadErrorEnum.AccountUnavailable:
                        enumTransferResult = EnumTransferResult.AccountUnavailable;
                        break;
                    case AppDownloadErrorEnum.AccountLocation:
                        enumTransferResult = EnumTransferResult.AccountLocationError;
                        break;
                    case AppDownloadErrorEnum.AndroidAppDownloadTail:
                        enumTransferResult = EnumTransferResult.AppDownloadError;
                        break;
                    case AppDownloadErrorEnum.NoneError:
                        break;
                }
                ResultDataManager.Instance.Record(TransmissionType.AppleTransferToPhone, enumTransferResult, app.PackageName);
            }
        }

        /// <summary>
        /// 写入备份信息Info.plist
        /// </summary>
        private void WriteInfoPlist(string savePath, Dictionary<String, Object> InfoDic)
        {
            //Recording data for this backup
            try
            {
                // Info.plist is written in binary form; a write failure is logged and the backup
                // carries on without it.
                var pListLocation = Path.Combine(savePath, "Info.plist");
                PListReadWrite.writeBinary(InfoDic, pListLocation);
            }
            catch (Exception e)
            {
                Trace.TraceWarning($"Create iTuneMetaData.plist Failed!Error:{e}");
            }
        }

        private String CreateSql(Dictionary<string, List<ManifestDataModel>> appdetialList, ref List<string> domains)
        {
            // Builds a filter such as "domain Not In('AppDomain-a', 'AppDomainGroup-g',
            // 'AppDomain-b')" from the file domains of all apps. Quotes in a domain are doubled
            // for SQL, and a null domain becomes ''.
            string reValue = "";
            StringBuilder builder = new StringBuilder();
            builder.Append("domain Not In(");
            for (int i = 0; i < appdetialList.Keys.Count; i++)
            {
                String appKey = appdetialList.Keys.ToArray()[i];
                if (i != 0)
                {
                    builder.Append(", ");
                }
                //Exclude appgroup domains from both sandboxes
                var appKeyList = appdetialList[appKey].GroupBy(p => p.FileDomain);

                for (int j = 0; j < appKeyList.Count(); j++)
                {
                    var groupKeys = appKeyList.ToArray()[j];

                    if (j != 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append("'" + (groupKeys.Key ?? "").Replace("'", "''") + "'");

                    // The same domains are returned through the ref list for callers that delete
                    // plists or edit the manifest by domain.
                    domains.Add(groupKeys.Key);
                }
            }

            reValue = builder.ToString();
            if (reValue.Last().Equals(','))
            {
                reValue = reValue.Substring(reValue.Length - 2);
            }
            reValue += ")";
            return reValue;
        }

        /// <summary>
        /// Export User Apps
        /// </summary>
        private bool ExportApp(List<HttpAppModel> appModels, string targetPath)
        {
            // Returns true once any single APK transfer reports success, so one success out of ten
            // exports still counts as a success.
            StepEvent?.Invoke(TransferStepEnums.ExportApp);
            var returnStatus = false;
            if (appModels.Any())
            {
                //Calculate the number of pushes
                _baseHttp.TransferProgressEvent += progres => ProgressValueEvent?.Invoke(progres);
                //Current transfer item
                _baseHttp.SingleTransferItemEvent += name => FileMessageEvent?.Invoke(name);
                //Single task callback
                BaseHttpCommunicate.SingleTransferSuccessHandler successHandler = (b, c, t) =>
                {
                    if (b)
                    {
                        returnStatus = true;
                    }
                };
                // The success handler is removed after Export, so later calls do not change this
                // call's result.
                _baseHttp.SingleTransferSuccessEvent += successHandler;
                _baseHttp.Export(targetPath, appModels);
                _baseHttp.SingleTransferSuccessEvent -= successHandler;
            }
            return returnStatus;
        }

        public void SetBackupOrToPC(bool isBackup)
        {
            // True makes the backup flows write into a per-device folder, rename it with a
            // timestamp, write Info.plist and add a backup record; false writes the packages
            // straight into the given folder.
            IsBackup = isBackup;
        }

        private void InitializationThread()
        {
            //对下载线程、安装线程、商店搜索线程等资源进行初始化
            ServiceLocator.Current.GetInstance<IAppDownload>().InitializationThread();
            ServiceLocator.Current.GetInstance<IAppInstall>().InitializationThread();
            ServiceLocator.Current.GetInstance<IAppStore>().InitializationThread();
        }

        public void StopTransfer(TransferStepEnums step, Func<bool> callBack = null)
        {
            // Only the service doing the named step is asked to skip, and ThreadHandle receives
            // whether the skip was accepted. Steps not listed do nothing, and a missing callback
            // counts as consent.
            ThreadHandle threadHandle = new ThreadHandle();
            Func<bool> skipCallback = callBack ?? (() => true);

            switch (step)
            {
                case TransferStepEnums.Downloading:
                case TransferStepEnums.ExportApp:
                    _appDownload?.SkipThread(threadHandle, skipCallback);
                    _baseHttp?.SkipThread(threadHandle, skipCallback);
                    break;
                case TransferStepEnums.Installing:
                    _appInstall?.SkipThread(threadHandle, skipCallback);
                    break;
                case TransferStepEnums.DecryptData:
                case TransferStepEnums.BackupNormal:
                case TransferStepEnums.BackupTargetDevice:
                    _iosFullBackup?.SkipThread(threadHandle, skipCallback);
                    break;
                case TransferStepEnums.BackupDevice:
                    _iosFullBackup?.SkipThread(threadHandle, skipCallback);
                    break;
                case TransferStepEnums.DownloadURL:
                    _appStore?.SkipThread(threadHandle, skipCallback);
                    break;
            }
            // Only an accepted skip sets IsSkip and cancels the download token, so later steps
            // stop at their IsSkip checks.
            if (threadHandle.IsSkip)
            {
                IsSkip = true;
                _cancelToken?.Cancel();
            }
        }
    }
}
