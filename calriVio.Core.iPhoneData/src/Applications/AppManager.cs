/*
 * Wraps one connected device's app services. It reads the installed-app list and per-app disk
 * usage from device plists, exports app archives to the PC as .ipa files, and installs .ipa
 * packages from the PC. It also uninstalls and reinstalls apps and copies apps with their data
 * from a second device. Most operations follow one sequence: set IsFinish to false to open the
 * install proxy and fill socket_fd, subscribe OnAppProxyProgressEvent, run a compress, install,
 * uninstall or archive-removal call, unsubscribe, then set IsFinish to true to close the proxy.
 * DeviceApplist, filled by ParseAppList or LoadDeviceApps, is the lookup table that backup,
 * reinstall, removal and install checks rely on, so it must be loaded before those calls. Results
 * leave through events and through shared fields such as SuccessResult, ConfirmResult and the size
 * counters, which each operation overwrites.
 */
using calriVio.Core.iPhoneConnector;
using System;
using System.Collections.Generic;
using System.Text;
using calriVio.Core.iPhoneData.Parsers.Application;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Management;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.Utilities.ZIP;
using calriVio.Utilities;
using calriVio.Utilities.Plist;
using calriVio.Utilities.CorrectString;
using calriVio.Core.iPhoneData.ConfigerPlists;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.Device;
using calriVio.Core.iPhoneDataParsers.Application;
using System.Threading;
using calriVio.Utilities.Converts;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.Core.iPhoneData.Applications
{
    /// <summary>
    /// One instance serves one device; the other device in a transfer is reached through its
    /// IPod.AppObject, and InstallAppBetweenIPod reads that instance's private _iPhone, _ipod and
    /// socket_fd directly, which C# allows because both objects are of this class.
    /// </summary>
    public class AppManager
    {
        #region Event and Handlers
        public delegate void AppProgressMessageHandle(int percentComplete, string status);
        public event AppProgressMessageHandle AppProgressMessageEvent;

        /// <summary>
        /// Raised with true after a successful reinstall, a backup whose .ipa file appeared on the
        /// PC, or a successful device-to-device transfer; the failure paths shown here do not raise
        /// it.
        /// </summary>
        public delegate void InstallSuccessEventHandle(bool param);
        public event InstallSuccessEventHandle InstallSuccesEvent;

        /// <summary>
        /// The handler's bool answer becomes ConfirmResult in InstallApplication; in
        /// InstallAppBetweenIPod the event is raised as a notice and its answer is not used.
        /// </summary>
        public delegate bool AppCofirmMessageHandle(string MessID, params object[]parms);
        public event AppCofirmMessageHandle AppCofirmMessageEvent;

        /// <summary>
        /// MessID is a resource key such as MSG_App_Not_Exist; parms fill its placeholders, for
        /// example the app name or bundle id.
        /// </summary>
        public delegate void AppMessageHandle(string MessID, params object[] parms);
        public event AppMessageHandle AppMessageEvent;

        /// <summary>
        /// Receives the byte count of a single copy callback, not a running total, so a total has
        /// to be kept by the receiver.
        /// </summary>
        public delegate void TransAppValueHanlder(long transValue);
        public event TransAppValueHanlder TransAppValueEvent;

        /// <summary>
        /// Carries proxy percentages from OnAppProxyProgressEvent and, during
        /// InstallAppBetweenIPod, fixed milestone values 10, 15, 25, 35, 60 and 80.
        /// </summary>
        public delegate void TransSingleValueHanlder(long transValue);
        public event TransSingleValueHanlder TransSingleValueEvent;

        /// <summary>
        /// Carries the fraction of the .ipa copied to the device, from 0 to 1, together with the
        /// item being installed.
        /// </summary>
        public delegate void TransSingleProgValueHanlder(float transValue, AppModel item);
        public event TransSingleProgValueHanlder TransSingleProgValueEvent;

        /// <summary>
        /// Carries the proxy's PercentComplete, 0 to 100 as a double, together with the item being
        /// installed.
        /// </summary>
        public delegate void InstallSingleProgValueHanlder(double transValue, AppModel item);
        public event InstallSingleProgValueHanlder InstallSingleProgValueEvent;

        /// <summary>
        /// The AppName parameter receives the bundle id in every call shown here, and the display
        /// name travels in parms; AppMode is an ApplicationMode value turned into text.
        /// </summary>
        public delegate void AppCompleteHandle(string MessID, string AppMode, string AppName, bool IsLastDate, params object[] parms);
        public event AppCompleteHandle AppCompleteEvent;

        /// <summary>
        /// Raised in InstallApplication after the package copy to the staging folder returns and
        /// before the install call.
        /// </summary>
        public delegate void CopyCompleteHandle();
        public event CopyCompleteHandle CopyCompleteEvent;

        /// <summary>
        /// Receives text such as "Copying notes.db(75%)" while data files are copied between
        /// devices.
        /// </summary>
        public delegate void CopyDocumentFileHandler(string copyMessage);
        public event CopyDocumentFileHandler CopyDocumentFileEvent;

        /// <summary>
        /// Raised once per major step, without arguments; reinstall raises it up to three times,
        /// backup up to three, a device-to-device install up to five, so receivers count calls to
        /// move a step indicator.
        /// </summary>
        public delegate void UpdateSingleAppStepHandle();
        public event UpdateSingleAppStepHandle UpdateSingleAppStepEvent;
        #endregion

        #region 辅助方法事件
        /// <summary>
        /// 发生的程序消息类型事件
        /// </summary>
        /// <param name="MessID">消息ID。在国际化资源中定义。（在这不需要处理国际化）</param>
        /// <param name="Parms">消息需要的参数，{宏的替换值}</param>
        private void OnAppMessageEvent(string MessID, params object[] Parms)
        {
            if (AppMessageEvent == null) return;

            AppMessageEvent(MessID, Parms);
        }

        #endregion

        /// <summary>
        /// 应用传输信号量
        /// </summary>
        public AutoResetEvent _EventSemaphore = new AutoResetEvent(false);

        #region Parms

        /// <summary>
        /// Document文件复制过程中的文件名
        /// </summary>
        private string copyFileName = "";

        /// <summary>
        /// 设备对象
        /// </summary>
        protected IPod _ipod;

        /// <summary>
        /// 手机对象
        /// </summary>
        protected IPhone _iPhone;

        /// <summary>
        /// 操作过程是否已经完成
        /// </summary>
        private bool _isFinish = true;

        /// <summary>
        /// 临时文件夹路径
        /// </summary>
        private string tempPath = "";

        /// <summary>
        /// 操作状态
        /// </summary>
        private string progressStatus = "";

        /// <summary>
        /// 设备应用集合
        /// </summary>
        private List<ApplicationEntry> _deviceApplist = new List<ApplicationEntry>();

        /// <summary>
        /// 来源应用集合
        /// </summary>
        private List<ApplicationEntry> _sourceAppList = new List<ApplicationEntry>();
        #endregion

        #region 属性
        /// <summary>
        /// 确认操作结果
        /// </summary>
        public bool ConfirmResult;

        /// <summary>
        /// 应用管理操作服务是否开启或停止
        /// </summary>
        public bool StartServiceStatus;

        /// <summary>
        /// 应用管理操作服务Service
        /// </summary>
        private long service;

        /// <summary>
        /// 应用管理操作服务socket值
        /// </summary>
        public long socket_fd;
        
        /// <summary>
        /// 传输界面中正在安装的应用名和图片（拖动应用到进度界面时）
        /// </summary>
        private AppModel AppInstalling;
        
        /// <summary>
        /// 是否操作完成 true:已经完成 false:没有完成
        /// </summary>
        public bool IsFinish
        {
            get { return _isFinish; }
            set
            {
                // Closing: the socket is zeroed first and the proxy is stopped only if it was
                // started, so setting true twice in a row makes no second stop call.
                if (value)
                {
                    socket_fd = 0;
                    if (StartServiceStatus)
                    {
                        _iPhone.AppStopInstallProxy(service);
                    }
                    StartServiceStatus = false;
                }
                else
                {
                    // Opening: one retry follows a failed start, so a single transient failure
                    // does not leave the operation without a socket.
                    bool isStartServiceSuccess = _iPhone.AppStartInstallProxy(out socket_fd, out service);
                    if (!isStartServiceSuccess)
                    {
                        //第二次重新获取
                        isStartServiceSuccess = _iPhone.AppStartInstallProxy(out socket_fd, out service);
                    }
                    if (isStartServiceSuccess == false)
                    {
                        socket_fd = 0;
                        StartServiceStatus = false;
                    }
                    else
                    {
                        // A start reported as successful still counts as failed unless the socket
                        // is positive, e.g. a socket of 0 leaves StartServiceStatus false.
                        StartServiceStatus = (socket_fd > 0) ? true : false;
                    }
                }
                // The flag is stored even when the proxy failed to start, so IsFinish being false
                // does not prove a proxy is open; StartServiceStatus and socket_fd tell that.
                _isFinish = value;
            }
        }

        /// <summary>
        /// 操作是否成功
        /// </summary>
        private bool SuccessResult;

        /// <summary>
        /// 是否重新获取应用Document存储大小集合
        /// </summary>
        private bool isGetSize;

        /// <summary>
        /// 应用Document存储大小集合
        /// </summary>
        private Dictionary<string, long> _appSizeDict;

        /// <summary>
        /// 设备拥有的应用集合
        /// </summary>
        public List<ApplicationEntry> DeviceApplist
        {
            get { return _deviceApplist; }
            set { _deviceApplist = value; }
        }

        /// <summary>
        /// 来源的应用集合，用户传输时使用
        /// </summary>
        public List<ApplicationEntry> SourceAppList
        {
            get { return _sourceAppList; }
            set { _sourceAppList = value; }
        }
        #endregion

        /// <summary>
        /// 应用传输总大小
        /// </summary>
        private long totalSize = 0;

        /// <summary>
        /// 应用已传输大小
        /// </summary>
        private long copiedSize = 0;//已传输大小

        /// <summary>
        /// 当前Display文件大小
        /// </summary>
        private long singleFileSurplusSize = 0;//当前Display文件大小传输的大小

        /// <summary>
        /// Initializes a new instance of the <see cref="AppManager"/> class.
        /// </summary>
        /// <param name="iPod">The i pod.</param>
        public AppManager(IPod iPod)
        {
            // A null device leaves _ipod, _iPhone and tempPath unset, so the manager can only
            // answer the methods that check _iPhone for null.
            if (iPod != null)
            {
                _ipod = iPod;
                _iPhone = _ipod.iPhoneObject;

                // The temp folder must exist before any package metadata or Container data is
                // extracted into it.
                CreateAppTempPath();
            }
        }

        #region System List Method
        /// <summary>
        /// 创建App临时文件夹
        /// </summary>
        private void CreateAppTempPath()
        {
            tempPath = _ipod.Session.TempFilesPath;
            // For a session temp path such as C:\Temp\S1 the result is C:\Temp\S1\App;
            // Directory.CreateDirectory also creates missing parents.
            tempPath = Path.Combine(tempPath, "App");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
        }

        /// <summary>
        /// 设备应用管理-解析设备应用列表
        /// </summary>
        public List<ApplicationEntry> ParseAppList(bool isSystemApp)
        {
            // Returns null when there is no phone object, when the device returns no data, or when
            // an exception escapes; otherwise the list from PraseAppXml, which is empty if the
            // plist could not be read. With isSystemApp false the result also replaces the
            // contents of DeviceApplist; with true, DeviceApplist is left alone.
            List<ApplicationEntry> _tpmAppInfoList = null;
            if (_iPhone != null)
            {
                try
                {
                    if (!isSystemApp)
                    {
                        // Clearing before the fetch means a failed fetch leaves DeviceApplist
                        // empty rather than holding entries from an earlier load.
                        if (DeviceApplist == null)
                        {
                            DeviceApplist = new List<ApplicationEntry>();
                        }
                        DeviceApplist.Clear();
                    }

                    // The flag selects which app set the device reports; the bytes are a plist in
                    // the device's format and are converted to XML inside PraseAppXml.
                    byte[] _zippedXml = _iPhone.GetApplicationContent(isSystemApp);
                    if (_zippedXml != null)
                    {
                        _tpmAppInfoList = PraseAppXml(_zippedXml);
                        if (!isSystemApp)
                        {
                            // AddRange keeps the same list instance, so code already holding
                            // DeviceApplist sees the new entries.
                            DeviceApplist.AddRange(_tpmAppInfoList);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
            }
            return _tpmAppInfoList;
        }

        /// <summary>
        /// 重置应用Document存储大小集合属性
        /// </summary>
        /// <param name="isReset">if set to <c>true</c> [is reset].</param>
        public void ResetDocumentSize(bool isReset)
        {
            // Marks the size cache stale so that the next GetDocumentSize call asks the device
            // again; nothing is fetched here.
            isGetSize = true;
        }
                
        /// <summary>
        /// 根据应用BundleId获取存储大小
        /// </summary>
        /// <param name="key">应用BundleId</param>
        /// <returns>存储大小</returns>
        public long GetDocumentSize(string key)
        {
            // -1 means the key is unknown or no cache exists; 0 can be a real size, so callers
            // must test for -1, not 0.
            long docSize = -1;

            // isGetSize starts false and _appSizeDict starts null, so until ResetDocumentSize has
            // been called every lookup returns -1.
            if (isGetSize)
            {
                //重新获取应用document大小集合
                isGetSize = false;
                // The flag is cleared before the fetch, so if the fetch throws, the old cache
                // stays in use until the next reset.
                _appSizeDict = GetDocumentSizeDict();
            }

            if (_appSizeDict != null && _appSizeDict.ContainsKey(key))
            {
                docSize = _appSizeDict[key];
            }

            return docSize;
        }

        /// <summary>
        /// 根据当前设备获取应用的Document大小集合
        /// </summary>
        /// <returns>应用的Document大小集合</returns>
        private Dictionary<string, long> GetDocumentSizeDict()
        {
            // Builds a bundle id to DynamicDiskUsage map. A failed conversion or parse is logged
            // and yields an empty dictionary, not null.
            Dictionary<string, long> appSize = new Dictionary<string, long>();
            // This call sits outside the try, so an exception from the device read reaches the
            // caller of GetDocumentSize.
            byte[] bytes = _iPhone.GetApplicationDocumentSize();

            Dictionary<string, object> appSizeDict = null;
            try
            {
                byte[] xmlData = _iPhone.FormatPlistToXMLData(bytes);
                if (xmlData != null && xmlData.Length > 0)
                {
                    appSizeDict = (Dictionary<string, object>)PListReadWrite.readPlist(xmlData);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }

            if (appSizeDict != null && appSizeDict.Count > 0)
            {
                foreach (KeyValuePair<string, object> item in appSizeDict)
                {
                    Dictionary<string, object> appInfo = item.Value as Dictionary<string, object>;
                    // Entries without DynamicDiskUsage are skipped, so GetDocumentSize later
                    // reports -1 for them; a key present with a null value is stored as 0.
                    if (appInfo != null && appInfo.Count > 0
                        && appInfo.ContainsKey("DynamicDiskUsage"))
                    {
                        // The cast expects the plist integer to be boxed as long; any other boxed
                        // type throws InvalidCastException, which is outside the try.
                        long docSize = appInfo["DynamicDiskUsage"] != null ? (long)appInfo["DynamicDiskUsage"] : 0;
                        appSize.Add(item.Key, docSize);
                    }
                }
            }
            return appSize;
        }

        /// <summary>
        /// 转换应用XML文件为明文
        /// </summary>
        /// <param name="Bytes">应用XML文件</param>
        /// <returns>明文集合</returns>
        public Dictionary<string, object> ReadMateDate(byte[] Bytes)
        {
            // Converts any device plist to XML and parses it; every failure, including a root that
            // is not a dictionary and so fails the cast, returns null instead of throwing.
            try
            {
                byte[] xmlData = _iPhone.FormatPlistToXMLData(Bytes);
                if (xmlData != null && xmlData.Length > 0)
                {
                    return (Dictionary<string, object>)PListReadWrite.readPlist(xmlData);
                }

                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// 设备应用管理-解析设备应用列表
        /// </summary>
        /// <param name="XmlBytes"></param>
        /// <returns></returns>
        private List<ApplicationEntry> PraseAppXml(byte[] XmlBytes)
        {
            // Returns a list in every case, empty when conversion or parsing fails; each top-level
            // key of the plist becomes one entry's AppKey.
            List<ApplicationEntry> pioneerAppList = new List<ApplicationEntry>();

            Dictionary<string, object> appDict = null;
            try
            {
                byte[] xmlData = _iPhone.FormatPlistToXMLData(XmlBytes);
                if (xmlData != null && xmlData.Length > 0)
                {
                    #region 应用名称存在空格处理
                    // Every byte of value 8 in the whole XML is rewritten to 32, the ASCII space,
                    // before parsing, so app names holding that control byte come out with a space
                    // in their place.
                    for (int i = 0; i < xmlData.Length; i++)
                    {
                        if (xmlData[i] == 8)
                        {
                            xmlData[i] = 32;
                        }
                    }
                    #endregion

                    appDict = (Dictionary<string, object>)PListReadWrite.readPlist(xmlData);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }

            if (appDict != null && appDict.Count > 0)
            {
                // The device's system version is parsed once here and used below to decide how
                // AppShareOpen is set.
                System.Version currVersion = ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version);

                foreach (KeyValuePair<string, object> item in appDict)
                {
                    ApplicationEntry appInfo = new ApplicationEntry();
                    // The entry is added even when its value is not a dictionary, in which case it
                    // carries only its key.
                    appInfo.AppKey = item.Key;

                    Dictionary<string, object> itemDict = item.Value as Dictionary<string, object>;
                    if (itemDict != null && itemDict.Count > 0)
                    {
                        //AppName
                        if (itemDict.ContainsKey("CFBundleDisplayName"))
                        {
                            // The display name is preferred; CFBundleName is used only when
                            // CFBundleDisplayName is absent, and with neither key AppName is not
                            // assigned here.
                            appInfo.AppName = itemDict["CFBundleDisplayName"] != null ? itemDict["CFBundleDisplayName"].ToString() : "";
                        }
                        else if (itemDict.ContainsKey("CFBundleName"))
                        {
                            appInfo.AppName = itemDict["CFBundleName"] != null ? itemDict["CFBundleName"].ToString() : "";
                        }

                        //Version
                        if (itemDict.ContainsKey("CFBundleVersion"))
                        {
                            appInfo.Version = itemDict["CFBundleVersion"] != null ? itemDict["CFBundleVersion"].ToString() : "";
                        }
                        //MinimumOSVersion
                        if (itemDict.ContainsKey("MinimumOSVersion"))
                        {
                            appInfo.MinimumOSVersion = itemDict["MinimumOSVersion"] != null ? itemDict["MinimumOSVersion"].ToString() : "";
                        }
                        //版本
                        if (itemDict.ContainsKey("CFBundleShortVersionString"))
                        {
                            appInfo.ShortVersion = itemDict["CFBundleShortVersionString"] != null ? itemDict["CFBundleShortVersionString"].ToString() : "";
                        }
                        //SignerIdentity
                        if (itemDict.ContainsKey("SignerIdentity"))
                        {
                            appInfo.APPSignerIdentity = itemDict["SignerIdentity"] != null ? itemDict["SignerIdentity"].ToString() : "";
                        }
                        //AppSize
                        if (itemDict.ContainsKey("StaticDiskUsage"))
                        {
                            // StaticDiskUsage is the app bundle size and DynamicDiskUsage below is
                            // the data size; both casts expect the plist integer boxed as long.
                            appInfo.AppSize = itemDict["StaticDiskUsage"] != null ? (long)itemDict["StaticDiskUsage"] : 0;
                        }
                        //DocumentSize
                        if (itemDict.ContainsKey("DynamicDiskUsage"))
                        {
                            appInfo.DocumentSize = itemDict["DynamicDiskUsage"] != null ? (long)itemDict["DynamicDiskUsage"] : 0;
                        }
                        //UIDeviceFamily
                        if (itemDict.ContainsKey("UIDeviceFamily"))
                        {
                            // OfType<long> keeps only integer items, e.g. a list holding 1 and 2
                            // gives {1, 2}; a null value gives a two-element array of zeros.
                            appInfo.SupportDeivce = itemDict["UIDeviceFamily"] != null ? ((List<object>)itemDict["UIDeviceFamily"]).OfType<long>().ToArray() : new long[2];
                        }
                        if (itemDict.ContainsKey("iTunesMetadata"))
                        {
                            // The metadata value is itself a binary plist and is parsed a second
                            // time; any failure is logged and the entry keeps the fields read so
                            // far.
                            appInfo.iTunesMetadata = itemDict["iTunesMetadata"] != null ? (byte[])itemDict["iTunesMetadata"] : null;
                            try
                            {
                                Dictionary<string, object> metaDataDict = (Dictionary<string, object>)PListReadWrite.readPlist(appInfo.iTunesMetadata);
                                if (metaDataDict != null)
                                {
                                    //Version
                                    if (string.IsNullOrEmpty(appInfo.Version) && metaDataDict.ContainsKey("bundleVersion"))
                                    {
                                        appInfo.Version = metaDataDict["bundleVersion"].ToString();
                                    }

                                    //GenreID
                                    if (metaDataDict.ContainsKey("genreId"))
                                    {
                                        appInfo.AppGenreID = metaDataDict["genreId"].ToString();
                                    }
                                    //TrackId
                                    if (metaDataDict.ContainsKey("itemId"))
                                    {
                                        appInfo.TrackId = metaDataDict["itemId"].ToString();
                                    }
                                    //AppStroreFront 
                                    if (metaDataDict.ContainsKey("s"))
                                    {
                                        appInfo.AppStroreFront = metaDataDict["s"].ToString();
                                    }

                                    //AppStoreID
                                    if (metaDataDict.ContainsKey("com.apple.iTunesStore.downloadInfo"))
                                    {
                                        Dictionary<string, object> appDownLoadDict = (Dictionary<string, object>)(metaDataDict["com.apple.iTunesStore.downloadInfo"]);
                                        if (appDownLoadDict.ContainsKey("accountInfo"))
                                        {
                                            Dictionary<string, object> accountInfoDict = (Dictionary<string, object>)(appDownLoadDict["accountInfo"]);
                                            if (accountInfoDict.ContainsKey("AppleID"))
                                            {
                                                appInfo.AppStoreID = accountInfoDict["AppleID"].ToString().Replace(" ", "");
                                                appInfo.AppStoreID = appInfo.AppStoreID.Replace("+", "");
                                            }
                                        }
                                    }
                                    else if (metaDataDict.ContainsKey("AppleID"))
                                    {
                                        appInfo.AppStoreID = metaDataDict["AppleID"].ToString().Replace(" ", "");
                                        appInfo.AppStoreID = appInfo.AppStoreID.Replace("+", "");
                                    }
                                    else if (metaDataDict.ContainsKey("apple-id"))
                                    {
                                        appInfo.AppStoreID = metaDataDict["apple-id"].ToString().Replace(" ", "");
                                        appInfo.AppStoreID = appInfo.AppStoreID.Replace("+", "");
                                    }
                                }

                            }

                            catch (Exception ex)
                            {
                                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                            }
                        }
                        if (itemDict.ContainsKey("Entitlements"))
                        {
                            // The group list is stored only when the entitlement value is a
                            // List<object>; any other shape is traced and AppGroupKey is not set.
                            Dictionary<string, object> dict = itemDict["Entitlements"] as Dictionary<string, object>;
                            if (dict.ContainsKey("com.apple.security.application-groups"))
                            {
                                if (dict["com.apple.security.application-groups"] is List<object>)
                                {
                                    appInfo.AppGroupKey = dict["com.apple.security.application-groups"] != null ? dict["com.apple.security.application-groups"] as List<object> : null;
                                }
                                else
                                {
                                    Trace.TraceInformation("Read AppGroupKey failed");
                                }
                            }
                        }

                        //CFBundleDocumentTypes
                        if (itemDict.ContainsKey("CFBundleDocumentTypes"))
                        {
                            // The document types are stored only when the value is a list; other
                            // shapes leave the property untouched.
                            List<object> docTypeList = itemDict["CFBundleDocumentTypes"] as List<object>;
                            if (docTypeList != null)
                            {
                                appInfo.CFBundleDocumentTypes = docTypeList;
                            }
                        }

                        //高于8.4的版本读取应用共享开关，较低版本默认开启
                        if (currVersion > new System.Version("8.4"))
                        {
                            if (itemDict.ContainsKey("UIFileSharingEnabled"))
                            {
                                // Convert.ToBoolean accepts a boxed bool as well as the strings
                                // "True" and "False".
                                appInfo.AppShareOpen = itemDict["UIFileSharingEnabled"] != null ? Convert.ToBoolean(itemDict["UIFileSharingEnabled"]) : false;
                            }
                        }
                        else
                        {
                            appInfo.AppShareOpen = true;
                        }
                    }
                    // Entries are added whatever fields were found, so consumers must expect empty
                    // names and versions.
                    pioneerAppList.Add(appInfo);
                }
            }

            return pioneerAppList;
        }

        /// <summary>
        /// 加载设备应用
        /// </summary>
        /// <param name="isLoadName">是否加载应用名称</param>
        /// <returns>桌面应用List</returns>
        public List<ApplicationEntry> LoadDeviceApps(bool isLoadName)
        {
            // Merges two device sources: ParseAppList gives full metadata, and AgentReadAppsInfo
            // gives the current install set with sizes. Only apps present in both end up in
            // DeviceApplist, whose final names come from AppTools. Returns null when either read
            // fails, otherwise the DeviceApplist instance itself.
            if (_iPhone == null)
            {
                return null;
            }

            List<ApplicationEntry> pioneerAppList = new List<ApplicationEntry>();
            // ParseAppList(false) also refills DeviceApplist, so if the agent read below fails,
            // DeviceApplist keeps these parsed entries while this method returns null.
            pioneerAppList = ParseAppList(false);
            if (pioneerAppList == null)
            {
                Trace.TraceError("Read Device Apps XML Is Error.");
                return null;
            }

            Dictionary<string, object> appInfoDict = null;
            try
            {
                // The agent dictionary is keyed by bundle id, the same key ParseAppList stores in
                // AppKey.
                appInfoDict = _iPhone.AgentReadAppsInfo();
            }
            catch (Exception ex)
            {
                appInfoDict = null;
                Trace.TraceError("Read Device Application Exception. Exception:" + ex.Message);
            }
            if (appInfoDict == null)
            {
                Trace.TraceError("Read Device Apps Dictionary Is Error.");
                return null;
            }

            // Cleared again so that only merged entries remain, in the agent's order.
            DeviceApplist.Clear();
            foreach (KeyValuePair<string, object> item in appInfoDict)
            {
                // Find returns the entry object itself, so the updates below change the parsed
                // entry in place; the search is linear per agent entry.
                ApplicationEntry appEntry = pioneerAppList.Find(
                    delegate(ApplicationEntry a)
                    {
                        return a.AppKey == item.Key;
                    });

                // Apps the agent reports but the parsed list lacks are dropped here.
                if (appEntry != null)
                {
                    if (item.Value is Dictionary<string, object>)
                    {
                        Dictionary<string, object> appDict = item.Value as Dictionary<string, object>;
                        //AppSize
                        if (appDict.ContainsKey("StaticDiskUsage"))
                        {
                            appEntry.AppSize = appDict["StaticDiskUsage"] != null ? (long)appDict["StaticDiskUsage"] : 0;
                        }
                        //DocSize
                        if (appDict.ContainsKey("DynamicDiskUsage"))
                        {
                            appEntry.DocumentSize = appDict["DynamicDiskUsage"] != null ? (long)appDict["DynamicDiskUsage"] : 0;
                        }
                        //AppName
                        if (appDict.ContainsKey("CFBundleDisplayName"))
                        {
                            // The agent's display name replaces the parsed one, and the AppTools
                            // pass below overrides both.
                            appEntry.AppName = appDict["CFBundleDisplayName"] != null ? appDict["CFBundleDisplayName"].ToString() : "";
                        }
                        //ShortVersion
                        if (appDict.ContainsKey("CFBundleShortVersionString"))
                        {
                            appEntry.ShortVersion = appDict["CFBundleShortVersionString"] != null ? appDict["CFBundleShortVersionString"].ToString() : "";
                        }
                        //Version
                        if (appDict.ContainsKey("CFBundleVersion"))
                        {
                            appEntry.Version = appDict["CFBundleVersion"] != null ? appDict["CFBundleVersion"].ToString() : "";
                        }
                        //最小需求系统版本
                        if (appDict.ContainsKey("MinimumOSVersion"))
                        {
                            appEntry.MinimumOSVersion = appDict["MinimumOSVersion"] != null ? appDict["MinimumOSVersion"].ToString() : "";
                        }
                        //支持设备
                        if (appDict.ContainsKey("UIDeviceFamily"))
                        {
                            // The family list is stored in UIDeviceFamily as List<object>, a
                            // different property from the long[] SupportDeivce filled by
                            // PraseAppXml.
                            object uideviceList = appDict["UIDeviceFamily"];
                            if (uideviceList != null && uideviceList is List<object>)
                            {
                                appEntry.UIDeviceFamily = uideviceList as List<object>;
                            }
                        }
                    }
                    DeviceApplist.Add(appEntry);
                }
            }

            //Build Application Dictionary
            if (DeviceApplist != null && DeviceApplist.Count > 0)
            {
                try
                {
                    // The tool object is created once and kept on the IPod, so later loads reuse
                    // it.
                    if (_ipod.AppTools == null)
                    {
                        _ipod.AppTools = new AppInfoTools(_ipod);
                    }
                    // Each name is replaced by the display name AppTools resolves for the bundle
                    // id, whatever the agent reported.
                    _ipod.AppTools.GetDeskTopAppNames(isLoadName);
                    //Set Application Name
                    foreach (ApplicationEntry appItem in DeviceApplist)
                    {
                        appItem.AppName = _ipod.AppTools.GetAppDisplayName(appItem.AppKey);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here keeps the agent's names; the merged list is still returned.
                    Trace.TraceError("Read Device App DisplayName Error. Exception:" + ex.Message);
                }
            }

            return DeviceApplist;
        }

        /// <summary>
        /// 根据类型获取安装App列表,SystemApp和StoreApp
        /// </summary>
        /// <param name="isLoadName">if set to <c>true</c> [is load name].</param>
        /// <returns>应用集合</returns>
        public List<ApplicationEntry> QueryInstallApps(bool isLoadName)
        {
            // Builds fresh entries from the agent dictionary alone, without touching
            // DeviceApplist. Returns null when there is no phone object or the agent read fails.
            if (_iPhone == null)
            {
                return null;
            }
            List<ApplicationEntry> pioneerAppList = new List<ApplicationEntry>();

            Dictionary<string, object> appInfoDict = null;
            try
            {
                appInfoDict = _iPhone.AgentReadAppsInfo();
            }
            catch (Exception ex)
            {
                appInfoDict = null;
                Trace.TraceError("Read Device Application Exception. Exception:" + ex.Message);
            }
            if (appInfoDict == null)
            {
                Trace.TraceError("Read Device Apps Dictionary Is Error.");
                return null;
            }
            foreach (KeyValuePair<string, object> item in appInfoDict)
            {
                ApplicationEntry appEntry = new ApplicationEntry();
                // Values that are not dictionaries still produce an entry, with no fields set.
                if (item.Value is Dictionary<string, object>)
                {
                    Dictionary<string, object> appDict = item.Value as Dictionary<string, object>;
                    //AppSize
                    if (appDict.ContainsKey("StaticDiskUsage"))
                    {
                        appEntry.AppSize = appDict["StaticDiskUsage"] != null ? (long)appDict["StaticDiskUsage"] : 0;
                    }
                    //DocSize
                    if (appDict.ContainsKey("DynamicDiskUsage"))
                    {
                        appEntry.DocumentSize = appDict["DynamicDiskUsage"] != null ? (long)appDict["DynamicDiskUsage"] : 0;
                    }
                    //AppName
                    if (appDict.ContainsKey("CFBundleDisplayName"))
                    {
                        appEntry.AppName = appDict["CFBundleDisplayName"] != null ? appDict["CFBundleDisplayName"].ToString() : "";
                    }
                    //Version
                    if (appDict.ContainsKey("CFBundleVersion"))
                    {
                        appEntry.Version = appDict["CFBundleVersion"] != null ? appDict["CFBundleVersion"].ToString() : "";
                    }

                    //最小需求系统版本
                    if (appDict.ContainsKey("MinimumOSVersion"))
                    {
                        appEntry.MinimumOSVersion = appDict["MinimumOSVersion"] != null ? appDict["MinimumOSVersion"].ToString() : "";
                    }

                    //支持设备
                    if (appDict.ContainsKey("UIDeviceFamily"))
                    {
                        object uideviceList = appDict["UIDeviceFamily"];
                        if (uideviceList != null && uideviceList is List<object>)
                        {
                            appEntry.UIDeviceFamily = uideviceList as List<object>;
                        }
                    }
                }

                pioneerAppList.Add(appEntry);
            }
            return pioneerAppList;
        }

        #endregion

        #region App Operator Method

        ///<summary>
        ///应用管理-打开应用APP连接
        ///</summary>
        ///<param name="AppKey">The app key.</param>
        ///<returns></returns>
        public bool OpenAppConnection(string AppKey)
        {
            // Opens the connection to one app's container; CopyDocumentToDevice opens such a
            // connection before writing under "/" and closes it afterwards, so each open must be
            // paired with CloseAppConnection.
            if (_iPhone.AppConnection(AppKey))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 应用管理-关闭应用APP连接
        /// </summary>
        public void CloseAppConnection()
        {
            _iPhone.CloseAppConnection();
        }

        /// <summary>
        /// Deletes the folder.
        /// </summary>
        /// <param name="DeletePath">The delete path.</param>
        /// <returns></returns>
        public bool DeleteFolder(string DeletePath)
        {
            // True means no exception was thrown by the device call; the folder's removal is not
            // checked afterwards.
            bool _DeleteResult = false;
            try
            {
                _iPhone.DeleteAllSubDirAndFiles(DeletePath);
                _DeleteResult = true;
            }
            catch (Exception)
            {
                _DeleteResult = false;
            }
            return _DeleteResult;
        }

        /// <summary>
        /// Deletes the files.
        /// </summary>
        /// <param name="DeletePath">The delete path.</param>
        /// <returns></returns>
        public bool DeleteFiles(string DeletePath)
        {
            // Same contract as DeleteFolder but for a single item: an exception gives false.
            bool _DeleteResult = false;
            try
            {
                _iPhone.DeleteItem(DeletePath);
                _DeleteResult = true;
            }
            catch (Exception)
            {
                _DeleteResult = false;
            }
            return _DeleteResult;
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="DeletePathList">The delete path list.</param>
        /// <returns></returns>
        public bool DeleteFile(List<string> DeletePathList)
        {
            // A null or empty list returns true. The first exception stops the loop and returns
            // false, and deletions already done stay done.
            bool _DeleteResult = false;
            try
            {
                if (DeletePathList != null && DeletePathList.Count > 0)
                {
                    foreach (string deletePath in DeletePathList)
                    {
                        _iPhone.DeleteFile(deletePath);
                    }
                }
                _DeleteResult = true;
            }
            catch (Exception)
            {
                _DeleteResult = false;
            }
            return _DeleteResult;
        }
        /// <summary>
        /// 删除设备上已经压缩的应用文件
        /// </summary>
        /// <param name="appKey">应用appKey</param>
        /// <returns>删除成功与否</returns>
        public bool RemoveAppArchive(string appKey)
        {
            // Setting IsFinish to false opens the proxy and fills socket_fd, which the removal
            // call needs; setting it back to true closes the proxy. If the start failed, socket_fd
            // is 0 when passed.
            IsFinish = false;
            bool success = _iPhone.RemoveApplicationArchive(appKey, socket_fd);
            IsFinish = true;
            return success;
        }

        /// <summary>
        /// Reinstallapplications the specified app key.
        /// </summary>
        /// <param name="AppKey">The app key.</param>
        /// <returns></returns>
        public bool ReinstallAppplication(string AppKey)
        {
            // The transfer counters are zeroed so totals from an earlier operation cannot leak
            // into this one.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;

            // Stays false unless the app reappears after the reinstall.
            SuccessResult = false;
            ApplicationEntry CurrAppInfo = null;
            if (DeviceApplist != null)
            {
                // The app must be in DeviceApplist, so a list must have been loaded first; the
                // lookup takes the first match.
                IEnumerable<ApplicationEntry> appList = DeviceApplist.Where(p => p.AppKey == AppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    CurrAppInfo = appList.First();
                }
                else
                {
                    CurrAppInfo = null;
                }
            }
            else
            {
                CurrAppInfo = null;
            }
            if (CurrAppInfo != null)
            {
                // Archives are written under /ApplicationArchives and installs read from
                // /PublicStaging, so both folders are created if missing.
                if (!_ipod.FileSystem.DirectoryExists("/ApplicationArchives"))
                {
                    _ipod.FileSystem.CreateDirectory("/ApplicationArchives");
                }
                if (!_ipod.FileSystem.DirectoryExists("/PublicStaging"))
                {
                    _ipod.FileSystem.CreateDirectory("/PublicStaging");
                }
                // For bundle id my.app the archive is /ApplicationArchives/my.app.zip and the
                // staged copy is /PublicStaging/my.app.zip.
                string source = string.Format("/ApplicationArchives/{0}.zip", AppKey);
                string target = string.Format("/PublicStaging/{0}.zip", AppKey);
                if (UpdateSingleAppStepEvent != null)
                {
                    UpdateSingleAppStepEvent();
                }

                // A handler created from the same method on the same object compares equal, so the
                // later -= with a new delegate removes this one.
                _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                bool RestoreResult = false;

                //删除可能已存在的Archive,防止现象：已存在但压缩失败，使用已存在的文件，无法生成archive文件
                if (_ipod.FileSystem.FileExists(source))
                {
                    IsFinish = false;
                    // The removal result is overwritten by the compress result below.
                    RestoreResult = _iPhone.RemoveApplicationArchive(AppKey, socket_fd);
                    IsFinish = true;
                }
                //删除temp文件夹下已存在的文件[如果无此删除操作，此时拷贝会报异常“无法覆盖”] 如果操作中断，会导致temp下有的文件不为0kb
                if (_ipod.FileSystem.FileExists(target))
                {
                    IsFinish = false;
                    // The stale staged file is removed through the device call while the proxy is
                    // open.
                    _iPhone.DeleteFile(target);
                    IsFinish = true;
                }

                IsFinish = false;
                // ArchiveTypeEnum.ApplicationOnly is requested, so this reinstall packs the app without its
                // documents.
                if (!_iPhone.CompressApplication(ArchiveTypeEnum.ApplicationOnly, AppKey, socket_fd))
                {
                    RestoreResult = false;
                }
                else
                {
                    RestoreResult = true;
                }
                IsFinish = true;

                _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);

                if (RestoreResult)
                {
                    if (_ipod.FileSystem.FileExists(source))
                    {
                        IsFinish = false;
                        // The copy in the staging folder is what ApplicationInstall reads later;
                        // the archive itself is removed during cleanup.
                        _iPhone.CopyFile(source, target);
                        IsFinish = true;

                        if (_ipod.FileSystem.FileExists(target))
                        {
                            if (UpdateSingleAppStepEvent != null)
                            {
                                UpdateSingleAppStepEvent();
                            }

                            IsFinish = false;
                            _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            // The uninstall call's return value is not read; the directory check
                            // below decides whether to go on.
                            _iPhone.ApplicationUninstall(AppKey, socket_fd);
                            _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            IsFinish = true;

                            // CheckAppDirExsit on "/" tests whether the app's container root still
                            // exists; reinstall proceeds only when the root is gone, so an
                            // uninstall that did not take effect ends the attempt with the app
                            // left in place.
                            if (_iPhone.CheckAppDirExsit(AppKey, "/") != true)
                            {
                                if (UpdateSingleAppStepEvent != null)
                                {
                                    UpdateSingleAppStepEvent();
                                }

                                IsFinish = false;
                                _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                                // Installs from the staged copy of the archive made before the
                                // uninstall.
                                _iPhone.ApplicationInstall(target, socket_fd);
                                _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                                IsFinish = true;

                                // Success means the container root exists again after the install.
                                if (_iPhone.CheckAppDirExsit(AppKey, "/") == true) 
                                {
                                    SuccessResult = true;
                                    if (InstallSuccesEvent != null)
                                    {
                                        InstallSuccesEvent(SuccessResult);
                                    }
                                }
                            }
                        }
                    }
                }

                // Cleanup runs whatever step failed, so neither the archive nor the staged copy is
                // left on the device.
                if (_ipod.FileSystem.FileExists(source))
                {
                    IsFinish = false;
                    _iPhone.RemoveApplicationArchive(AppKey, socket_fd);
                    IsFinish = true;
                }
                //删除temp文件夹下已存在的文件[如果无此删除操作，此时拷贝会报异常“无法覆盖”],如果操作中断，会导致temp下有的文件不为0kb
                if (_ipod.FileSystem.FileExists(target))
                {
                    IsFinish = false;
                    _iPhone.DeleteFile(target);
                    IsFinish = true;
                }
            }
            // Raised after every attempt on an app found in the list, with the uninstall message
            // id and install mode; the outcome is in the return value.
            if (CurrAppInfo != null && AppCompleteEvent != null)
            {
               AppCompleteEvent( "MSG_App_Uninstall_Complete", ApplicationMode.install.ToString(), AppKey, false, new object[] { CurrAppInfo.AppName });
            }
            return SuccessResult;
        }

        /// <summary>
        /// App备份-到PC
        /// </summary>
        /// <param name="archiveType">Archive类型</param>
        /// <param name="AppKey">应用标识</param>
        ///  <param name="AppName">The app name.</param>
        /// <param name="localPath">本地路径</param>
        /// <param name="isLastDate">if set to <c>true</c> [is last date].</param>
        /// <returns></returns>
        public bool BackupApplication(ArchiveTypeEnum archiveType, string AppKey, string AppName, string localPath, out string CurrAppExportPath, bool isLastDate)
        {
            // Transfer counters are zeroed for this backup.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;
            // The out path is assigned up front so it has a value on every return; it stays empty
            // when the app is not in DeviceApplist.
            CurrAppExportPath = "";
            ApplicationEntry CurrAppInfo = null;
            if (DeviceApplist != null)
            {
                IEnumerable<ApplicationEntry> appList = DeviceApplist.Where(p => p.AppKey == AppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    CurrAppInfo = appList.First();
                }
                else
                {
                    CurrAppInfo = null;
                }
            }
            else
            {
                CurrAppInfo = null;
            }

            // The drive of the local target folder is opened here so its free space can be
            // compared with the archive size later.
            DriveInfo appOutputDrive = new DriveInfo(Path.GetPathRoot(localPath).ToString());
            if (CurrAppInfo != null)
            {
                // Missing Documents, Library and tmp folders are created inside the app container
                // before compressing.
                if (_iPhone.CheckAppDirExsit(AppKey, "/Documents") == false)
                {
                    _iPhone.CreateAppDir(AppKey, "/Documents");
                }
                if (_iPhone.CheckAppDirExsit(AppKey, "/Library") == false)
                {
                    _iPhone.CreateAppDir(AppKey, "/Library");
                }
                if (_iPhone.CheckAppDirExsit(AppKey, "/tmp") == false)
                {
                    _iPhone.CreateAppDir(AppKey, "/tmp");
                }
                if (!_ipod.FileSystem.DirectoryExists("/ApplicationArchives"))
                {
                    _ipod.FileSystem.CreateDirectory("/ApplicationArchives");
                }

                string source = string.Format("/ApplicationArchives/{0}.zip", AppKey);
                ApplicationEntry existAppInfo = null;
                IEnumerable<ApplicationEntry> appList = DeviceApplist.Where(p => p.AppKey == AppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    existAppInfo = appList.First();
                }
                string archiveTypeCode = "";
                // Simple and Doc both give the label "including docs"; any other type, such as
                // App, gives "app only".
                if (archiveType == ArchiveTypeEnum.Simple || archiveType == ArchiveTypeEnum.DocumentsOnly)
                {
                    archiveTypeCode = "including docs";
                }
                else
                {
                    archiveTypeCode = "app only";
                }
                if (existAppInfo != null)
                {
                    // For app Notes at version 2.1 backed up as Simple into D:\Backup, the path is
                    // D:\Backup\Notes(v2.1-including docs).ipa; CorrectFileName adjusts the name
                    // before it is used as a file name.
                    CurrAppExportPath = Path.Combine(localPath, string.Format("{0}(v{1}-{2}).ipa",
                        CorrectStringTool.CorrectFileName(existAppInfo.AppName), existAppInfo.Version, archiveTypeCode));
                }
                else
                    CurrAppExportPath = Path.Combine(localPath, string.Format("{0}({1}).ipa", CorrectStringTool.CorrectFileName(AppName), archiveTypeCode));

                // Subscribed before the step event so the proxy's progress during the removal and
                // compression below is forwarded.
                _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                if (UpdateSingleAppStepEvent != null)
                {
                    UpdateSingleAppStepEvent();
                }

                bool BackUpResult = false;

                // 删除可能已存在的Archive,防止现象：已存在但压缩失败，使用已存在的文件，无法生成archive文件
                if (_ipod.FileSystem.FileExists(source))
                {
                    IsFinish = false;
                    // The removal result is replaced by the compress result below.
                    BackUpResult = _iPhone.RemoveApplicationArchive(AppKey, socket_fd);
                    IsFinish = true;
                }

                IsFinish = false;
                // The requested archive type is passed through, so Doc and Simple archives include
                // data and App archives do not.
                if (!_iPhone.CompressApplication(archiveType, AppKey, socket_fd))
                {
                    BackUpResult = false;
                }
                else
                {
                    BackUpResult = true;
                }
                IsFinish = true;

                _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);

                if (BackUpResult)
                {
                    if (_ipod.FileSystem.FileExists(source))
                    {
                        // The archive must be strictly smaller than the free bytes on the local
                        // drive, e.g. a 500 MB archive with 400 MB free gives SuccessResult false
                        // and no copy.
                        if (_ipod.FileSystem.GetFileLength(source) < appOutputDrive.AvailableFreeSpace)
                        {
                            if (UpdateSingleAppStepEvent != null)
                            {
                                UpdateSingleAppStepEvent();
                            }

                            progressStatus = "Copy application file";
                            // Copy progress is forwarded as per-chunk byte counts through
                            // OnFileCopyProgress.
                            _ipod.FileSystem.FileCopyProgress += new FileCopyProgressHandler(OnFileCopyProgress);
                            _ipod.FileSystem.CopyFileFromDevice(source, CurrAppExportPath);
                            _ipod.FileSystem.FileCopyProgress -= new FileCopyProgressHandler(OnFileCopyProgress);

                            if (UpdateSingleAppStepEvent != null)
                            {
                                UpdateSingleAppStepEvent();
                            }

                            IsFinish = false;
                            _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            // The device archive is removed once copied; success is judged only by
                            // the local file below.
                            BackUpResult = _iPhone.RemoveApplicationArchive(AppKey, socket_fd);
                            _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            IsFinish = true;
                            // Waits one second before the local file is checked.
                            System.Threading.Thread.Sleep(1000);

                            // Only the file's existence is checked, not its size.
                            if (File.Exists(CurrAppExportPath))
                            {
                                SuccessResult = true;
                                if (InstallSuccesEvent != null)
                                {
                                    InstallSuccesEvent(SuccessResult);
                                }
                            }
                            else
                            {
                                SuccessResult = false;
                            }
                        }
                        else
                        {
                            SuccessResult = false;
                        }
                    }
                    else
                    {
                        SuccessResult = false;
                    }
                    // MSG_App_Backup_Complete is raised whenever compression succeeded, including
                    // when the space check or copy failed; MSG_App_Backup_Failed is raised only
                    // when compression failed.
                    if (AppCompleteEvent != null)
                    {
                        AppCompleteEvent("MSG_App_Backup_Complete", ApplicationMode.backup.ToString(), AppKey, isLastDate, new object[] { CurrAppInfo.AppName });
                    }
                }
                else
                {
                    SuccessResult = false;
                    // Removing a delegate that is no longer subscribed is a no-op in C#, so this
                    // second removal has no effect after the one above.
                    _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                    if (AppCompleteEvent != null)
                    {
                        AppCompleteEvent("MSG_App_Backup_Failed", ApplicationMode.backup.ToString(), AppKey, isLastDate, new object[] { CurrAppInfo.AppName });
                    }
                }
            }
            else
            {
                SuccessResult = false;
                // An unknown app raises MSG_App_Not_Exist and no completion event.
                if (AppMessageEvent != null)
                {
                    AppMessageEvent("MSG_App_Not_Exist", new object[] { AppKey });
                }
            }
            return SuccessResult;
        }

        /// <summary>
        /// 压缩单个应用
        /// </summary>
        public bool CompressSingleApp(ApplicationEntry appEntity, ArchiveTypeEnum archiveType)
        {
            // Leaves the archive on the device in /ApplicationArchives for the caller to fetch and
            // later remove with RemoveAppArchive; returns the compress call's result.
            // DeviceApplist is not consulted.
            if (appEntity == null)
            {
                return false;
            }

            // Progress subscription comes first so removal and compression progress are both
            // forwarded.
            _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
            if (UpdateSingleAppStepEvent != null)
            {
                UpdateSingleAppStepEvent();
            }

            // For bundle id my.app this is /ApplicationArchives/my.app.zip.
            string source = "/ApplicationArchives/" + appEntity.AppKey + ".zip";
            // 压缩之前先删除该archive,防止现象：已存在但压缩失败，使用已存在的文件，无法生成archive文件
            if (_iPhone.ItemExists(source))
            {
                IsFinish = false;
                _iPhone.RemoveApplicationArchive(appEntity.AppKey, socket_fd);
                IsFinish = true;
            }

            // Missing container folders are created after the stale archive is gone and before
            // compressing.
            if (_iPhone.CheckAppDirExsit(appEntity.AppKey, "/Documents") == false)
            {
                _iPhone.CreateAppDir(appEntity.AppKey, "/Documents");
            }
            if (_iPhone.CheckAppDirExsit(appEntity.AppKey, "/Library") == false)
            {
                _iPhone.CreateAppDir(appEntity.AppKey, "/Library");
            }
            if (_iPhone.CheckAppDirExsit(appEntity.AppKey, "/tmp") == false)
            {
                _iPhone.CreateAppDir(appEntity.AppKey, "/tmp");
            }
            if (!_ipod.FileSystem.DirectoryExists("/ApplicationArchives"))
            {
                _ipod.FileSystem.CreateDirectory("/ApplicationArchives");
            }

            // The proxy stays open only around the compress call.
            IsFinish = false;
            bool compressResult = _iPhone.CompressApplication(archiveType, appEntity.AppKey, socket_fd);
            IsFinish = true;

            _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
            return compressResult;
        }

        /// <summary>
        /// 从PC安装Application
        /// </summary>
        /// <param name="archiveType">Archive类型.</param>
        /// <param name="AppItem">应用.</param>
        /// <param name="isLastDate">if set to <c>true</c> [is last date].</param>
        /// <returns>
        /// 安装结果
        /// true or false
        /// </returns>
        public bool InstallApplication(ArchiveTypeEnum archiveType, AppModel AppItem, bool isLastDate)
        {
            // Transfer counters are zeroed for this install.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;

            string AppName = AppItem.AppName;

            //Parse App
            string AppKey = "";

            // Progress events raised during this install carry this item; the field keeps it until
            // the next install.
            AppInstalling = AppItem;
            ApplicationEntry CurrAppInfo = null;
            ApplicationEntry existAppInfo = null;

            // Reads the package's metadata and looks for an installed copy in DeviceApplist, so
            // the list must be loaded for upgrade, downgrade and overwrite checks to work.
            CheckAppExist(AppItem.LocationPath, out CurrAppInfo, out existAppInfo);
            if (CurrAppInfo != null)
            {
                AppKey = CurrAppInfo.AppKey;
            }
            else
            {
                AppKey = "unknown";
            }

            // Doc mode copies only the package's data into an app that is already installed;
            // nothing is installed.
            if (archiveType == ArchiveTypeEnum.DocumentsOnly)
            {
                if (existAppInfo != null)
                {
                    string ducumentPath = "";
                    // Extracts the package's Container folder into a temp folder named after the
                    // app.
                    GetAppDocument(AppItem.LocationPath, ref CurrAppInfo, out ducumentPath);
                    // The device is asked directly whether the app's container root exists,
                    // because DeviceApplist may be out of date.
                    if (_iPhone.CheckAppDirExsit(AppKey, "/") == true)
                    {
                        if (!string.IsNullOrEmpty(ducumentPath))
                        {
                            //Copy to Device
                            CopyDocumentToDevice(ducumentPath, AppKey);
                        }
                        // Success is reported even when the package held no Container folder and
                        // nothing was copied.
                        SuccessResult = true;
                    }
                    else
                    {
                        SuccessResult = false;
                        OnAppMessageEvent("MSG_App_Not_Exist", new object[] { AppName });
                    }
                }
                else
                {
                    SuccessResult = false;
                    OnAppMessageEvent("MSG_App_Not_Exist", new object[] { AppName });
                }

            }
            else
            {
                // 判断App是否为空，为空且不存在Wrap文件
                if (CurrAppInfo == null)
                {
                    OnAppMessageEvent("MSG_App_Not_Exist", new object[] { AppName });
                    SuccessResult = false;
                }
                //检测是否已存在应用
                else if (existAppInfo != null)
                {
                    // The configuration decides three things below: whether upgrades and
                    // downgrades are allowed, and whether a same-version import may carry data.
                    AppConfigPlist appConfigPlist = new AppConfigPlist(_ipod);
                    if (!string.IsNullOrEmpty(CurrAppInfo.Version) && !string.IsNullOrEmpty(existAppInfo.Version))
                    {
                        try
                        {
                            string currVersion = existAppInfo.Version;//4.2.1
                            try
                            {
                                // A version that parses as a number above 100 is treated as a
                                // build number and replaced by ShortVersion, e.g. "412" gives
                                // ShortVersion; "4.2.1" fails to parse and is kept after logging;
                                // "2.5" is kept.
                                float decVer = Convert.ToSingle(currVersion);//如果能转换为float，且>100表明是传进来的ShortVersion
                                if (decVer > 100)
                                {
                                    currVersion = existAppInfo.ShortVersion;//设备版本传过来的shortVersion
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceInformation("Convert Version To Int64 Failed:" + ex.Message);
                            }

                            // System.Version needs at least two parts, e.g. "3" throws; the catch
                            // below logs it and sets ConfirmResult to false.
                            if (new System.Version(CurrAppInfo.Version) > new System.Version(currVersion))
                            {
                                //Upgrade
                                if (appConfigPlist.IsAppUpgrade == false)
                                {
                                    ConfirmResult = false;
                                    SuccessResult = false;
                                }
                                else
                                {
                                    if (AppCofirmMessageEvent != null)
                                    {
                                        // The handler's answer decides; with no handler attached
                                        // the upgrade goes ahead.
                                        ConfirmResult = AppCofirmMessageEvent("MSG_App_Exist_Upgrade", new object[]{AppName});
                                    }
                                    else
                                        ConfirmResult = true;
                                }
                            }
                            else if (new System.Version(CurrAppInfo.Version) < new System.Version(currVersion))
                            {
                                //Downgrade
                                if (appConfigPlist.IsAppDowngrade == false)
                                {
                                    ConfirmResult = false;
                                    SuccessResult = false;
                                }
                                else
                                {
                                    if (AppCofirmMessageEvent != null)
                                    {
                                        ConfirmResult = AppCofirmMessageEvent("MSG_App_Exist_Downgrade", new object[]{AppName});
                                    }
                                    else
                                        ConfirmResult = true;
                                }
                            }
                            else
                            {
                                //Same Version
                                //先判断配置文件：如果不是只传数据，则只传应用;
                                // 如果是传输应用和数据，则不用修改
                                if (appConfigPlist.IsAppImportJustData == false && archiveType == ArchiveTypeEnum.Simple)
                                {
                                    // Same version: unless the configuration allows data-only
                                    // import, a Simple request becomes App, so the app is
                                    // reinstalled without its documents.
                                    archiveType = ArchiveTypeEnum.ApplicationOnly;
                                }
                                // With no handler attached ConfirmResult is not assigned on this
                                // path and keeps its earlier value.
                                if (AppCofirmMessageEvent != null)
                                {
                                    ConfirmResult = AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[]{AppName});
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Install Application Is Error. Exception:" + ex.Message);
                            ConfirmResult = false;
                        }
                    }
                    else if (existAppInfo.AppKey != null)
                    {
                        // When either version string is missing, an installed copy with a key is
                        // handled as an overwrite, with the same Simple-to-App rule.
                        if (appConfigPlist.IsAppImportJustData == false && archiveType == ArchiveTypeEnum.Simple)
                        {
                            archiveType = ArchiveTypeEnum.ApplicationOnly;
                        }
                        if (AppCofirmMessageEvent != null)
                        {
                            ConfirmResult = AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[]{AppName});
                        }
                    }
                }
                else
                {
                    // Nothing with this key is installed, so the install goes ahead without
                    // asking.
                    ConfirmResult = true;
                }
                if (ConfirmResult)
                {
                    // Copy To Device
                    string ducumentPath = "";
                    // The Container is extracted before the copy; for Simple installs on devices
                    // below 8.3.0 it is copied into the app after install.
                    GetAppDocument(AppItem.LocationPath, ref CurrAppInfo, out ducumentPath);

                    if (!_ipod.FileSystem.DirectoryExists("/PublicStaging"))
                    {
                        _ipod.FileSystem.CreateDirectory("/PublicStaging");
                    }
                    // For bundle id my.app the staged file is /PublicStaging/my.app.app.
                    string target = "/PublicStaging/" + AppKey + ".app";
                    // This handler reports the copied fraction with AppInstalling through
                    // TransSingleProgValueEvent.
                    _ipod.FileSystem.FileCopyProgress += new FileCopyProgressHandler(FileSystem_CopyProgressValueEvent);
                    _ipod.FileSystem.CopyFileToDevice(AppItem.LocationPath, target);
                    _ipod.FileSystem.FileCopyProgress -= new FileCopyProgressHandler(FileSystem_CopyProgressValueEvent);

                    // Raised after the copy call returns, whether or not the file arrived; the
                    // existence check below decides.
                    if (CopyCompleteEvent != null)
                    {
                        CopyCompleteEvent();
                    }

                    // Install application
                    if (_ipod.FileSystem.FileExists(target))
                    {
                        IsFinish = false;
                        _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                        // Here the install call's own result decides success, unlike reinstall and
                        // removal, which check the app's directory.
                        bool isSuccess = _iPhone.ApplicationInstall(target, socket_fd) == 0;
                        _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                        IsFinish = true;

                        if (isSuccess)
                        {
                            // Copy document files
                            if (ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version) < new System.Version("8.3.0"))
                            {
                                if (archiveType == ArchiveTypeEnum.Simple && !string.IsNullOrEmpty(ducumentPath))
                                {
                                    CopyDocumentToDevice(ducumentPath, AppKey);
                                }
                            }
                            SuccessResult = true;
                        }
                        else
                        {
                            // A failed install is reported as an authentication problem.
                            OnAppMessageEvent("MSG_App_Authentication_Invalid", null);
                            SuccessResult = false;
                        }
                    }
                    else
                    {
                        // The staged package did not appear on the device, so no install was
                        // tried.
                        OnAppMessageEvent("MSG_App_Install_Error", null);
                        SuccessResult = false;
                    }
                }
                else
                {
                    // Refused or unconfirmed installs raise the cancel message and reset
                    // ConfirmResult to false.
                    SuccessResult = false;
                    ConfirmResult = false;
                    if (AppMessageEvent != null)
                    {
                        AppMessageEvent("MSG_App_TransInfo_Cancels", new object[] { AppName });
                    }
                }
            }
            return SuccessResult;
        }
        private void FileSystem_CopyProgressValueEvent(long fileLength, long bytesTransferred, int byteCopy)
        {
            // Fraction copied, e.g. 5,000,000 of 20,000,000 bytes gives 0.25; float division by a
            // zero length yields NaN or infinity instead of throwing.
            float transValue = (float)bytesTransferred / (float)fileLength;
            if (TransSingleProgValueEvent != null)
            {
                TransSingleProgValueEvent(transValue, AppInstalling);
            }
        }

        #region Remove Method
        /// <summary>
        /// 卸载设备应用
        /// </summary>
        /// <param name="AppKey">应用标识</param>
        /// <param name="AppName">The app name.</param>
        /// <param name="isLastDate">if set to <c>true</c> [is last date].</param>
        /// <returns></returns>
        public bool RemoveApplication(string AppKey, string AppName, bool isLastDate)
        {
            // Transfer counters are zeroed for this removal.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;

            ApplicationEntry CurrAppInfo = null;
            if (DeviceApplist != null)
            {
                // The app must be in DeviceApplist; its display name is used in the completion
                // event.
                IEnumerable<ApplicationEntry> appList = DeviceApplist.Where(p => p.AppKey == AppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    CurrAppInfo = appList.First();
                }
                else
                {
                    CurrAppInfo = null;
                }
                if (CurrAppInfo != null)
                {
                    if (UpdateSingleAppStepEvent != null)
                    {
                        UpdateSingleAppStepEvent();
                    }

                    IsFinish = false;
                    _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                    // The uninstall call's result is not read; the directory check below decides.
                    _iPhone.ApplicationUninstall(AppKey, socket_fd);
                    _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                    IsFinish = true;

                    // Delete Successful is false
                    if (_iPhone.CheckAppDirExsit(AppKey, "/") == true)
                    {
                        SuccessResult = false;
                    }
                    else
                    {
                        SuccessResult = true;
                    }
                    // Raised for every app found in the list, success or not; isLastDate is passed
                    // through for the receiver.
                    if (AppCompleteEvent != null)
                    {
                        AppCompleteEvent("MSG_App_Uninstall_Complete", ApplicationMode.uninstall.ToString(), AppKey, isLastDate, new object[] { CurrAppInfo.AppName });
                    }
                }
                else
                {
                    SuccessResult = false;
                    if (AppMessageEvent != null)
                    {
                        AppMessageEvent("MSG_App_Not_Exist", new object[] { AppName });
                    }
                    // Records the missing app in the shared result summary as a not-found asset.
                    ResultDataManager.Instance.Record(TransmissionType.Device, EnumTransferResult.NotFindAssets, AppName);
                }
            }
            else
            {
                SuccessResult = false;
                if (AppMessageEvent != null)
                {
                    AppMessageEvent("MSG_App_Not_Exist", new object[] { AppName });
                }
                ResultDataManager.Instance.Record(TransmissionType.Device, EnumTransferResult.NotFindAssets, AppName);
            }
            // On success the entry is removed from DeviceApplist, so the list stays in step with
            // the device without a reload.
            if (SuccessResult)
            {
                DeviceApplist.Remove(CurrAppInfo);
            }
            return SuccessResult;
        }

        /// <summary>
        /// 卸载桌面应用
        /// </summary>
        /// <param name="AppKey">应用标识</param>
        /// <param name="AppName">应用名</param>
        /// <param name="isLastDate">是否操作最后一个桌面</param>
        /// <returns></returns>
        public bool RemoveDesktopApplication(string AppKey, string AppName, bool isLastDate)
        {
            // Same uninstall as RemoveApplication without a DeviceApplist lookup or update, so it
            // accepts any bundle id; the caller supplies the name used in the completion event.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;

            if (UpdateSingleAppStepEvent != null)
            {
                UpdateSingleAppStepEvent();
            }

            IsFinish = false;
            _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
            _iPhone.ApplicationUninstall(AppKey, socket_fd);
            _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
            IsFinish = true;

            // Delete Successful is false
            if (_iPhone.CheckAppDirExsit(AppKey, "/") == true)
            {
                SuccessResult = false;
            }
            else
            {
                SuccessResult = true;
            }
            if (AppCompleteEvent != null)
            {
                AppCompleteEvent("MSG_App_Uninstall_Complete", ApplicationMode.uninstall.ToString(), AppKey, isLastDate, new object[] { AppName });
            }
            return SuccessResult;
        }
        #endregion

        /// <summary>
        /// 跨设备应用传输
        /// </summary>
        /// <param name="archiveType">应用包类型</param>
        /// <param name="AppEntry">应用</param>
        /// <param name="sourceIPod">来源设备</param>
        /// <returns>是否成功</returns>
        public bool InstallAppBetweenIPod(ArchiveTypeEnum archiveType, ApplicationEntry AppEntry, IPod sourceIPod)
        {
            // Transfer counters are zeroed for this transfer.
            copiedSize = 0;
            totalSize = 0;
            singleFileSurplusSize = 0;

            Trace.TraceInformation(string.Format("InstallAppBetweenIPod Enter, App name is {0}, App key is {1}",
                AppEntry.AppName, AppEntry.AppKey));

            string AppName = AppEntry.AppName;
            string AppKey = AppEntry.AppKey;
            ApplicationEntry CurrAppInfo = null;
            // The source device's manager; its phone object, proxy socket and IsFinish are used
            // directly for compressing and for removing the archive.
            AppManager sourceApp = sourceIPod.AppObject;
            // An empty cache loads the source device, which also refreshes the source manager's
            // DeviceApplist; otherwise the source manager's current DeviceApplist is taken as it
            // was last loaded.
            if (SourceAppList == null || SourceAppList.Count == 0)
            {
                List<ApplicationEntry> appList = sourceApp.LoadDeviceApps(false);
                SourceAppList = appList;
            }
            else
            {
                SourceAppList = sourceApp.DeviceApplist;
            }

            if (SourceAppList != null)
            {
                // The app must exist on the source device; the first match is used.
                IEnumerable<ApplicationEntry> appList = SourceAppList.Where(p => p.AppKey == AppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    CurrAppInfo = appList.First();
                    Trace.TraceInformation(string.Format("App name is {0}, App key is {1} -- is exsit in source ipod.", AppEntry.AppName, AppEntry.AppKey));
                }
                else
                {
                    CurrAppInfo = null;
                    Trace.TraceInformation(string.Format("App name is {0}, App key is {1} -- is not exsit in source ipod.", AppEntry.AppName, AppEntry.AppKey));
                }
            }
            else
            {
                CurrAppInfo = null;
                Trace.TraceInformation(string.Format("App name is {0}, App key is {1} -- is not exsit in source ipod.", AppEntry.AppName, AppEntry.AppKey));
            }

            // Versions are compared using the caller's entry, not the one found in the source
            // list.
            ApplicationEntry appEntryItemSource = AppEntry;
            //应用是否已安装在目标设备中
            ApplicationEntry existAppInfo = null;

            if (CurrAppInfo != null)
            {
                Trace.TraceInformation(string.Format("install type is {0}", archiveType));

                // archiveType==doc
                if (archiveType == ArchiveTypeEnum.DocumentsOnly)
                {
                    // Doc mode copies only data between the two copies of the app; the app must
                    // already be installed on this device.
                    if (UpdateSingleAppStepEvent != null)
                    {
                        UpdateSingleAppStepEvent();
                    }
                    // Looks up the target entry; the root check below decides whether to copy.
                    CheckAppExist(appEntryItemSource, out existAppInfo);
                    if (appEntryItemSource != null)
                    {
                        progressStatus = "MSG_App_CopyData";
                        // The app's container root must exist on this device before data can go
                        // into it.
                        if (_iPhone.CheckAppDirExsit(AppKey, "/") == true)
                        {
                            // Sends a zero byte count through TransAppValueEvent before the copy
                            // starts.
                            OnFileCopyProgress(0, 0, 0);

                            // 传数据时先打开两台设备的AppConnection，再传数据到新设备应用
                            sourceApp._iPhone.AppConnection(AppKey);
                            // The copy runs only when this device's app connection opens; the
                            // source connection's result is not checked.
                            if (_iPhone.AppConnection(AppKey))
                            {
                                //传输数据
                                CopyDocumentToDevice("/Documents", sourceIPod);
                                CopyDocumentToDevice("/Library", sourceIPod);
                                CopyDocumentToDevice("/tmp", sourceIPod);
                                Trace.TraceInformation("before1 closeAppConnection");
                                sourceApp._iPhone.CloseAppConnection();
                                _iPhone.CloseAppConnection();//关闭与应用的连接
                            }
                            else
                            {
                                sourceApp._iPhone.CloseAppConnection();
                            }
                            Trace.TraceInformation("before2 closeAppConnection");

                            // Reached whether or not the target connection opened, because only
                            // the root check gates success.
                            SuccessResult = true;
                            if (InstallSuccesEvent != null)
                            {
                                InstallSuccesEvent(SuccessResult);
                            }
                        }
                        else
                        {
                            SuccessResult = false;
                        }
                    }
                    else
                    {
                        SuccessResult = false;
                        if (AppMessageEvent != null)
                        {
                            AppMessageEvent("MSG_App_Not_Exist", new object[] { AppKey });
                        }
                        if (AppCompleteEvent != null)
                        {
                            AppCompleteEvent("MSG_App_Install_Complete", ApplicationMode.install.ToString(), AppKey, false, new object[] { AppName });
                        }
                    }
                    if (TransSingleValueEvent != null)
                    {
                        // The Doc path reports its progress milestone of 10 once at the end.
                        TransSingleValueEvent(10);
                    }
                }
                else
                {
                    // 判断应用存不存在
                    CheckAppExist(appEntryItemSource, out existAppInfo);

                    #region Check Device Allow Install
                    //CheckDeviceAllowInstall

                    AppRootPath rootPath = GetAppRootInfo(sourceApp._iPhone, AppKey);
                    bool continueRun = true;
                    // The compatibility check runs only when root info with a name was found;
                    // otherwise the transfer goes on unchecked.
                    if (rootPath != null && rootPath.AppName != null)
                    {
                        bool isAppAvailable = false;
                        CheckDeviceIsOS8(sourceApp._ipod);

                        // The entry's own family list and minimum version are used when both are
                        // present; otherwise the app's Info.plist is fetched from the source
                        // device.
                        if (AppEntry.UIDeviceFamily.Count > 0 && !string.IsNullOrEmpty(AppEntry.MinimumOSVersion))
                        {
                            isAppAvailable = CommonVerifyVersionMethod(AppEntry.MinimumOSVersion, AppEntry.UIDeviceFamily);
                        }
                        else
                        {
                            // The local copy is written to the session temp folder and replaced on
                            // each call.
                            string localInfoPlistFile = Path.Combine(_ipod.Session.TempFilesPath, "Info.plist");
                            string timeData = Path.Combine("/", rootPath.AppName);
                            timeData = Path.Combine(timeData, "Info.plist");
                            // Export succeeds only if a non-empty local file results.
                            isAppAvailable = ExportAppFileToPc(sourceApp._iPhone, AppKey, timeData, localInfoPlistFile);
                            if (isAppAvailable)
                            {
                                isAppAvailable = CheckDeviceAllowInstall(localInfoPlistFile, AppName);
                            }
                            //无:Info.plist
                            else
                            {
                                // When no Info.plist could be fetched the app is allowed.
                                isAppAvailable = true;
                            }
                        }
                        if (isAppAvailable)
                        {
                            continueRun = true;
                        }
                        else
                        {
                            // An incompatible app stops the run before any version check or
                            // compression.
                            continueRun = false;
                            SuccessResult = false;
                            ConfirmResult = false;
                            Trace.TraceInformation("Install App Is Cancels - 2.");
                        }
                    }
                    else
                    {
                        continueRun = true;
                    }

                    #endregion

                    if (TransSingleValueEvent != null)
                    {
                        TransSingleValueEvent(10);
                    }

                    if (continueRun)
                    {
                        #region 判断存不存在应用
                        if (existAppInfo != null)
                        {
                            // In this method the configuration alone decides upgrades and
                            // downgrades; the confirm event below is raised as a notice and its
                            // answer is not used.
                            AppConfigPlist appConfigPlist = new AppConfigPlist(_ipod);
                            if (!string.IsNullOrEmpty(appEntryItemSource.Version) && !string.IsNullOrEmpty(existAppInfo.Version))
                            {
                                try
                                {
                                    // Both versions must parse as System.Version; an exception is
                                    // logged and ConfirmResult keeps its earlier value.
                                    if (new System.Version(appEntryItemSource.Version) > new System.Version(existAppInfo.Version))
                                    {
                                        if (appConfigPlist.IsAppUpgrade == true)
                                        {
                                            ConfirmResult = true;
                                        }
                                        else
                                        {
                                            ConfirmResult = false;
                                            SuccessResult = false;
                                        }
                                        Trace.TraceInformation("Install App Is Upgrade.");
                                        if (AppCofirmMessageEvent != null)
                                        {
                                            AppCofirmMessageEvent("MSG_App_Exist_Upgrade", new object[] { AppName });
                                        }
                                    }
                                    else if (new System.Version(appEntryItemSource.Version) < new System.Version(existAppInfo.Version))
                                    {
                                        if (appConfigPlist.IsAppDowngrade == true)
                                        {
                                            ConfirmResult = true;
                                        }
                                        else
                                        {
                                            ConfirmResult = false;
                                            SuccessResult = false;
                                        }
                                        Trace.TraceInformation("Install App Is Downgrade.");
                                        if (AppCofirmMessageEvent != null)
                                        {
                                            AppCofirmMessageEvent("MSG_App_Exist_Downgrade", new object[] { AppName });
                                        }
                                    }
                                    else
                                    {
                                        // Same version: unless data-only import is allowed, a
                                        // Simple request becomes App, so no data is copied after
                                        // install.
                                        if (appConfigPlist.IsAppImportJustData == false && archiveType == ArchiveTypeEnum.Simple)
                                        {
                                            archiveType = ArchiveTypeEnum.ApplicationOnly;
                                        }
                                        ConfirmResult = true;

                                        //Install App Is Recovery
                                        Trace.TraceInformation("Install App Is Recovery.");
                                        if (AppCofirmMessageEvent != null)
                                        {
                                            AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[] { AppName });
                                        }
                                    }
                                }
                                catch
                                {
                                    Trace.TraceInformation("App version compare exception.");
                                }
                            }
                            else if (!string.IsNullOrEmpty(existAppInfo.AppKey))
                            {
                                // Missing version strings with a known key are handled as an
                                // overwrite under the same Simple-to-App rule.
                                if (appConfigPlist.IsAppImportJustData == false && archiveType == ArchiveTypeEnum.Simple)
                                {
                                    archiveType = ArchiveTypeEnum.ApplicationOnly;
                                }
                                ConfirmResult = true;

                                //Install App Is Recovery
                                Trace.TraceInformation("Install App Is Recovery.");
                                if (AppCofirmMessageEvent != null)
                                {
                                    AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[] { AppName });
                                }
                            }
                            else if (!ConfirmResult)
                            {
                                //get user click cancel 
                                SuccessResult = false;
                                Trace.TraceInformation("Install App Is Cancels - 1.");
                            }
                        }
                        else
                        {
                            // Not installed on this device, so the transfer goes ahead.
                            ConfirmResult = true;
                        }

                        #endregion

                        if (TransSingleValueEvent != null)
                        {
                            // Milestone 15 marks the end of the checks.
                            TransSingleValueEvent(15);
                        }

                    }


                    if (ConfirmResult)
                    {
                        #region 将应用通过压缩生产archives文件
                        // Compression runs on the source device with the source manager's proxy.
                        IPhone sourcePhone = sourceApp._iPhone;

                        progressStatus = "MSG_App_Compress";
                        if (AppMessageEvent != null)
                        {
                            AppMessageEvent(progressStatus);
                        }


                        //Compress
                        sourcePhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);

                        // Creates the container folders on the source app and the archive and
                        // staging folders on the source device.
                        CreateAppNeedDirectory(sourceIPod, AppKey, sourcePhone);

                        // The archive path refers to the source device and the target path to this
                        // device.
                        string source = string.Format("/ApplicationArchives/{0}.zip", AppKey);
                        string target = "/PublicStaging/" + AppKey + ".app";

                        //压缩命令比较耗时，软件出现卡顿现象，修改进度值
                        if (UpdateSingleAppStepEvent != null)
                        {
                            UpdateSingleAppStepEvent();
                        }

                        if (TransSingleValueEvent != null)
                        {
                            // Milestone 25 is sent before the slow compress call so the display
                            // moves first.
                            TransSingleValueEvent(25);
                        }
                        // 压缩之前先删除该archive,防止现象：已存在但压缩失败，使用已存在的文件，无法生成archive文件
                        if (sourceIPod.FileSystem.FileExists(source))
                        {
                            // Toggling the source manager's IsFinish opens and closes the source
                            // proxy and fills its socket_fd.
                            sourceApp.IsFinish = false;
                            sourcePhone.RemoveApplicationArchive(AppKey, sourceApp.socket_fd);
                            sourceApp.IsFinish = true;
                        }

                        bool CompressResult = false;
                        sourceApp.IsFinish = false;
                        // archiveType may have been turned from Simple into App by the checks
                        // above.
                        if (!sourcePhone.CompressApplication(archiveType, AppKey, sourceApp.socket_fd))
                        {
                            CompressResult = false;
                        }
                        else
                        {
                            CompressResult = true;
                        }
                        sourceApp.IsFinish = true;

                        sourcePhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                        #endregion

                        // A failed compression skips transfer, install and archive removal, though
                        // the completion event below is still raised.
                        if (CompressResult)
                        {
                            // Transfer archive file
                            if (UpdateSingleAppStepEvent != null)
                            {
                                UpdateSingleAppStepEvent();
                            }

                            if (TransSingleValueEvent != null)
                            {
                                TransSingleValueEvent(35);
                            }

                            progressStatus = "MSG_App_Transfer";
                            if (AppMessageEvent != null)
                            {
                                AppMessageEvent(progressStatus);
                            }
                            _ipod.FileSystem.FileCopyProgress += new FileCopyProgressHandler(OnFileCopyProgress);//文件拷贝进度
                            // Copies the archive from the source device's drive to this device's
                            // drive, using the source file system's provider for reading.
                            _ipod.FileSystem.CopyFileDeviceBetween(source, target, sourceIPod.DriveLetter, _ipod.DriveLetter, sourceIPod.FileSystem.GetProvider());
                            _ipod.FileSystem.FileCopyProgress -= new FileCopyProgressHandler(OnFileCopyProgress);

                            // Install App
                            if (_ipod.FileSystem.FileExists(target))
                            {
                                Trace.TraceInformation(string.Format("file {0} is exsit in target device", target));
                                //Installing App
                                if (UpdateSingleAppStepEvent != null)
                                {
                                    UpdateSingleAppStepEvent();
                                }

                                if (TransSingleValueEvent != null)
                                {
                                    TransSingleValueEvent(60);
                                }

                                progressStatus = "MSG_App_Installing";
                                if (AppMessageEvent != null)
                                {
                                    AppMessageEvent(progressStatus, AppName);
                                }
                                //安装应用
                                IsFinish = false;
                                _iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                                // The install call's result is not read; the container root check
                                // below decides.
                                _iPhone.ApplicationInstall(target, socket_fd);
                                _iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                                IsFinish = true;
                                // 安装成功
                                if (_iPhone.CheckAppDirExsit(AppKey, "/") == true)
                                {
                                    if (UpdateSingleAppStepEvent != null)
                                    {
                                        UpdateSingleAppStepEvent();
                                    }

                                    if (TransSingleValueEvent != null)
                                    {
                                        TransSingleValueEvent(80);
                                    }

                                    progressStatus = "MSG_App_CopyData";
                                    if (AppMessageEvent != null)
                                    {
                                        AppMessageEvent(progressStatus);
                                    }

                                    //对于应用文档的传输，不需要判断版本用户可以选择只传数据
                                    if (archiveType == ArchiveTypeEnum.Simple)//传输Doc;sourceIPod
                                    {
                                        OnFileCopyProgress(0, 0, 0);

                                        sourceApp._iPhone.AppConnection(AppKey);
                                        if (_iPhone.AppConnection(AppKey))
                                        {
                                            // Data-copy exceptions are logged so a successful
                                            // install still reports success.
                                            try
                                            {
                                                //传输数据
                                                CopyDocumentToDevice("/Documents", sourceIPod);
                                                CopyDocumentToDevice("/Library", sourceIPod);
                                                CopyDocumentToDevice("/tmp", sourceIPod);
                                            }
                                            catch (Exception ex) { Trace.TraceInformation("Copy document files exception:" + ex.Message);}
                                            // The source connection is closed in both branches,
                                            // while this device's connection is closed either way.
                                            sourceApp._iPhone.CloseAppConnection();
                                        }
                                        else
                                        {
                                            sourceApp._iPhone.CloseAppConnection();
                                        }
                                        _iPhone.CloseAppConnection();
                                    }
                                    SuccessResult = true;
                                    if (InstallSuccesEvent != null)
                                    {
                                        InstallSuccesEvent(SuccessResult);
                                    }
                                }
                                // 安装未成功
                                else
                                {
                                    SuccessResult = false;
                                }
                            }
                            else
                            {
                                SuccessResult = false;
                            }

                            // Temp
                            progressStatus = "MSG_App_Remove";
                            if (AppMessageEvent != null)
                            {
                                AppMessageEvent(progressStatus);
                            }

                            // Delete Application Archive 
                            sourceApp.IsFinish = false;
                            sourceApp._iPhone.AppProxyProgreeEvent += new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            // The source archive is removed whether or not the install succeeded.
                            CompressResult = sourceApp._iPhone.RemoveApplicationArchive(AppKey, sourceApp.socket_fd);
                            sourceApp._iPhone.AppProxyProgreeEvent -= new IPhone.AppProxyProgreeHandler(OnAppProxyProgressEvent);
                            sourceApp.IsFinish = true;
                        }

                        //Install Complete
                        if (AppCompleteEvent != null)
                        {
                            // Raised for every confirmed transfer, including failed copies or
                            // installs; the outcome is in the return value.
                            AppCompleteEvent("MSG_App_Install_Complete", ApplicationMode.install.ToString(), AppKey, false, new object[] { AppName });
                        }
                    }
                    else
                    {
                        SuccessResult = false;
                        //Install Failed
                        if (AppCompleteEvent != null)
                        {
                            // An unconfirmed transfer raises the failure message id.
                            AppCompleteEvent("MSG_App_Install_Faild", ApplicationMode.install.ToString(), AppKey, false, new object[] { AppName });
                        }
                    }
                }
            }
            else
            {
                SuccessResult = false;
                if (AppMessageEvent != null)
                {
                    // The app is missing from the source list: a not-exist message, then a
                    // completion event.
                    AppMessageEvent("MSG_App_Not_Exist", new object[] { AppKey });

                }
                if (AppCompleteEvent != null)
                {
                     AppCompleteEvent("MSG_App_Install_Complete", ApplicationMode.install.ToString(), AppKey, false, new object[] { AppName });
                }
                
            }
            Trace.TraceInformation(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
            return SuccessResult;
        }

        /// <summary>
        /// 创建应用需要的目录
        /// </summary>
        /// <param name="SourceIPod">来源设备</param>
        /// <param name="AppKey">应用Bundle</param>
        /// <param name="sourcePhone">来源设备手机对象</param>
        private static void CreateAppNeedDirectory(IPod SourceIPod, string AppKey, IPhone sourcePhone)
        {
            // Works only on the source device: missing container folders in the app and the
            // archive and staging folders are created before compressing.
            if (sourcePhone.CheckAppDirExsit(AppKey, "/Documents") == false)
            {
                sourcePhone.CreateAppDir(AppKey, "/Documents");
            }
            if (sourcePhone.CheckAppDirExsit(AppKey, "/Library") == false)
            {
                sourcePhone.CreateAppDir(AppKey, "/Library");
            }
            if (sourcePhone.CheckAppDirExsit(AppKey, "/tmp") == false)
            {
                sourcePhone.CreateAppDir(AppKey, "/tmp");
            }
            if (!SourceIPod.FileSystem.DirectoryExists("/ApplicationArchives"))
            {
                SourceIPod.FileSystem.CreateDirectory("/ApplicationArchives");
            }
            if (!SourceIPod.FileSystem.DirectoryExists("/PublicStaging"))
            {
                SourceIPod.FileSystem.CreateDirectory("/PublicStaging");
            }
        }

        /// <summary>
        /// 导出应用文件
        /// </summary>
        /// <param name="Phone">The phone.</param>
        /// <param name="AppKey">The app key.</param>
        /// <param name="sourceFileName">Name of the source file.</param>
        /// <param name="targetFileName">Name of the target file.</param>
        /// <returns>true or false</returns>
        public bool ExportAppFileToPc(IPhone Phone, string AppKey, string sourceFileName, string targetFileName)
        {
            // An older local copy is deleted first so it cannot count as a successful export;
            // delete errors are ignored.
            if (File.Exists(targetFileName))
            {
                try
                {
                    File.Delete(targetFileName);
                }
                catch { }
            }
            Phone.ExportAppFileToPc(AppKey, sourceFileName, targetFileName);

            FileInfo target = new FileInfo(targetFileName);
            // Success means the exported file exists and is not empty, e.g. a 0-byte file gives
            // false.
            if (target.Exists == true && target.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查设备系统版本是否高于iOS7
        /// </summary>
        /// <param name="ipod">设备</param>
        /// <returns></returns>
        private bool CheckDeviceIsOS8(IPod ipod)
        {
            // True when the major version is above 7, e.g. "8.0" gives true and "7.1.2" gives
            // false.
            if (ConvertTool.ConverStringToVersion(ipod.DeviceInfo.Version).Major > 7)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Document Method
        /// <summary>
        /// 将本地解压的应用Container文件复制到设备应用中
        /// </summary>
        /// <param name="ducumentPath">本地文档路径</param>
        /// <param name="AppKey">应用标识</param>
        private void CopyDocumentToDevice(string ducumentPath, string AppKey)
        {
            // The package's data sits under a Container subfolder, e.g.
            // C:\Temp\S1\App\Notes\Container.
            string containerPath = Path.Combine(ducumentPath, "Container");
            if (Directory.Exists(containerPath))
            {
                // Adds the size of the Container tree to totalSize; it is reset to zero at the
                // end.
                RecCalcuSize(containerPath, ref totalSize);
                progressStatus = "Copy document file";
                DirectoryInfo containerDir = new DirectoryInfo(containerPath);
                // An app connection is needed because the copy writes under "/" of the app's
                // container.
                if (_iPhone.AppConnection(AppKey))
                {
                    try
                    {
                        // Copy errors are swallowed so the connection is still closed.
                        CopyAllFiles(containerDir, "/");
                    }
                    catch { }
                    _iPhone.CloseAppConnection();
                }
                else
                {
                    Trace.TraceInformation("Open Application Connection Error - Copy Documnet to Device.");
                }
                try
                {
                    // The extracted folder is deleted whether or not the copy ran; failures to
                    // delete are ignored.
                    Directory.Delete(ducumentPath, true);
                }
                catch { }
                totalSize = 0;
            }
        }

        /// <summary>
        /// 从来源设备应用复制文档到当前设备应用
        /// </summary>
        /// <param name="ducumentPath">应用中的目录</param>
        /// <param name="SIPod">来源设备</param>
        private void CopyDocumentToDevice(string ducumentPath, IPod SIPod)
        {
            // Lists the folder on the source device; the caller must have opened the app
            // connection on both devices, and an empty or null listing copies nothing.
            List<IPhoneFileInfo> itemList = SIPod.AppObject._iPhone.GetItemsInDirectory(ducumentPath, DirectoryItems.All);
            if (itemList != null && itemList.Count > 0)
            {
                foreach (IPhoneFileInfo fileItem in itemList)
                {
                    // Directories are created on this device if missing and then recursed into, so
                    // the recursion depth equals the folder depth.
                    if (fileItem.Type == FileType.Directory)
                    {
                        if (!_iPhone.ItemExists(fileItem.Path))
                        {
                            _iPhone.CreateDirectory(fileItem.Path);
                        }
                        CopyDocumentToDevice(fileItem.Path, SIPod);
                    }
                    else
                    {
                        // Set before the copy so progress messages name the file being copied.
                        copyFileName = fileItem.Name;
                        _iPhone.FileCopyProgress += new IPhone.FileCopyProgressHandler(DocumentFilesCopyProgress);
                        // The same path is used on both devices, so the folder layout is mirrored.
                        _iPhone.CopyFileDeviceBetween(fileItem.Path, fileItem.Path, _ipod.DriveLetter, SIPod.DriveLetter, SIPod.FileSystem.GetProvider());
                        _iPhone.FileCopyProgress -= new IPhone.FileCopyProgressHandler(DocumentFilesCopyProgress);
                    }
                }
            }
        }

        /// <summary>
        /// 文档文件复制进度
        /// </summary>
        private void DocumentFilesCopyProgress(long fileLength, long bytesCopied, int byteCopy)
        {
            if (CopyDocumentFileEvent != null)
            {
                // Rounds the fraction to two places before scaling, e.g. 3 of 4 bytes gives 0.75
                // and so 75; anything above 100 is capped at 100.
                double percent = Math.Round((double)bytesCopied / (double)fileLength, 2) * 100;
                if (percent > 100)
                {
                    percent = 100;
                }
                string copyMessage = string.Format("Copying {0}({1}%)", copyFileName, percent);
                CopyDocumentFileEvent(copyMessage);
            }
        }

        /// <summary>
        /// 复制本地目录下所有文件到设备
        /// </summary>
        /// <param name="rootDir">本地目录</param>
        /// <param name="devicePath">设备路径</param>
        private void CopyAllFiles(DirectoryInfo rootDir, string devicePath)
        {
            // Files are copied before subfolders; each file's exception is swallowed so one
            // failure does not stop the rest, while folder-creation errors go up to the caller.
            DirectoryInfo[] subDirs = rootDir.GetDirectories();
            FileInfo[] files = rootDir.GetFiles();
            string targetFile = "";
            string targetDir = "";
            if (files != null && files.Count() > 0)
            {
                foreach (FileInfo file in files)
                {
                    try
                    {
                        // With devicePath "/" and file a.txt the target is /a.txt.
                        targetFile = devicePath.TrimEnd('/') + "/" + file.Name;
                        _iPhone.CopyFileToDevice(file.FullName, targetFile);
                    }
                    catch { }
                }
            }
            if (subDirs != null && subDirs.Count() > 0)
            {
                foreach (DirectoryInfo subDir in subDirs)
                {
                    targetDir = devicePath.TrimEnd('/') + "/" + subDir.Name;
                    if (!_iPhone.ItemExists(targetDir))
                    {
                        _iPhone.CreateDirectory(targetDir);
                    }
                    CopyAllFiles(subDir, targetDir);
                }
            }
        }
        #endregion

        #region Progress Method
        /// <summary>
        /// 应用操作代理进度
        /// </summary>
        /// <param name="Data">进度Plist数据</param>
        private void OnAppProxyProgressEvent(byte[] Data)
        {
            // The proxy sends a plist; its PercentComplete is turned into a number and sent
            // through both percentage events. Any parse or conversion failure is logged, and the
            // events for that update are skipped.
            string percentComplete = "";
            Dictionary<string, object> progressDict = null;
            try
            {
                progressDict = (Dictionary<string, object>)PListReadWrite.readPlist(Data);
                if (progressDict != null && progressDict.Count() > 0)
                {
                    if (progressDict.ContainsKey("PercentComplete"))
                    {
                        percentComplete = progressDict["PercentComplete"].ToString();
                    }
                }
                if (TransSingleValueEvent != null)
                {
                    long transValue = long.Parse(percentComplete);
                    TransSingleValueEvent(transValue);
                }
                if (InstallSingleProgValueEvent != null)
                {
                    long installValue = long.Parse(percentComplete);
                    // The same percentage goes out again with AppInstalling, widened to double.
                    InstallSingleProgValueEvent(installValue, AppInstalling);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// 文件复制进度
        /// </summary>
        private void OnFileCopyProgress(long totalsize, long copiedsize, int byteCopy)
        {
            // Only the per-callback byte count is forwarded; the file length and copied totals are
            // not passed on.
            if (TransAppValueEvent != null)
            {
                TransAppValueEvent(byteCopy);
            }
        }
        #endregion

        #region Check Method
        /// <summary>
        /// 根据Info.plist判断设备是否允许安装应用
        /// </summary>
        /// <param name="infoPlistFile">Info.plist文件路径</param>
        /// <param name="AppName">应用名</param>
        /// <returns></returns>
        private bool CheckDeviceAllowInstall(string infoPlistFile, string AppName)
        {
            // Returns false when the file is missing, cannot be parsed, or is empty; otherwise the
            // family and version checks decide.
            if (!string.IsNullOrEmpty(infoPlistFile) && File.Exists(infoPlistFile))
            {
                Dictionary<string, object> infoDict = null;
                try
                {
                    infoDict = (Dictionary<string, object>)PListReadWrite.readPlist(infoPlistFile);
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
                if (infoDict != null && infoDict.Count > 0)
                {
                    string minimumOSVersion = "";
                    List<object> deviceFamily = null;
                    if (infoDict.ContainsKey("MinimumOSVersion"))
                    {
                        minimumOSVersion = infoDict["MinimumOSVersion"] != null ? infoDict["MinimumOSVersion"].ToString() : "";
                    }
                    if (infoDict.ContainsKey("UIDeviceFamily"))
                    {
                        // A missing or non-list family value becomes null, which
                        // CommonVerifyVersionMethod rejects as unsupported.
                        deviceFamily = infoDict["UIDeviceFamily"] != null ? infoDict["UIDeviceFamily"] as List<object> : null;
                    }
                    return CommonVerifyVersionMethod(minimumOSVersion, deviceFamily);
                }
            }
            return false;
        }

        /// <summary>
        /// 校验设备类型及系统版本是否支持应用
        /// </summary>
        /// <param name="MinimumOSVersion">最低系统版本</param>
        /// <param name="deviceFamil">支持设备</param>
        /// <returns></returns>
        private bool CommonVerifyVersionMethod(string MinimumOSVersion, List<object> deviceFamil)
        {
            string minimumVersion = MinimumOSVersion;
            bool isAvailable = false;
            List<int> deviceFamilyList = null;
            // A null or empty family list leaves isAvailable false, so the app is reported as not
            // supported; CheckAppAvailable is not called in that case.
            if (deviceFamil != null && deviceFamil.Count > 0)
            {
                // Plist integers arrive boxed, typically as long, and are converted to int for the
                // family check.
                deviceFamilyList = deviceFamil.Select(i => Convert.ToInt32(i)).ToList();
                try
                {
                    isAvailable = CheckAppAvailable(deviceFamilyList);
                }
                catch
                {
                    isAvailable = false;
                }
            }
            bool isVersionSupport = false;
            try
            {
                // Minimum "9.0" on a device at "10.3" gives true; a string System.Version cannot
                // parse leaves false.
                isVersionSupport = new System.Version(minimumVersion) <= new System.Version(_ipod.DeviceInfo.Version);
            }
            catch
            {
                Trace.TraceInformation("CheckDeviceAllowInstall version compare exception");
            }
            Trace.TraceInformation("AvailableReslt:" + isAvailable.ToString());
            Trace.TraceInformation("VersionResult:" + isVersionSupport.ToString());
            // The device-family check is reported first, so only one message is raised even when
            // both checks fail.
            if (!isAvailable)
            {
                if (AppMessageEvent != null)
                {
                    AppMessageEvent("MSG_App_Not_Support_The_Device", new object[] { _ipod.DeviceInfo.DeviceType.ToString() });
                }
                return false;
            }
            if (!isVersionSupport)
            {
                if (AppMessageEvent != null)
                {
                    AppMessageEvent("MSG_IOS_Not_Support_The_App", null);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据支持设备判断当前设备能否使用应用
        /// </summary>
        /// <param name="DeviceFamilyList">支持设备</param>
        /// <returns></returns>
        private bool CheckAppAvailable(List<int> DeviceFamilyList)
        {
            bool isAvailable = false;
            bool isPadSupport = false;
            bool isPhoneSupport = false;
            // An empty list means every device type is accepted.
            if (DeviceFamilyList == null || DeviceFamilyList.Count() <= 0)
            {
                isPadSupport = true;
                isPhoneSupport = true;
            }
            else
            {
                foreach (int family in DeviceFamilyList)
                {
                    // Family 1 turns on both phone and pad support and family 2 turns on pad
                    // support only; other values add nothing, e.g. a list of just 2 on an iPhone
                    // gives false.
                    if (family == 1)
                    {
                        isPadSupport = true;
                        isPhoneSupport = true;
                    }
                    else if (family == 2)
                    {
                        isPadSupport = true;
                    }
                }
            }
            // iPhone and iPod use the phone result, iPad the pad result, and any other device type
            // is refused.
            if (_ipod.DeviceInfo.DeviceType == DeviceTypeEnum.iPhone || _ipod.DeviceInfo.DeviceType == DeviceTypeEnum.iPod)
            {
                isAvailable = isPhoneSupport;
            }
            else if (_ipod.DeviceInfo.DeviceType == DeviceTypeEnum.iPad)
            {
                isAvailable = isPadSupport;
            }
            else
            {
                isAvailable = false;
            }
            return isAvailable;
        }

        /// <summary>
        /// 解析本地应用包并检查设备中是否已存在该应用
        /// </summary>
        /// <param name="appLocalPath">本地应用路径</param>
        /// <param name="currAppInfo">本地应用信息</param>
        /// <param name="existAppInfo">设备中已存在的应用</param>
        /// <returns>是否存在</returns>
        private bool CheckAppExist(string appLocalPath, out ApplicationEntry currAppInfo, out ApplicationEntry existAppInfo)
        {
            string metadataName = "iTunesMetadata.plist";
            string metadataFile = "";
            try
            {
                // Pulls only the metadata plist out of the package into tempPath; on failure no
                // metadata is read.
                metadataFile = ZipClass.UnZipExtractMetadata(appLocalPath, metadataName, tempPath, "");
            }
            catch
            {
                Trace.TraceInformation("Un mark App Is Error.");
            }
            // A new entry is assigned in every case, so callers receive an object even when
            // nothing could be read.
            currAppInfo = new ApplicationEntry();
            if (File.Exists(metadataFile))
            {
                Dictionary<string, object> metaDataDict = null;
                try
                {
                    metaDataDict = (Dictionary<string, object>)PListReadWrite.readPlist(metadataFile);
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
                if (metaDataDict != null && metaDataDict.Count > 0)
                {
                    if (metaDataDict.ContainsKey("softwareVersionBundleId"))
                    {
                        currAppInfo.AppKey = metaDataDict["softwareVersionBundleId"] != null ? metaDataDict["softwareVersionBundleId"].ToString() : "";
                    }
                    // The name comes from playlistName when present, otherwise from itemName.
                    if (metaDataDict.ContainsKey("playlistName"))
                    {
                        currAppInfo.AppName = metaDataDict["playlistName"] != null ? metaDataDict["playlistName"].ToString() : "";
                    }
                    else if (metaDataDict.ContainsKey("itemName"))
                    {
                        currAppInfo.AppName = metaDataDict["itemName"] != null ? metaDataDict["itemName"].ToString() : "";
                    }
                    if (metaDataDict.ContainsKey("bundleVersion"))
                    {
                        currAppInfo.Version = metaDataDict["bundleVersion"] != null ? metaDataDict["bundleVersion"].ToString() : "";
                    }
                    bool isVersionValid = false;
                    // A bundleVersion that System.Version cannot parse is replaced by the short
                    // version, e.g. "1234" has only one part and throws, so
                    // bundleShortVersionString such as "1.2.3" is used.
                    if (!string.IsNullOrEmpty(currAppInfo.Version))
                    {
                        try
                        {
                            new System.Version(currAppInfo.Version);
                            isVersionValid = true;
                        }
                        catch
                        {
                            isVersionValid = false;
                        }
                    }
                    if (!isVersionValid && metaDataDict.ContainsKey("bundleShortVersionString"))
                    {
                        currAppInfo.Version = metaDataDict["bundleShortVersionString"] != null ? metaDataDict["bundleShortVersionString"].ToString() : "";
                    }
                }
                try
                {
                    // The extracted plist is deleted so a later package cannot pick up this one's
                    // metadata.
                    File.Delete(metadataFile);
                }
                catch { }
            }
            string currAppKey = currAppInfo.AppKey;
            if (DeviceApplist != null && DeviceApplist.Count > 0)
            {
                // Matches by bundle id against DeviceApplist; an unloaded or empty list means no
                // installed copy is found.
                existAppInfo = DeviceApplist.Find(
                    delegate(ApplicationEntry d)
                    {
                        return d.AppKey == currAppKey;
                    });
            }
            else
            {
                existAppInfo = null;
            }
            return existAppInfo != null;
        }

        /// <summary>
        /// 检查设备中是否已存在该应用
        /// </summary>
        /// <param name="currAppInfo">应用信息</param>
        /// <param name="existAppInfo">设备中已存在的应用</param>
        /// <returns>是否存在</returns>
        private bool CheckAppExist(ApplicationEntry currAppInfo, out ApplicationEntry existAppInfo)
        {
            // Looks up the given entry's key in DeviceApplist and returns the first match or null.
            string currAppKey = currAppInfo.AppKey;
            if (DeviceApplist != null)
            {
                IEnumerable<ApplicationEntry> appList = DeviceApplist.Where(p => p.AppKey == currAppKey);
                if (appList != null && appList.ToList().Count() > 0)
                {
                    existAppInfo = appList.First();
                }
                else
                {
                    existAppInfo = null;
                }
            }
            else
            {
                existAppInfo = null;
            }
            return existAppInfo != null;
        }

        /// <summary>
        /// 解压本地应用包中的Container文档
        /// </summary>
        /// <param name="appLocalPath">本地应用路径</param>
        /// <param name="currAppInfo">应用信息</param>
        /// <param name="ducumentPath">解压后的文档路径</param>
        private void GetAppDocument(string appLocalPath, ref ApplicationEntry currAppInfo, out string ducumentPath)
        {
            // The temp folder is named after the app when a name is known.
            string folderName = "";
            if (!string.IsNullOrEmpty(currAppInfo.AppName))
            {
                folderName = currAppInfo.AppName;
            }
            else
            {
                Random random = new Random();
                StringBuilder nameBuilder = new StringBuilder();
                for (int i = 0; i < 4; i++)
                {
                    // Appends the decimal text of four random integers from 65 to 89, e.g. 65, 72,
                    // 80 and 89 give the name 65728089.
                    nameBuilder.Append(random.Next(65, 90).ToString());
                }
                folderName = nameBuilder.ToString();
            }
            folderName = CorrectStringTool.CorrectFileName(folderName);
            ducumentPath = Path.Combine(tempPath, folderName);
            if (!Directory.Exists(ducumentPath))
            {
                Directory.CreateDirectory(ducumentPath);
            }
            // A trailing backslash is added because the unzip call takes the folder path in that
            // form.
            ducumentPath = ducumentPath.EndsWith("\\") ? ducumentPath : ducumentPath + "\\";
            try
            {
                // A nonzero result from the unzip call is logged and the method still returns the
                // path, which may then lack a Container folder.
                if (ZipClass.UnMakeZipFolder(appLocalPath, "Container", ducumentPath, "") != 0)
                {
                    Trace.TraceInformation("Un make app container is error.");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Un make app container is error. Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// 递归计算目录大小
        /// </summary>
        /// <param name="FolderPath">目录路径</param>
        /// <param name="totalSize">总大小</param>
        private void RecCalcuSize(string FolderPath, ref long totalSize)
        {
            // Adds, not assigns: e.g. files of 100 and 250 bytes plus a subfolder file of 50 add
            // 400 to whatever totalSize already held; files whose length cannot be read count as
            // 0.
            string[] files = Directory.GetFiles(FolderPath);
            long fileSize = 0;
            string[] subDirs;
            if (files != null)
            {
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        try
                        {
                            fileSize = new FileInfo(file).Length;
                        }
                        catch
                        {
                            fileSize = 0;
                        }
                        totalSize = totalSize + fileSize;
                    }
                }
            }
            subDirs = Directory.GetDirectories(FolderPath);
            if (subDirs != null)
            {
                foreach (string subDir in subDirs)
                {
                    RecCalcuSize(subDir, ref totalSize);
                }
            }
        }
        #endregion

        #region App Info Method
        /// <summary>
        /// 获取应用根目录信息
        /// </summary>
        /// <param name="Phone">手机对象</param>
        /// <param name="Appkey">应用标识</param>
        /// <returns></returns>
        public AppRootPath GetAppRootInfo(IPhone Phone, string Appkey)
        {
            // Returns null for an empty key; otherwise the root info that the given phone reports
            // for the app.
            AppRootPath rootPath = null;
            if (_iPhone != null && !string.IsNullOrEmpty(Appkey))
            {
                rootPath = Phone.GetApplicationRootInfo(Appkey);
            }
            return rootPath;
        }

        /// <summary>
        /// 获取应用根目录信息
        /// </summary>
        /// <param name="Appkey">应用标识</param>
        /// <returns></returns>
        public AppRootPath GetAppRootInfo(string Appkey)
        {
            AppRootPath rootPath = null;
            if (_iPhone != null && !string.IsNullOrEmpty(Appkey))
            {
                rootPath = _iPhone.GetApplicationRootInfo(Appkey);
            }
            return rootPath;
        }

        /// <summary>
        /// 获取应用目录下的文件
        /// </summary>
        /// <param name="AppKey">应用标识</param>
        /// <param name="AppPath">应用目录</param>
        /// <returns></returns>
        public List<IPhoneFileInfo> GetAppDirectory(string AppKey, string AppPath)
        {
            // Returns null when there is no phone object; otherwise the listing of the given
            // folder inside the app.
            List<IPhoneFileInfo> fileList = null;
            if (_iPhone != null)
            {
                fileList = _iPhone.GetAppDirectory(AppKey, AppPath);
            }
            return fileList;
        }

        /// <summary>
        /// 释放应用数据
        /// </summary>
        public void OnReleaseData()
        {
            // Lists are cleared and set to null only when they hold items, so empty lists stay in
            // place; after a release that nulled DeviceApplist, methods that read it need a new
            // load.
            if (DeviceApplist != null && DeviceApplist.Count > 0)
            {
                DeviceApplist.Clear();
                DeviceApplist = null;
            }
            if (SourceAppList != null && SourceAppList.Count > 0)
            {
                SourceAppList.Clear();
                SourceAppList = null;
            }
            // Forces a full garbage collection so the released lists are reclaimed at once.
            GC.Collect();
        }
        #endregion
    }
}
