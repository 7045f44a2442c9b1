/*
 * Manages apps on one connected iOS device. It reads and caches the installed-app list from device
 * plists, and installs an app archive by staging it under /PublicStaging and running the install
 * proxy. It also uninstalls apps and moves files between the PC and an app's container. Parsing
 * the device list fills DeviceApplist, which InstallApplication and RemoveApplication consult to
 * decide whether an app is already present. Install, uninstall and archive removal set IsFinish to
 * false before the proxy call and back to true after it, because that setter opens and closes the
 * proxy service whose socket_fd those calls pass on. Progress and outcomes reach the caller only
 * through the public events, and a running install is cancelled through its token when the thread
 * is skipped.
 */
using calriVio.Core.iTunesAPI;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ZIP;
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.DeviceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace calriVio.Core.iTunesSupport.Application
{
    /// <summary>
    /// Builds on ThreadControl: base.IsSkip is read after an archive copy, and
    /// OnCurretnThreadSkiped is overridden to cancel the current install. Per-operation results
    /// such as ConfirmResult, SuccessResult and AppInstalling live in fields that every operation
    /// on the instance shares.
    /// </summary>
    public class AppManager : ThreadControl
    {
        /// <summary>
        /// Device handle that every operation goes through. It stays null when the constructor
        /// receives null, and the guarded query methods then return null, false or an empty list.
        /// </summary>
        protected IPhone _iPhone;
        /// <summary>
        /// Outcome of the last overwrite decision in InstallApplication, taken from
        /// AppCofirmMessageEvent's return value or set directly. Because it is a field, a branch
        /// that doesn't assign it keeps the value from the previous call.
        /// </summary>
        public bool ConfirmResult;
        /// <summary>
        /// True only while the install proxy is running with a positive socket_fd; the IsFinish
        /// setter keeps it in step.
        /// </summary>
        public bool StartServiceStatus;
        /// <summary>
        /// Service handle returned by AppStartInstallProxy and handed back to AppStopInstallProxy
        /// when IsFinish becomes true.
        /// </summary>
        private long service;
        /// <summary>
        /// Proxy socket passed to install, uninstall and archive removal. It is 0 whenever the
        /// proxy is not started.
        /// </summary>
        public long socket_fd;
        /// <summary>
        /// App being installed right now. The copy and install progress events report it, and a
        /// thread skip cancels its token.
        /// </summary>
        private AppModel AppInstalling;
        private bool SuccessResult;
        /// <summary>
        /// Set by ResetDocumentSize so that the next GetDocumentSize re-reads sizes from the
        /// device. It starts false, so a lookup made before any reset finds no cache and returns
        /// -1.
        /// </summary>
        private bool isGetSize;
        /// <summary>
        /// Cache of document sizes keyed by app key, filled by GetDocumentSizeDict.
        /// </summary>
        private Dictionary<string, long> _appSizeDict;
        /// <summary>
        /// Byte total for the document copy. RecCalcuSize sums into it, and it is zeroed after each
        /// document copy; install and both removal methods also reset it together with copiedSize
        /// and singleFileSurplusSize.
        /// </summary>
        private long totalSize;
        private long copiedSize;
        private long singleFileSurplusSize;
        /// <summary>
        /// Helper over the same device, used for display names and icons. It is null when the
        /// constructor got no device, and GetAppIcon then returns null.
        /// </summary>
        private AppInfoTools appInfoTools;
        /// <summary>
        /// Opens or closes the install proxy as a side effect: false starts it and true stops it.
        /// Callers set false right before an install, uninstall or archive removal and true right
        /// after.
        /// </summary>
        public bool IsFinish
        {
            get
            {
                return this._isFinish;
            }
            set
            {
                // Finishing zeroes socket_fd and stops the proxy only if it was started, so
                // setting true twice stops the service once.
                if (value)
                {
                    this.socket_fd = 0L;
                    if (this.StartServiceStatus)
                    {
                        this._iPhone.AppStopInstallProxy(this.service);
                    }
                    this.StartServiceStatus = false;
                }
                else
                {
                    // Starting is retried once. After two failures socket_fd and
                    // StartServiceStatus are cleared, so the following proxy call runs with socket
                    // 0.
                    bool started = this._iPhone.AppStartInstallProxy(out this.socket_fd, out this.service);
                    if (!started)
                    {
                        started = this._iPhone.AppStartInstallProxy(out this.socket_fd, out this.service);
                    }
                    if (!started)
                    {
                        this.socket_fd = 0L;
                        this.StartServiceStatus = false;
                    }
                    else
                    {
                        // A start that reports success but returns a socket of 0 or less still
                        // counts as not started.
                        this.StartServiceStatus = (this.socket_fd > 0L);
                    }
                }
                // _isFinish is stored after the proxy state is updated, so the getter reflects the
                // last value set even when starting failed.
                this._isFinish = value;
            }
        }
        /// <summary>
        /// Cached list of user apps. ParseAppList clears and refills it, LoadDeviceApps rebuilds
        /// it, RemoveApplication removes entries from it, and OnReleaseData may set it to null.
        /// </summary>
        public List<ApplicationEntry> DeviceApplist
        {
            get
            {
                return this._deviceApplist;
            }
            set
            {
                this._deviceApplist = value;
            }
        }
        /// <summary>
        /// List held for callers; within this class only OnReleaseData touches it, clearing it and
        /// setting it to null.
        /// </summary>
        public List<ApplicationEntry> SourceAppList
        {
            get
            {
                return this._sourceAppList;
            }
            set
            {
                this._sourceAppList = value;
            }
        }

        /// <summary>
        /// Events carry progress and results to the caller. Each is raised only when a handler is
        /// attached, and AppCofirmMessageEvent's return value decides whether an install on top of
        /// an existing app goes ahead.
        /// </summary>
        public event AppProgressMessageHandle AppProgressMessageEvent;
        public event InstallSuccessEventHandle InstallSuccesEvent;
        public event AppCofirmMessageHandle AppCofirmMessageEvent;
        public event AppMessageHandle AppMessageEvent;
        public event TransAppValueHanlder TransAppValueEvent;
        public event TransSingleValueHanlder TransSingleValueEvent;
        public event TransSingleProgValueHanlder TransSingleProgValueEvent;
        public event InstallSingleProgValueHanlder InstallSingleProgValueEvent;
        public event AppCompleteHandle AppCompleteEvent;
        public event CopyCompleteHandle CopyCompleteEvent;
        public event CopyDocumentFileHandler CopyDocumentFileEvent;
        public event UpdateSingleAppStepHandle UpdateSingleAppStepEvent;
        /// <summary>
        /// Raises AppMessageEvent with a message id and its arguments when a handler is attached.
        /// </summary>
        private void OnAppMessageEvent(string MessID, params object[] Parms)
        {
            if (this.AppMessageEvent != null)
            {
                this.AppMessageEvent(MessID, Parms);
            }
        }
        public AutoResetEvent _EventSemaphore = new AutoResetEvent(false);        
        private string copyFileName = "";
        private bool _isFinish = true;
        private string tempPath = "";
        private string progressStatus = "";
        private List<ApplicationEntry> _deviceApplist = new List<ApplicationEntry>();
        private List<ApplicationEntry> _sourceAppList = new List<ApplicationEntry>();
        /// <summary>
        /// Device-dependent setup happens only for a non-null iPhone. The temp folder is created
        /// here, so install scratch paths exist before any operation runs.
        /// </summary>
        public AppManager(IPhone iPhone)
        {
            if (iPhone != null)
            {
                this._iPhone = iPhone;

                appInfoTools = new AppInfoTools(_iPhone);
                this.CreateAppTempPath();
            }
        }
        /// <summary>
        /// Refreshes DeviceApplist as a side effect, because GetAppInfos reparses the device list.
        /// The key match ignores case, so "Com.Example.App" matches "com.example.app".
        /// </summary>
        public bool IsAppExist(string appKey)
        {
            return this._iPhone != null && (this.GetAppInfos() ?? new List<ApplicationEntry>()).FirstOrDefault(p => p.AppKey.ToLower() == appKey.ToLower()) != null;
        }
        /// <summary>
        /// User apps only. Returns an empty list when there is no device, but null when
        /// ParseAppList fails.
        /// </summary>
        public List<ApplicationEntry> GetAppInfos()
        {
            if (this._iPhone == null)
            {
                return new List<ApplicationEntry>();
            }
            return this.ParseAppList(false);
        }
        /// <summary>
        /// Builds "&lt;program temp for this serial&gt;/App" and creates it if absent. Install
        /// metadata and document containers are extracted beneath it.
        /// </summary>
        private void CreateAppTempPath()
        {
            this.tempPath = ApplicationTool.GetProgramTempPath(this._iPhone.SerialNumber);
            this.tempPath = Path.Combine(this.tempPath, "App");
            if (!Directory.Exists(this.tempPath))
            {
                Directory.CreateDirectory(this.tempPath);
            }
        }
        /// <summary>
        /// Reads the device's app plist and parses it. For user apps (false), DeviceApplist is
        /// cleared before the read and refilled after it, so a failed read leaves it empty. A
        /// system-app read leaves the cache untouched. Returns null when the device returns no
        /// content or any step throws.
        /// </summary>
        public List<ApplicationEntry> ParseAppList(bool isSystemApp)
        {
            List<ApplicationEntry> result = null;
            if (this._iPhone != null)
            {
                try
                {
                    if (!isSystemApp)
                    {
                        if (this.DeviceApplist == null)
                        {
                            this.DeviceApplist = new List<ApplicationEntry>();
                        }
                        this.DeviceApplist.Clear();
                    }
                    // The content may come as a binary plist; PraseAppXml converts it to XML
                    // before reading it.
                    byte[] applicationContent = this._iPhone.GetApplicationContent(isSystemApp);
                    if (applicationContent != null)
                    {
                        result = this.PraseAppXml(applicationContent);
                        if (!isSystemApp)
                        {
                            this.DeviceApplist.AddRange(result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
            }
            return result;
        }
        /// <summary>
        /// The argument is ignored. Any call marks the cache stale so that the next GetDocumentSize
        /// fetches fresh sizes.
        /// </summary>
        public void ResetDocumentSize(bool isReset)
        {
            this.isGetSize = true;
        }
        /// <summary>
        /// Returns the app's DynamicDiskUsage, or -1 when the cache is missing or lacks the key.
        /// The flag is cleared before the fetch, so one reset causes one device read no matter how
        /// many keys are asked for afterwards.
        /// </summary>
        public long GetDocumentSize(string key)
        {
            long result = -1L;
            if (this.isGetSize)
            {
                this.isGetSize = false;
                this._appSizeDict = this.GetDocumentSizeDict();
            }
            if (this._appSizeDict != null && this._appSizeDict.ContainsKey(key))
            {
                result = this._appSizeDict[key];
            }
            return result;
        }
        /// <summary>
        /// Maps each app key to its DynamicDiskUsage from the device. Apps without that field are
        /// left out, so GetDocumentSize returns -1 for them, while a present but null value becomes
        /// 0. The value must be boxed as long for the cast to succeed.
        /// </summary>
        private Dictionary<string, long> GetDocumentSizeDict()
        {
            Dictionary<string, long> sizeDict = new Dictionary<string, long>();
            byte[] appDocumentSizeContent = this._iPhone.GetApplicationDocumentSize();
            Dictionary<string, object> plist = null;
            try
            {
                byte[] xmlData = this._iPhone.FormatPlistToXMLData(appDocumentSizeContent);
                if (xmlData != null && xmlData.Length != 0)
                {
                    plist = (PListReadWrite.readPlist(xmlData) as Dictionary<string, object>);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            if (plist != null && plist.Count > 0)
            {
                foreach (KeyValuePair<string, object> item in plist)
                {
                    Dictionary<string, object> appInfo = item.Value as Dictionary<string, object>;
                    if (appInfo != null && appInfo.Count > 0 && appInfo.ContainsKey("DynamicDiskUsage"))
                    {
                        long documentSize = (appInfo["DynamicDiskUsage"] != null) ? ((long)appInfo["DynamicDiskUsage"]) : 0L;
                        sizeDict.Add(item.Key, documentSize);
                    }
                }
            }
            return sizeDict;
        }
        /// <summary>
        /// Turns plist bytes into a dictionary. Returns null when conversion yields nothing, when
        /// the root is not a dictionary, or when anything throws.
        /// </summary>
        public Dictionary<string, object> ReadMateDate(byte[] Bytes)
        {
            Dictionary<string, object> result;
            try
            {
                byte[] xmlData = this._iPhone.FormatPlistToXMLData(Bytes);
                if (xmlData != null && xmlData.Length != 0)
                {
                    result = (PListReadWrite.readPlist(xmlData) as Dictionary<string, object>);
                    return result;
                }
                result = null;
                return result;
            }
            catch
            {
                result = null;
                return result;
            }
        }
        /// <summary>
        /// Builds one ApplicationEntry per top-level plist key. An entry whose value is not a
        /// dictionary still appears, with only AppKey set. A parse failure is traced and yields an
        /// empty list, not null.
        /// </summary>
        private List<ApplicationEntry> PraseAppXml(byte[] XmlBytes)
        {
            List<ApplicationEntry> appList = new List<ApplicationEntry>();
            Dictionary<string, object> plist = null;
            try
            {
                byte[] xmlData = this._iPhone.FormatPlistToXMLData(XmlBytes);
                if (xmlData != null && xmlData.Length != 0)
                {
                    // Each byte 8 (ASCII backspace) is replaced with 32 (a space) before parsing.
                    // XML 1.0 does not allow that control character, so a document containing it
                    // is not well-formed and could not be read.
                    for (int i = 0; i < xmlData.Length; i++)
                    {
                        if (xmlData[i] == 8)
                        {
                            xmlData[i] = 32;
                        }
                    }
                    plist = (PListReadWrite.readPlist(xmlData) as Dictionary<string, object>);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            if (plist != null && plist.Count > 0)
            {
                // Read once before the loop and used by the file-sharing rule at the end of each
                // entry.
                Version deviceVersion = this._iPhone.Device_VERSION;
                foreach (KeyValuePair<string, object> item in plist)
                {
                    ApplicationEntry applicationEntry = new ApplicationEntry();
                    applicationEntry.AppKey = item.Key;
                    Dictionary<string, object> appInfo = item.Value as Dictionary<string, object>;
                    if (appInfo != null && appInfo.Count > 0)
                    {
                        // The display name wins over the bundle name. If neither key exists,
                        // AppName stays unset.
                        if (appInfo.ContainsKey("CFBundleDisplayName"))
                        {
                            applicationEntry.AppName = ((appInfo["CFBundleDisplayName"] != null) ? appInfo["CFBundleDisplayName"].ToString() : "");
                        }
                        else if (appInfo.ContainsKey("CFBundleName"))
                        {
                            applicationEntry.AppName = ((appInfo["CFBundleName"] != null) ? appInfo["CFBundleName"].ToString() : "");
                        }
                        if (appInfo.ContainsKey("CFBundleVersion"))
                        {
                            applicationEntry.Version = ((appInfo["CFBundleVersion"] != null) ? appInfo["CFBundleVersion"].ToString() : "");
                        }
                        if (appInfo.ContainsKey("MinimumOSVersion"))
                        {
                            applicationEntry.MinimumOSVersion = ((appInfo["MinimumOSVersion"] != null) ? appInfo["MinimumOSVersion"].ToString() : "");
                        }
                        if (appInfo.ContainsKey("UIDeviceFamily"))
                        {
                            object deviceFamily = appInfo["UIDeviceFamily"];
                            if (deviceFamily != null && deviceFamily is List<object>)
                            {
                                applicationEntry.UIDeviceFamily = (deviceFamily as List<object>);
                            }
                        }
                        if (appInfo.ContainsKey("CFBundleShortVersionString"))
                        {
                            applicationEntry.ShortVersion = ((appInfo["CFBundleShortVersionString"] != null) ? appInfo["CFBundleShortVersionString"].ToString() : "");
                        }
                        if (appInfo.ContainsKey("SignerIdentity"))
                        {
                            applicationEntry.APPSignerIdentity = ((appInfo["SignerIdentity"] != null) ? appInfo["SignerIdentity"].ToString() : "");
                        }
                        if (appInfo.ContainsKey("StaticDiskUsage"))
                        {
                            applicationEntry.AppSize = ((appInfo["StaticDiskUsage"] != null) ? ((long)appInfo["StaticDiskUsage"]) : 0L);
                        }
                        if (appInfo.ContainsKey("DynamicDiskUsage"))
                        {
                            applicationEntry.DocumentSize = ((appInfo["DynamicDiskUsage"] != null) ? ((long)appInfo["DynamicDiskUsage"]) : 0L);
                        }
                        if (appInfo.ContainsKey("UIDeviceFamily"))
                        {
                            // OfType keeps only entries boxed as long, so [1, 2] stored as longs
                            // gives {1, 2}. A null value gives new long[2], which is {0, 0}.
                            applicationEntry.SupportDeivce = ((appInfo["UIDeviceFamily"] != null) ? ((List<object>)appInfo["UIDeviceFamily"]).OfType<long>().ToArray<long>() : new long[2]);
                        }
                        // iTunesMetadata is itself plist data stored as bytes, so it is parsed
                        // separately. Errors there are traced, and the rest of the entry is kept.
                        if (appInfo.ContainsKey("iTunesMetadata"))
                        {
                            applicationEntry.iTunesMetadata = ((appInfo["iTunesMetadata"] != null) ? ((byte[])appInfo["iTunesMetadata"]) : null);
                            try
                            {
                                Dictionary<string, object> metadata = PListReadWrite.readPlist(applicationEntry.iTunesMetadata) as Dictionary<string, object>;
                                if (metadata != null)
                                {
                                    // The metadata's bundleVersion is used only when
                                    // CFBundleVersion gave nothing.
                                    if (string.IsNullOrEmpty(applicationEntry.Version) && metadata.ContainsKey("bundleVersion"))
                                    {
                                        applicationEntry.Version = metadata["bundleVersion"].ToString();
                                    }
                                    if (metadata.ContainsKey("genreId"))
                                    {
                                        applicationEntry.AppGenreID = metadata["genreId"].ToString();
                                    }
                                    if (metadata.ContainsKey("itemId"))
                                    {
                                        // A store id above int.MaxValue does not fit TrackId and
                                        // leaves it 0; the rest of the metadata is still read.
                                        int.TryParse(metadata["itemId"].ToString(), out int trackId);
                                        applicationEntry.TrackId = trackId;
                                    }
                                    if (metadata.ContainsKey("s"))
                                    {
                                        applicationEntry.AppStroreFront = metadata["s"].ToString();
                                    }
                                    // The account id comes from downloadInfo/accountInfo/AppleID,
                                    // then from a top-level AppleID, then from apple-id. Once
                                    // downloadInfo exists, the other two are not consulted even if
                                    // it lacks accountInfo. Spaces and plus signs are removed, so
                                    // "a b+c" becomes "abc".
                                    if (metadata.ContainsKey("com.apple.iTunesStore.downloadInfo"))
                                    {
                                        Dictionary<string, object> downloadInfo = (Dictionary<string, object>)metadata["com.apple.iTunesStore.downloadInfo"];
                                        if (downloadInfo.ContainsKey("accountInfo"))
                                        {
                                            Dictionary<string, object> accountInfo =
                                                (Dictionary<string, object>)downloadInfo["accountInfo"];
                                            if (accountInfo.ContainsKey("AppleID"))
                                            {
                                                applicationEntry.AppStoreID = accountInfo["AppleID"].ToString().Replace(" ", "");
                                                applicationEntry.AppStoreID = applicationEntry.AppStoreID.Replace("+", "");
                                            }
                                        }
                                    }
                                    else if (metadata.ContainsKey("AppleID"))
                                    {
                                        applicationEntry.AppStoreID = metadata["AppleID"].ToString().Replace(" ", "");
                                        applicationEntry.AppStoreID = applicationEntry.AppStoreID.Replace("+", "");
                                    }
                                    else if (metadata.ContainsKey("apple-id"))
                                    {
                                        applicationEntry.AppStoreID = metadata["apple-id"].ToString().Replace(" ", "");
                                        applicationEntry.AppStoreID = applicationEntry.AppStoreID.Replace("+", "");
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex2.StackTrace, ex2.Message));
                            }
                        }
                        // AppGroupKey is set only when the groups value is a list; any other shape
                        // is traced and ignored.
                        if (appInfo.ContainsKey("Entitlements"))
                        {
                            Dictionary<string, object> entitlements =
                                appInfo["Entitlements"] as Dictionary<string, object>;
                            if (entitlements.ContainsKey("com.apple.security.application-groups"))
                            {
                                if (entitlements["com.apple.security.application-groups"] is List<object>)
                                {
                                    applicationEntry.AppGroupKey = ((entitlements["com.apple.security.application-groups"] != null) ? (entitlements["com.apple.security.application-groups"] as List<object>) : null);
                                }
                                else
                                {
                                    Trace.TraceInformation("Read AppGroupKey failed");
                                }
                            }
                        }
                        if (appInfo.ContainsKey("CFBundleDocumentTypes"))
                        {
                            List<object> documentTypes = appInfo["CFBundleDocumentTypes"] as List<object>;
                            if (documentTypes != null)
                            {
                                applicationEntry.CFBundleDocumentTypes = documentTypes;
                            }
                        }
                        // On devices above 8.4, AppShareOpen follows UIFileSharingEnabled and
                        // stays unset when the key is absent; at 8.4 and below it is always true.
                        // System.Version ranks a missing part below 0, so a device version of
                        // 8.4.0 counts as above 8.4 while 8.4 does not.
                        if (deviceVersion > new Version("8.4"))
                        {
                            if (appInfo.ContainsKey("UIFileSharingEnabled"))
                            {
                                applicationEntry.AppShareOpen = ((appInfo["UIFileSharingEnabled"] != null) ? Convert.ToBoolean(appInfo["UIFileSharingEnabled"]) : false);
                            }
                        }
                        else
                        {
                            applicationEntry.AppShareOpen = true;
                        }
                    }
                    appList.Add(applicationEntry);
                }
            }
            return appList;
        }
        /// <summary>
        /// Returns the user-app list. It first reparses the device plist; if that yields any apps,
        /// they are returned at once, since DeviceApplist already holds them, and the display-name
        /// lookup is skipped. Otherwise it reads the agent's app dictionary, rebuilds DeviceApplist
        /// and fills names through appInfoTools. Returns null when there is no device or a read
        /// fails.
        /// </summary>
        public List<ApplicationEntry> LoadDeviceApps(bool isLoadName)
        {
            if (this._iPhone == null)
            {
                return null;
            }
            List<ApplicationEntry> parsedApps = new List<ApplicationEntry>();
            parsedApps = this.ParseAppList(false);
            // Null, rather than an empty list, signals a failed read, so callers can tell the two
            // apart.
            if (parsedApps == null)
            {
                Trace.TraceError("Read Device Apps XML Is Error.");
                return null;
            }
            Dictionary<string, object> appsInfo = null;
            if (parsedApps.Any<ApplicationEntry>())
            {
                return parsedApps;
            }
            try
            {
                appsInfo = this._iPhone.AgentReadAppsInfo();
            }
            catch (Exception ex)
            {
                appsInfo = null;
                Trace.TraceError("Read Device Application Exception. Exception:" + ex.Message);
            }
            if (appsInfo == null)
            {
                Trace.TraceError("Read Device Apps Dictionary Is Error.");
                return null;
            }
            // From here DeviceApplist is rebuilt from agent data. Only keys that also appear in
            // parsedApps are kept, and their fields are overwritten with the agent's values.
            this.DeviceApplist.Clear();
            using (Dictionary<string, object>.Enumerator enumerator = appsInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, object> item = enumerator.Current;
                    ApplicationEntry applicationEntry = parsedApps.Find((ApplicationEntry a) => a.AppKey == item.Key);
                    if (applicationEntry != null)
                    {
                        if (item.Value is Dictionary<string, object>)
                        {
                            Dictionary<string, object> appInfo = item.Value as Dictionary<string, object>;
                            if (appInfo.ContainsKey("StaticDiskUsage"))
                            {
                                applicationEntry.AppSize = ((appInfo["StaticDiskUsage"] != null) ? ((long)appInfo["StaticDiskUsage"]) : 0L);
                            }
                            if (appInfo.ContainsKey("DynamicDiskUsage"))
                            {
                                applicationEntry.DocumentSize = ((appInfo["DynamicDiskUsage"] != null) ? ((long)appInfo["DynamicDiskUsage"]) : 0L);
                            }
                            if (appInfo.ContainsKey("CFBundleDisplayName"))
                            {
                                applicationEntry.AppName = ((appInfo["CFBundleDisplayName"] != null) ? appInfo["CFBundleDisplayName"].ToString() : "");
                            }
                            if (appInfo.ContainsKey("CFBundleShortVersionString"))
                            {
                                applicationEntry.ShortVersion = ((appInfo["CFBundleShortVersionString"] != null) ? appInfo["CFBundleShortVersionString"].ToString() : "");
                            }
                            if (appInfo.ContainsKey("CFBundleVersion"))
                            {
                                applicationEntry.Version = ((appInfo["CFBundleVersion"] != null) ? appInfo["CFBundleVersion"].ToString() : "");
                            }
                            if (appInfo.ContainsKey("MinimumOSVersion"))
                            {
                                applicationEntry.MinimumOSVersion = ((appInfo["MinimumOSVersion"] != null) ? appInfo["MinimumOSVersion"].ToString() : "");
                            }
                            if (appInfo.ContainsKey("UIDeviceFamily"))
                            {
                                object deviceFamily = appInfo["UIDeviceFamily"];
                                if (deviceFamily != null && deviceFamily is List<object>)
                                {
                                    applicationEntry.UIDeviceFamily = (deviceFamily as List<object>);
                                }
                            }
                        }
                        this.DeviceApplist.Add(applicationEntry);
                    }
                }
            }
            // Names are taken from appInfoTools after GetDeskTopAppNames has loaded them. An
            // exception is traced and leaves the names not yet reached as they were.
            if (this.DeviceApplist != null && this.DeviceApplist.Count > 0)
            {
                try
                {
                    appInfoTools.GetDeskTopAppNames(isLoadName);
                    foreach (ApplicationEntry app in this.DeviceApplist)
                    {
                        app.AppName = appInfoTools.GetAppDisplayName(app.AppKey);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Read Device App DisplayName Error. Exception:" + ex.Message);
                }
            }
            return this.DeviceApplist;
        }
        /// <summary>
        /// Icon bytes from appInfoTools, or null when there was no device at construction.
        /// </summary>
        public byte[] GetAppIcon(string appKey)
        {
            byte[] result = null;
            if (this.appInfoTools != null)
            {
                result = this.appInfoTools.GetAppIconData(appKey);
            }
            return result;
        }
        /// <summary>
        /// Builds a fresh list from the agent's app dictionary without touching DeviceApplist. Only
        /// sizes, name, version, minimum OS and device family are filled, and a value that is not a
        /// dictionary yields an empty entry. Returns null when there is no device or the read
        /// fails.
        /// </summary>
        public List<ApplicationEntry> QueryInstallApps(bool isLoadName)
        {
            if (this._iPhone == null)
            {
                return null;
            }
            List<ApplicationEntry> installedApps = new List<ApplicationEntry>();
            Dictionary<string, object> appsInfo = null;
            try
            {
                appsInfo = this._iPhone.AgentReadAppsInfo();
            }
            catch (Exception ex)
            {
                appsInfo = null;
                Trace.TraceError("Read Device Application Exception. Exception:" + ex.Message);
            }
            if (appsInfo == null)
            {
                Trace.TraceError("Read Device Apps Dictionary Is Error.");
                return null;
            }
            foreach (KeyValuePair<string, object> item in appsInfo)
            {
                ApplicationEntry applicationEntry = new ApplicationEntry();
                if (item.Value is Dictionary<string, object>)
                {
                    Dictionary<string, object> appInfo = item.Value as Dictionary<string, object>;
                    if (appInfo.ContainsKey("StaticDiskUsage"))
                    {
                        applicationEntry.AppSize = ((appInfo["StaticDiskUsage"] != null) ? ((long)appInfo["StaticDiskUsage"]) : 0L);
                    }
                    if (appInfo.ContainsKey("DynamicDiskUsage"))
                    {
                        applicationEntry.DocumentSize = ((appInfo["DynamicDiskUsage"] != null) ? ((long)appInfo["DynamicDiskUsage"]) : 0L);
                    }
                    if (appInfo.ContainsKey("CFBundleDisplayName"))
                    {
                        applicationEntry.AppName = ((appInfo["CFBundleDisplayName"] != null) ? appInfo["CFBundleDisplayName"].ToString() : "");
                    }
                    if (appInfo.ContainsKey("CFBundleVersion"))
                    {
                        applicationEntry.Version = ((appInfo["CFBundleVersion"] != null) ? appInfo["CFBundleVersion"].ToString() : "");
                    }
                    if (appInfo.ContainsKey("MinimumOSVersion"))
                    {
                        applicationEntry.MinimumOSVersion = ((appInfo["MinimumOSVersion"] != null) ? appInfo["MinimumOSVersion"].ToString() : "");
                    }
                    if (appInfo.ContainsKey("UIDeviceFamily"))
                    {
                        object deviceFamily = appInfo["UIDeviceFamily"];
                        if (deviceFamily != null && deviceFamily is List<object>)
                        {
                            applicationEntry.UIDeviceFamily = (deviceFamily as List<object>);
                        }
                    }
                }
                installedApps.Add(applicationEntry);
            }
            return installedApps;
        }
        /// <summary>
        /// Opens the per-app connection that app-relative paths use. Pair it with
        /// CloseAppConnection, as CopyDocumentToDevice does.
        /// </summary>
        public bool OpenAppConnection(string AppKey)
        {
            return this._iPhone.AppConnection(AppKey);
        }
        public void CloseAppConnection()
        {
            this._iPhone.CloseAppConnection();
        }
        /// <summary>
        /// Any exception from the device becomes false; true only means the call returned without
        /// throwing.
        /// </summary>
        public bool DeleteFolder(string DeletePath)
        {
            bool result = false;
            try
            {
                this._iPhone.DeleteAllSubDirAndFiles(DeletePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        public bool DeleteFiles(string DeletePath)
        {
            bool result = false;
            try
            {
                this._iPhone.DeleteItem(DeletePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// A null or empty list returns true. Deletion stops at the first path that throws and
        /// returns false, and earlier deletions stay done.
        /// </summary>
        public bool DeleteFile(List<string> DeletePathList)
        {
            bool result = false;
            try
            {
                if (DeletePathList != null && DeletePathList.Count > 0)
                {
                    foreach (string deletePath in DeletePathList)
                    {
                        this._iPhone.DeleteFile(deletePath);
                    }
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Opens the proxy for this one call and closes it afterwards. If the proxy could not
        /// start, socket_fd is 0 when passed on.
        /// </summary>
        public bool RemoveAppArchive(string appKey)
        {
            this.IsFinish = false;
            bool result = this._iPhone.RemoveApplicationArchive(appKey, this.socket_fd);
            this.IsFinish = true;
            return result;
        }
        /// <summary>
        /// Installs the archive at AppItem.LocationPath. Its metadata is read first for the bundle
        /// key and version, which are compared with the matching DeviceApplist entry; together with
        /// the AppConfigPlist rules and the confirmation event, this decides whether to go on. The
        /// archive is then copied to /PublicStaging/&lt;key&gt;.app and installed through the
        /// proxy. On devices below 8.3.0 the saved document container is copied in afterwards.
        /// Returns SuccessResult, or true when the copy was skipped.
        /// </summary>
        public bool InstallApplication(ArchiveTypeEnum archiveType, AppModel AppItem)
        {
            this.copiedSize = 0L;
            this.totalSize = 0L;
            this.singleFileSurplusSize = 0L;
            string appName = AppItem.AppName;
            string appKey = "";
            this.AppInstalling = AppItem;
            ApplicationEntry currAppInfo = null;
            ApplicationEntry existAppInfo = null;
            // The lookup runs against DeviceApplist, so that list must be loaded first; otherwise
            // an installed app is treated as new and installed without confirmation.
            this.CheckAppExist(AppItem.LocationPath, out currAppInfo, out existAppInfo);
            if (currAppInfo != null)
            {
                appKey = currAppInfo.AppKey;
            }
            else
            {
                appKey = "unknown";
            }
            if (currAppInfo == null)
            {
                this.OnAppMessageEvent("MSG_App_Not_Exist", new object[]
                {
                    appName
                });
                this.SuccessResult = false;
                this.ConfirmResult = false;
            }
            else if (existAppInfo != null)
            {
                // Supplies the IsAppUpgrade, IsAppDowngrade and IsAppImportJustData switches used
                // below.
                AppConfigPlist appConfigPlist = new AppConfigPlist(this._iPhone);
                // Versions are compared only when both are non-empty; otherwise the app is handled
                // like a same-version reinstall.
                if (!string.IsNullOrEmpty(currAppInfo.Version) && !string.IsNullOrEmpty(existAppInfo.Version))
                {
                    try
                    {
                        string existVersion = existAppInfo.Version;
                        try
                        {
                            // A bundle version that converts to a number above 100, such as "450",
                            // is treated as a build number, and the short version is compared
                            // instead. "1.2" is kept, and "1.2.3" fails to convert and is kept as
                            // well.
                            if (Convert.ToSingle(existVersion) > 100f)
                            {
                                existVersion = existAppInfo.ShortVersion;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Convert Version To Int64 Failed:" + ex.Message);
                        }
                        // System.Version needs two to four numeric parts. A single number such as
                        // "5" or a suffix like "1.0b" throws, and the outer catch sets
                        // ConfirmResult to false.
                        if (new Version(currAppInfo.Version) > new Version(existVersion))
                        {
                            // An upgrade goes ahead only when AppConfigPlist allows it; with no
                            // confirmation handler attached, it is accepted.
                            if (appConfigPlist.IsAppUpgrade)
                            {
                                if (this.AppCofirmMessageEvent != null)
                                {
                                    this.ConfirmResult = this.AppCofirmMessageEvent("MSG_App_Exist_Upgrade", new object[]
                                    {
                                        appName
                                    });
                                }
                                else
                                {
                                    this.ConfirmResult = true;
                                }
                            }
                            else
                            {
                                this.ConfirmResult = false;
                                this.SuccessResult = false;
                            }
                        }
                        else if (new Version(currAppInfo.Version) < new Version(existVersion))
                        {
                            // Versions with different part counts are never equal: "1.0" ranks
                            // below "1.0.0", so that pair lands here as a downgrade.
                            if (appConfigPlist.IsAppDowngrade)
                            {
                                if (this.AppCofirmMessageEvent != null)
                                {
                                    this.ConfirmResult = this.AppCofirmMessageEvent("MSG_App_Exist_Downgrade", new object[]
                                    {
                                        appName
                                    });
                                }
                                else
                                {
                                    this.ConfirmResult = true;
                                }
                            }
                            else
                            {
                                this.ConfirmResult = false;
                                this.SuccessResult = false;
                            }
                        }
                        else
                        {
                            // Same version: unless data-only import is allowed, an
                            // ApplicationAndData request is reduced to ApplicationOnly, so no
                            // documents are copied after the install. With no confirmation handler
                            // attached, ConfirmResult keeps its previous value.
                            if (!appConfigPlist.IsAppImportJustData && archiveType == ArchiveTypeEnum.ApplicationAndData)
                            {
                                archiveType = ArchiveTypeEnum.ApplicationOnly;
                            }
                            if (this.AppCofirmMessageEvent != null)
                            {
                                this.ConfirmResult = this.AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[]
                                {
                                    appName
                                });
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        Trace.TraceInformation("Install Application Is Error. Exception:" + ex2.Message);
                        this.ConfirmResult = false;
                    }
                }
                else if (existAppInfo.AppKey != null)
                {
                    // Same handling as an equal version, used when either version is missing.
                    if (!appConfigPlist.IsAppImportJustData && archiveType == ArchiveTypeEnum.ApplicationAndData)
                    {
                        archiveType = ArchiveTypeEnum.ApplicationOnly;
                    }
                    if (this.AppCofirmMessageEvent != null)
                    {
                        this.ConfirmResult = this.AppCofirmMessageEvent("MSG_App_Exist_Recovery", new object[]
                        {
                            appName
                        });
                    }
                }
            }
            else
            {
                // The app is not on the device, so it is installed without asking.
                this.ConfirmResult = true;
            }
            if (this.ConfirmResult)
            {
                string documentPath = "";
                // Extracts the archive's Container folder into a temp folder named after the app.
                // That folder is used later only when documents are copied.
                this.GetAppDocument(AppItem.LocationPath, ref currAppInfo, out documentPath);
                // The staging folder must exist before the copy, because the proxy installs from
                // the staged path.
                if (!this._iPhone.IsDirectory("/PublicStaging"))
                {
                    this._iPhone.CreateDirectory("/PublicStaging");
                }
                string stagingPath = "/PublicStaging/" + appKey + ".app";
                // Copy progress is handled only for the duration of this copy. The token lets
                // OnCurretnThreadSkiped abort the copy.
                this._iPhone.FileCopyProgress += FileSystem_CopyProgressValueEvent;
                this._iPhone.CopyFileToDevice(AppItem.LocationPath, stagingPath, AppItem.tokenSource.Token);
                this._iPhone.FileCopyProgress -= FileSystem_CopyProgressValueEvent;
                if (this.CopyCompleteEvent != null)
                {
                    this.CopyCompleteEvent();
                }
                // A skip during the copy ends the install here with the cancel message, and the
                // method returns true.
                if (base.IsSkip)
                {
                    if (this.AppMessageEvent != null)
                    {
                        this.AppMessageEvent("MSG_App_TransInfo_Cancels", new object[]
                        {
                            appName
                        });
                    }
                    return true;
                }
                // The staged file must exist on the device; otherwise an install error is
                // reported.
                if (this._iPhone.ItemExists(stagingPath))
                {
                    // Setting IsFinish to false opens the proxy and sets the socket_fd that the
                    // install call needs. The proxy progress handler is attached only for this
                    // call, and a result of 0 counts as success.
                    this.IsFinish = false;
                    this._iPhone.AppProxyProgreeEvent += OnAppProxyProgressEvent;
                    int installResult = this._iPhone.ApplicationInstall(stagingPath, this.socket_fd);
                    this._iPhone.AppProxyProgreeEvent -= OnAppProxyProgressEvent;
                    this.IsFinish = true;
                    if (installResult == 0)
                    {
                        // Documents are copied only when three things hold: the device is below
                        // 8.3.0, the request is ApplicationAndData, and a document path was
                        // extracted. System.Version ranks 8.3 below 8.3.0, so a device reporting
                        // 8.3 qualifies.
                        if (this._iPhone.Device_VERSION < new Version("8.3.0") && archiveType == ArchiveTypeEnum.ApplicationAndData && !string.IsNullOrEmpty(documentPath))
                        {
                            this.CopyDocumentToDevice(documentPath, appKey);
                        }
                        this.SuccessResult = true;
                    }
                    else
                    {
                        // An identifier entitlement mismatch gets the authentication message here,
                        // and other failure codes do not. Both cases return false.
                        if (installResult.ToEnum<kAMDError>() == kAMDError.kAMDMismatchApplicationIdentifierEntitlementError)
                        {
                            this.OnAppMessageEvent("MSG_App_Authentication_Invalid", new object[]
                            {
                                appName
                            });
                        }
                        this.SuccessResult = false;
                    }
                }
                else
                {
                    this.OnAppMessageEvent("MSG_App_Install_Error", new object[]
                    {
                        appName
                    });
                    this.SuccessResult = false;
                }
            }
            else
            {
                // Declined or disallowed: both flags are cleared and the cancel message is raised.
                this.SuccessResult = false;
                this.ConfirmResult = false;
                if (this.AppMessageEvent != null)
                {
                    this.AppMessageEvent("MSG_App_TransInfo_Cancels", new object[]
                    {
                        appName
                    });
                }
            }
            return this.SuccessResult;
        }
        /// <summary>
        /// Reports the fraction of the current file copied, so 512 of 2048 bytes gives 0.25. The
        /// division is done in float, so a zero fileLength yields NaN or infinity instead of
        /// throwing.
        /// </summary>
        private void FileSystem_CopyProgressValueEvent(long fileLength, long bytesTransferred, int byteCopy)
        {
            CheckThread();
            float transValue = (float)bytesTransferred / (float)fileLength;
            if (this.TransSingleProgValueEvent != null)
            {
                this.TransSingleProgValueEvent(transValue, this.AppInstalling);
            }
        }
        /// <summary>
        /// Uninstalls an app found in DeviceApplist by an exact, case-sensitive key. Success is
        /// judged afterwards by whether the app directory still exists, not by the uninstall call,
        /// and on success the entry is removed from DeviceApplist. AppCompleteEvent receives the
        /// cached entry's name, while the not-found message uses the AppName argument.
        /// </summary>
        public bool RemoveApplication(string AppKey, string AppName, bool isLastDate)
        {
            this.copiedSize = 0L;
            this.totalSize = 0L;
            this.singleFileSurplusSize = 0L;
            ApplicationEntry applicationEntry = null;
            if (this.DeviceApplist != null)
            {
                IEnumerable<ApplicationEntry> matches = from p in this.DeviceApplist
                                                        where p.AppKey == AppKey
                                                        select p;
                if (matches != null && matches.ToList<ApplicationEntry>().Count<ApplicationEntry>() > 0)
                {
                    applicationEntry = matches.First<ApplicationEntry>();
                }
                else
                {
                    applicationEntry = null;
                }
                if (applicationEntry != null)
                {
                    if (this.UpdateSingleAppStepEvent != null)
                    {
                        this.UpdateSingleAppStepEvent();
                    }
                    this.IsFinish = false;
                    this._iPhone.AppProxyProgreeEvent += OnAppProxyProgressEvent;
                    this._iPhone.ApplicationUninstall(AppKey, this.socket_fd);
                    this._iPhone.AppProxyProgreeEvent -= OnAppProxyProgressEvent;
                    this.IsFinish = true;
                    bool? appDirExists = this._iPhone.CheckAppDirExsit(AppKey, "/");
                    // Only a definite true means the directory remains; a null answer counts as
                    // removed.
                    if (appDirExists.GetValueOrDefault() && appDirExists.HasValue)
                    {
                        this.SuccessResult = false;
                    }
                    else
                    {
                        this.SuccessResult = true;
                    }
                    if (this.AppCompleteEvent != null)
                    {
                        this.AppCompleteEvent("MSG_App_Uninstall_Complete", ApplicationMode.Uninstall.ToString(), AppKey, isLastDate, new object[]
                        {
                            applicationEntry.AppName
                        });
                    }
                }
                else
                {
                    this.SuccessResult = false;
                    if (this.AppMessageEvent != null)
                    {
                        this.AppMessageEvent("MSG_App_Not_Exist", new object[]
                        {
                            AppName
                        });
                    }
                }
            }
            else
            {
                this.SuccessResult = false;
                if (this.AppMessageEvent != null)
                {
                    this.AppMessageEvent("MSG_App_Not_Exist", new object[]
                    {
                        AppName
                    });
                }
            }
            if (this.SuccessResult)
            {
                this.DeviceApplist.Remove(applicationEntry);
            }
            return this.SuccessResult;
        }
        /// <summary>
        /// Runs the same uninstall and directory check as RemoveApplication but neither looks up
        /// nor updates DeviceApplist, so it also works for apps missing from the cache. The
        /// completion event gets the AppName argument.
        /// </summary>
        public bool RemoveDesktopApplication(string AppKey, string AppName, bool isLastDate)
        {
            this.copiedSize = 0L;
            this.totalSize = 0L;
            this.singleFileSurplusSize = 0L;
            if (this.UpdateSingleAppStepEvent != null)
            {
                this.UpdateSingleAppStepEvent();
            }
            this.IsFinish = false;
            this._iPhone.AppProxyProgreeEvent += OnAppProxyProgressEvent;
            this._iPhone.ApplicationUninstall(AppKey, this.socket_fd);
            this._iPhone.AppProxyProgreeEvent -= OnAppProxyProgressEvent;
            this.IsFinish = true;
            bool? appDirExists = this._iPhone.CheckAppDirExsit(AppKey, "/");
            if (appDirExists.GetValueOrDefault() && appDirExists.HasValue)
            {
                this.SuccessResult = false;
            }
            else
            {
                this.SuccessResult = true;
            }
            if (this.AppCompleteEvent != null)
            {
                this.AppCompleteEvent("MSG_App_Uninstall_Complete", ApplicationMode.Uninstall.ToString(), AppKey, isLastDate, new object[]
                {
                    AppName
                });
            }
            return this.SuccessResult;
        }
        /// <summary>
        /// Creates the app's Documents, Library and tmp folders on sourcePhone when they are
        /// reported missing; a null answer creates nothing. Then it ensures that
        /// /ApplicationArchives and /PublicStaging exist on iphone.
        /// </summary>
        private static void CreateAppNeedDirectory(IPhone iphone, string AppKey, IPhone sourcePhone)
        {
            bool? dirExists = sourcePhone.CheckAppDirExsit(AppKey, "/Documents");
            if (dirExists.HasValue && !dirExists.Value)
            {
                sourcePhone.CreateAppDir(AppKey, "/Documents");
            }
            dirExists = sourcePhone.CheckAppDirExsit(AppKey, "/Library");
            if (dirExists.HasValue && !dirExists.Value)
            {
                sourcePhone.CreateAppDir(AppKey, "/Library");
            }
            dirExists = sourcePhone.CheckAppDirExsit(AppKey, "/tmp");
            if (dirExists.HasValue && !dirExists.Value)
            {
                sourcePhone.CreateAppDir(AppKey, "/tmp");
            }
            if (!iphone.IsDirectory("/ApplicationArchives"))
            {
                iphone.CreateDirectory("/ApplicationArchives");
            }
            if (!iphone.IsDirectory("/PublicStaging"))
            {
                iphone.CreateDirectory("/PublicStaging");
            }
        }
        /// <summary>
        /// Deletes any old target first so that a stale file cannot count as success, and a failed
        /// delete is ignored. The result is true only when the exported file exists and is
        /// non-empty, so a zero-byte export returns false.
        /// </summary>
        public bool ExportAppFileToPc(IPhone Phone, string AppKey, string sourceFileName, string targetFileName)
        {
            if (File.Exists(targetFileName))
            {
                try
                {
                    File.Delete(targetFileName);
                }
                catch
                {
                }
            }
            Phone.ExportAppFileToPc(AppKey, sourceFileName, targetFileName);
            FileInfo fileInfo = new FileInfo(targetFileName);
            return fileInfo.Exists && fileInfo.Length > 0L;
        }
        /// <summary>
        /// True for major version 8 and above.
        /// </summary>
        private bool CheckDeviceIsOS8(IPhone iPhone)
        {
            return iPhone.Device_VERSION.Major > 7;
        }
        /// <summary>
        /// Copies the container extracted by GetAppDocument into the installed app through an app
        /// connection. Afterwards it deletes the whole local extraction folder whether or not the
        /// copy worked. Nothing happens when the archive had no Container folder.
        /// </summary>
        private void CopyDocumentToDevice(string ducumentPath, string AppKey)
        {
            string containerPath = Path.Combine(ducumentPath, "Container");
            if (Directory.Exists(containerPath))
            {
                // totalSize receives the container's byte total before the copy and is zeroed at
                // the end.
                this.RecCalcuSize(containerPath, ref this.totalSize);
                this.progressStatus = "Copy document file";
                DirectoryInfo dirInfo = new DirectoryInfo(containerPath);
                if (this._iPhone.AppConnection(AppKey))
                {
                    // A failure partway stops the copy, but the connection is still closed below.
                    try
                    {
                        this.CopyAllFiles(dirInfo, "/");
                    }
                    catch
                    {
                    }
                    this._iPhone.CloseAppConnection();
                }
                else
                {
                    Trace.TraceInformation("Open Application Connection Error - Copy Documnet to Device.");
                }
                try
                {
                    Directory.Delete(ducumentPath, true);
                }
                catch
                {
                }
                this.totalSize = 0L;
            }
        }
        /// <summary>
        /// Copies this folder's files first, then recurses into each subfolder, creating it on the
        /// device if absent. A single failing file is skipped and the rest continue, while a
        /// failing directory creation ends the whole walk through the caller's catch.
        /// </summary>
        private void CopyAllFiles(DirectoryInfo rootDir, string devicePath)
        {
            DirectoryInfo[] directories = rootDir.GetDirectories();
            FileInfo[] files = rootDir.GetFiles();
            string dstFilePath = "";
            string subDevicePath = "";
            if (files != null && files.Count<FileInfo>() > 0)
            {
                foreach (FileInfo fileInfo in files)
                {
                    try
                    {
                        // Device paths are joined with a forward slash, for example "/" +
                        // "a.txt" gives "/a.txt" and "/Docs" + "b" gives "/Docs/b". The device
                        // side receives that string as is.
                        dstFilePath = devicePath.TrimEnd('/') + "/" + fileInfo.Name;
                        this._iPhone.CopyFileToDevice(fileInfo.FullName, dstFilePath, default(CancellationToken));
                    }
                    catch
                    {
                    }
                }
            }
            if (directories != null && directories.Count<DirectoryInfo>() > 0)
            {
                foreach (DirectoryInfo directoryInfo in directories)
                {
                    subDevicePath = devicePath.TrimEnd('/') + "/" + directoryInfo.Name;
                    if (!this._iPhone.ItemExists(subDevicePath))
                    {
                        this._iPhone.CreateDirectory(subDevicePath);
                    }
                    this.CopyAllFiles(directoryInfo, subDevicePath);
                }
            }
        }
        /// <summary>
        /// Parses a proxy progress plist and forwards PercentComplete to both progress events, so
        /// "45" becomes 45. Without that key, the empty string fails long.Parse; the exception is
        /// traced and no event fires.
        /// </summary>
        private void OnAppProxyProgressEvent(byte[] Data)
        {
            string percentComplete = "";
            Dictionary<string, object> progress = null;
            try
            {
                progress = (PListReadWrite.readPlist(Data) as Dictionary<string, object>);
                if (progress != null && progress.Count<KeyValuePair<string, object>>() > 0)
                {
                    if (progress.ContainsKey("PercentComplete"))
                    {
                        percentComplete = progress["PercentComplete"].ToString();
                    }
                    if (progress.ContainsKey("Status"))
                    {
                        progress["Status"].ToString();
                    }
                }
                if (this.TransSingleValueEvent != null)
                {
                    long transValue = long.Parse(percentComplete);
                    this.TransSingleValueEvent(transValue);
                }
                if (this.InstallSingleProgValueEvent != null)
                {
                    long transValue = long.Parse(percentComplete);
                    this.InstallSingleProgValueEvent(transValue, this.AppInstalling);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }
        /// <summary>
        /// Forwards only the chunk byte count, not the totals.
        /// </summary>
        private void OnFileCopyProgress(long totalsize, long copiedsize, int byteCopy)
        {
            if (this.TransAppValueEvent != null)
            {
                this.TransAppValueEvent(byteCopy);
            }
        }
        /// <summary>
        /// Checks device family first, then minimum OS, and each failure raises its own message and
        /// returns false. An absent or empty family list leaves isAvailable false, so the device is
        /// reported unsupported. A MinimumOSVersion of "9.0" passes on a device at 10.3, while an
        /// unparsable one leaves the version check false.
        /// </summary>
        private bool CommonVerifyVersionMethod(string MinimumOSVersion, List<object> deviceFamil)
        {
            string version = MinimumOSVersion;
            bool isAvailable = false;
            List<int> familyList = null;
            if (deviceFamil != null && deviceFamil.Count > 0)
            {
                // Plist integers arrive boxed, so each is converted to int; a non-numeric entry
                // makes Convert throw before the try below.
                familyList = (from i in deviceFamil
                              select Convert.ToInt32(i)).ToList<int>();
                try
                {
                    isAvailable = this.CheckAppAvailable(familyList);
                }
                catch
                {
                    isAvailable = false;
                }
            }
            bool isVersionSupported = false;
            try
            {
                isVersionSupported = (new Version(version) <= this._iPhone.Device_VERSION);
            }
            catch
            {
                Trace.TraceInformation("CheckDeviceAllowInstall version compare exception");
            }
            Trace.TraceInformation("AvailableReslt:" + isAvailable.ToString());
            Trace.TraceInformation("VersionResult:" + isVersionSupported.ToString());
            if (!isAvailable)
            {
                if (this.AppMessageEvent != null)
                {
                    this.AppMessageEvent("MSG_App_Not_Support_The_Device", new object[]
                    {
                        this._iPhone.DeviceType.ToString()
                    });
                }
                return false;
            }
            if (!isVersionSupported)
            {
                if (this.AppMessageEvent != null)
                {
                    this.AppMessageEvent("MSG_IOS_Not_Support_The_App", null);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Family value 1 sets both flags, 2 sets only the iPad flag, and other values are ignored.
        /// The result is the flag that matches the device type, so [2] gives false on an iPhone and
        /// true on an iPad. An empty list sets both flags, yet a device type other than iPhone,
        /// iPod or iPad always gives false.
        /// </summary>
        private bool CheckAppAvailable(List<int> DeviceFamilyList)
        {
            bool result = false;
            bool supportsIPad = false;
            bool supportsIPhone = false;
            if (DeviceFamilyList == null || DeviceFamilyList.Count<int>() <= 0)
            {
                supportsIPad = true;
                supportsIPhone = true;
                result = true;
            }
            else
            {
                foreach (int family in DeviceFamilyList)
                {
                    if (family == 1)
                    {
                        supportsIPad = true;
                        supportsIPhone = true;
                    }
                    else if (family == 2)
                    {
                        supportsIPad = true;
                    }
                }
            }
            if (this._iPhone.DeviceType == DeviceTypeEnum.iPhone || this._iPhone.DeviceType == DeviceTypeEnum.iPod)
            {
                result = supportsIPhone;
            }
            else if (this._iPhone.DeviceType == DeviceTypeEnum.iPad)
            {
                result = supportsIPad;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Extracts iTunesMetadata.plist from the archive into tempPath, reads bundle id, name and
        /// version into a new currAppInfo, deletes the extracted file, and looks the bundle id up
        /// in DeviceApplist. currAppInfo is always a new object, and its fields stay unset when
        /// extraction or parsing fails.
        /// </summary>
        private bool CheckAppExist(string appLocalPath, out ApplicationEntry currAppInfo, out ApplicationEntry existAppInfo)
        {
            string fileKey = "iTunesMetadata.plist";
            string metadataPath = "";
            int unzipResult = 0;
            try
            {
                metadataPath = ZipClass.UnZipExtractMetadata(appLocalPath, fileKey, this.tempPath, "");
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Un mark App Is Error:" + ex.Message);
            }
            currAppInfo = new ApplicationEntry();
            if (unzipResult == 0 && File.Exists(metadataPath))
            {
                Dictionary<string, object> metadata = null;
                try
                {
                    metadata = (PListReadWrite.readPlist(metadataPath) as Dictionary<string, object>);
                }
                catch (Exception ex2)
                {
                    Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex2.StackTrace, ex2.Message));
                }
                if (metadata != null && metadata.Count > 0)
                {
                    if (metadata.ContainsKey("softwareVersionBundleId"))
                    {
                        currAppInfo.AppKey = ((metadata["softwareVersionBundleId"] != null) ? metadata["softwareVersionBundleId"].ToString() : "");
                    }
                    // The name prefers playlistName over itemName.
                    if (metadata.ContainsKey("playlistName"))
                    {
                        currAppInfo.AppName = ((metadata["playlistName"] != null) ? metadata["playlistName"].ToString() : "");
                    }
                    else if (metadata.ContainsKey("itemName"))
                    {
                        currAppInfo.AppName = ((metadata["itemName"] != null) ? metadata["itemName"].ToString() : "");
                    }
                    if (metadata.ContainsKey("bundleVersion"))
                    {
                        currAppInfo.Version = ((metadata["bundleVersion"] != null) ? metadata["bundleVersion"].ToString() : "");
                    }
                    // When bundleVersion is empty or System.Version cannot parse it, such as "5"
                    // or "1.0b", bundleShortVersionString replaces it if present.
                    bool isValidVersion = false;
                    if (!string.IsNullOrEmpty(currAppInfo.Version))
                    {
                        try
                        {
                            new Version(currAppInfo.Version);
                            isValidVersion = true;
                        }
                        catch
                        {
                            isValidVersion = false;
                        }
                    }
                    if (!isValidVersion && metadata.ContainsKey("bundleShortVersionString"))
                    {
                        currAppInfo.Version = ((metadata["bundleShortVersionString"] != null) ? metadata["bundleShortVersionString"].ToString() : "");
                    }
                }
                try
                {
                    File.Delete(metadataPath);
                }
                catch
                {
                }
            }
            string currAppKey = currAppInfo.AppKey;
            if (this.DeviceApplist != null && this.DeviceApplist.Count > 0)
            {
                // Exact, case-sensitive key match against the cached list.
                existAppInfo = this.DeviceApplist.Find((ApplicationEntry d) => d.AppKey == currAppKey);
            }
            else
            {
                existAppInfo = null;
            }
            return existAppInfo != null;
        }
        /// <summary>
        /// Looks up an entry already built, by exact key in DeviceApplist; returns null when the
        /// list is null or has no match.
        /// </summary>
        private bool CheckAppExist(ApplicationEntry currAppInfo, out ApplicationEntry existAppInfo)
        {
            string currAppKey = currAppInfo.AppKey;
            if (this.DeviceApplist != null)
            {
                IEnumerable<ApplicationEntry> matches = from p in this.DeviceApplist
                                                        where p.AppKey == currAppKey
                                                        select p;
                if (matches != null && matches.ToList<ApplicationEntry>().Count<ApplicationEntry>() > 0)
                {
                    existAppInfo = matches.First<ApplicationEntry>();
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
        /// The extraction target is tempPath plus the app name made file-safe by CorrectFileName;
        /// with no name, a random folder name is used. The resulting path always ends in a
        /// backslash, and currAppInfo is only read.
        /// </summary>
        private void GetAppDocument(string appLocalPath, ref ApplicationEntry currAppInfo, out string ducumentPath)
        {
            string folderName = "";
            if (!string.IsNullOrEmpty(currAppInfo.AppName))
            {
                folderName = currAppInfo.AppName;
            }
            else
            {
                Random random = new Random();
                StringBuilder stringBuilder = new StringBuilder();
                // Random.Next(65, 90) yields 65 to 89, appended as digits, so draws of 70, 81, 66
                // and 89 give "70816689".
                for (int i = 0; i < 4; i++)
                {
                    stringBuilder.Append(random.Next(65, 90).ToString());
                }
                folderName = stringBuilder.ToString();
            }
            folderName = CorrectStringTool.CorrectFileName(folderName);
            ducumentPath = Path.Combine(this.tempPath, folderName);
            if (!Directory.Exists(ducumentPath))
            {
                Directory.CreateDirectory(ducumentPath);
            }
            ducumentPath = (ducumentPath.EndsWith("\\") ? ducumentPath : (ducumentPath + "\\"));
            try
            {
                // A non-zero return or an exception is only traced. The caller may then find no
                // Container folder and skip the document copy.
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
        /// Adds the size of every file under FolderPath, recursively, to totalSize; a file whose
        /// length cannot be read counts as 0. Two files of 100 and 250 bytes plus a subfolder
        /// holding one of 50 add 400.
        /// </summary>
        private void RecCalcuSize(string FolderPath, ref long totalSize)
        {
            string[] files = Directory.GetFiles(FolderPath);
            long fileSize = 0L;
            if (files != null)
            {
                foreach (string path in files)
                {
                    if (File.Exists(path))
                    {
                        try
                        {
                            fileSize = new FileInfo(path).Length;
                        }
                        catch
                        {
                            fileSize = 0L;
                        }
                        totalSize += fileSize;
                    }
                }
            }
            string[] directories = Directory.GetDirectories(FolderPath);
            if (directories != null)
            {
                foreach (string path in directories)
                {
                    this.RecCalcuSize(path, ref totalSize);
                }
            }
        }
        /// <summary>
        /// Checks this instance's device but queries the Phone argument; returns null when there is
        /// no device or key.
        /// </summary>
        public AppRootPath GetAppRootInfo(IPhone Phone, string Appkey)
        {
            AppRootPath result = null;
            if (this._iPhone != null && !string.IsNullOrEmpty(Appkey))
            {
                result = Phone.GetApplicationRootInfo(Appkey);
            }
            return result;
        }
        public AppRootPath GetAppRootInfo(string Appkey)
        {
            AppRootPath result = null;
            if (this._iPhone != null && !string.IsNullOrEmpty(Appkey))
            {
                result = this._iPhone.GetApplicationRootInfo(Appkey);
            }
            return result;
        }
        /// <summary>
        /// Lists an app-relative directory; returns null without a device.
        /// </summary>
        public List<IPhoneFileInfo> GetAppDirectory(string AppKey, string AppPath)
        {
            List<IPhoneFileInfo> result = null;
            if (this._iPhone != null)
            {
                result = this._iPhone.GetAppDirectory(AppKey, AppPath);
            }
            return result;
        }
        /// <summary>
        /// Drops the cached lists only when they hold items; an empty list is kept as it is.
        /// ParseAppList recreates DeviceApplist when it finds it null.
        /// </summary>
        public void OnReleaseData()
        {
            if (this.DeviceApplist != null && this.DeviceApplist.Count > 0)
            {
                this.DeviceApplist.Clear();
                this.DeviceApplist = null;
            }
            if (this.SourceAppList != null && this.SourceAppList.Count > 0)
            {
                this.SourceAppList.Clear();
                this.SourceAppList = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Pausing needs no extra work here.
        /// </summary>
        public override void OnThreadPaused()
        {
        }

        /// <summary>
        /// When the thread is skipped, cancels the token of the app being installed, which aborts
        /// CopyFileToDevice; InstallApplication then sees IsSkip and stops.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            if (handle.IsSkip && this.AppInstalling != null)
            {
                this.AppInstalling.tokenSource.Cancel();
            }
        }

        public delegate void AppProgressMessageHandle(int percentComplete, string status);
        public delegate void InstallSuccessEventHandle(bool param);
        /// <summary>
        /// The handler's bool becomes ConfirmResult, and true lets the install continue.
        /// </summary>
        public delegate bool AppCofirmMessageHandle(string MessID, params object[] parms);
        public delegate void AppMessageHandle(string MessID, params object[] parms);
        public delegate void TransAppValueHanlder(long transValue);
        public delegate void TransSingleValueHanlder(long transValue);
        /// <summary>
        /// Receives the fraction of the current file copied, from 0 toward 1.
        /// </summary>
        public delegate void TransSingleProgValueHanlder(float transValue, AppModel item);
        /// <summary>
        /// Receives the proxy's PercentComplete value widened to double, not a fraction like the
        /// copy progress.
        /// </summary>
        public delegate void InstallSingleProgValueHanlder(double transValue, AppModel item);
        /// <summary>
        /// In the uninstall calls, the AppName slot carries the app key, and the display name
        /// travels in parms.
        /// </summary>
        public delegate void AppCompleteHandle(string MessID, string AppMode, string AppName, bool IsLastDate, params object[] parms);
        public delegate void CopyCompleteHandle();
        public delegate void CopyDocumentFileHandler(string copyMessage);
        public delegate void UpdateSingleAppStepHandle();
    }
}
