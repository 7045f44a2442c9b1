/*
 * Represents one connected device. Construction binds the device file system, queries device info
 * and, for jailbroken phones, builds a second file system. The music library loads lazily on the
 * first read of Playlists or Tracks, through RefreshMusic. That call parses the CDB database
 * (copying in an empty one and retrying if needed), the media database and purchases under a lock,
 * and signals waiters through an event. SaveChanges writes the database and artwork back inside
 * StartSync/EndSync. Wireless sync runs CreateIOS5Service, then StartAthListenMessage, whose
 * reader thread hands each device message to events on new threads, gated by SyncHandleStep, until
 * CloseSync stops it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.Artwork;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.PlayCounts;
using calriVio.Core.iPhoneData.Parsers.Recordings;
using calriVio.Core.iPhoneData.Parsers.SyncPlaylist;
using calriVio.Core.iPhoneData.Parsers.iTunesSD;
using calriVio.Core.iPhoneData.Util;
using calriVio.Core.iPhoneData.Exceptions;
using calriVio.Core.iPhoneData.Parsers.MediaDB;
using calriVio.Core.iPhoneData.Applications;
using calriVio.Core.iPhoneData.Transfer.Entity;
using calriVio.Utilities.Plist;
using System.Data;
using System.Data.SQLite;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.Utilities;
using calriVio.Utilities.ProcessOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Core.iPhoneData.Parsers.Purchases;
using calriVio.Core.iTunesAPI;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using calriVio.Core.iPhoneData.Transfer.Util;
using calriVio.Core.iPhoneData.Parsers.DeviceTools;
using calriVio.Core.iPhoneDataParsers.Application;
using AppleComponentSupport;

namespace calriVio.Core.iPhoneData
{

    [Serializable()]
    public class IPod
    {
        #region Variables definition

        public bool IsConnected { get; set; } = true;

        /// <summary>
        /// Parsed CDB library, null until RefreshMusic runs ParseCDB. NeedsSaving, IsWritable,
        /// DatabaseVersion and AssertIsWritable dereference it, so they require a completed load.
        /// </summary>
        internal MusicDatabase _musicDatabase;
        private List<SupportedArtworkFormat> _supportedArtworkFormats = new List<SupportedArtworkFormat>();
        /// <summary>
        /// Replaced by ParseMediaDBData on every full music refresh. If GetTracks throws, the new,
        /// partly filled instance is kept.
        /// </summary>
        public calriVio.Core.iPhoneData.Parsers.MediaDB.MediaTrackOperation trackOperation;
        public string MediaDBPath { get; set; } = "";
        private ArtworkDB _artworkDB;
        private DeviceFileSystem _fileSystem;
        /// <summary>
        /// Only set in the constructor when the phone exposes a JailbreakIPhone, so
        /// JailbreakFileSystem stays null for other devices.
        /// </summary>
        private DeviceFileSystem _jailbreakFileSystem;
        private IDeviceInfo _deviceInfo;

        private IdGenerator _idGenerator;

        /// <summary>
        /// True only while RefreshMusic is parsing. WaitForMusicDBReady and later RefreshMusic
        /// callers wait on musicDBEvent while it is set.
        /// </summary>
        private bool isMisicDBLoading = false;

        /// <summary>
        /// Set when the CDB parse reports damage or throws an unexpected exception. Once true,
        /// Playlists and Tracks stop triggering a lazy load and return whatever is already loaded,
        /// or null.
        /// </summary>
        private bool _mediaDamage = false;
        private bool _uIDislay = false;
        private bool _isJailbreaked = false;
        private ConnetTypeEnum _podConnectType;

        private RecordingFile recording;
        /// <summary>
        /// Holds the native connection handle and CF constants for the wireless sync session. It is
        /// set up by CreateIOS5Service and cleared by CloseSync, and ReadMessage stops polling once
        /// it is null.
        /// </summary>
        private AthServiceEntity _athServiceInfo;

        private calriVio.Core.iPhoneData.Parsers.Purchases.PurchasesInfo _purchases;
        private AirSync airSync;
        private AppManager _appObject;

        /// <summary>
        /// Auto-reset event that is signaled when a RefreshMusic parse finishes. Each waiter that
        /// wakes sets it again, so the single release passes on to the next waiter instead of being
        /// consumed.
        /// </summary>
        private AutoResetEvent musicDBEvent = new AutoResetEvent(false);

        /// <summary>
        /// Lock taken by the Playlists and Tracks getters around their lazy RefreshMusic call.
        /// RefreshMusic also takes lockRefreshMusic, so the getter path holds both locks in that
        /// order.
        /// </summary>
        private object _refresh = new object();

        /// <summary>
        /// Loop flag for ReadMessage. StartAthListenMessage sets it and CloseSync clears it, and
        /// the reader thread exits at its next check after it turns false.
        /// </summary>
        internal bool listenState;

        #endregion Variables definition

        #region Properties definition

        /// <summary>
        /// Last Grappa block extracted from a ReadyForSync message. A message without one leaves
        /// the previous value in place.
        /// </summary>
        public byte[] GrappaData { get; set; }
        private uint _reBindListValue = 0xffffffff;
        public bool IsLoadArtwork { get; set; }
        public Session Session { get; private set; }
        public AthServiceEntity AthServiceInfo => _athServiceInfo;
        public PurchasesInfo Purchase => _purchases;
        /// <summary>
        /// Loads the library lazily on first read. The null check runs before the lock, so two
        /// threads can both reach RefreshMusic; the second then returns early through
        /// IsTrackRefreshCompleted or the loading wait.
        /// </summary>
        public PlaylistList Playlists
        {
            get
            {
                if (_musicDatabase == null
                    && !_mediaDamage)
                {
                    lock (_refresh)
                    {
                        RefreshMusic();
                    }
                }
                return _musicDatabase == null ? null : _musicDatabase.PlaylistsList;
            }
        }

        /// <summary>
        /// Uses the same lazy load as Playlists, but checks for null inside the lock. Any
        /// exception, from loading or otherwise, yields null instead of propagating.
        /// </summary>
        public TrackList Tracks
        {
            get
            {
                try
                {
                    lock (_refresh)
                    {
                        if (_musicDatabase == null
                            && !_mediaDamage)
                        {
                            RefreshMusic();
                        }
                    }
                    return _musicDatabase?.TracksList;
                }
                catch
                {
                    return null;
                }
            }
        }
        internal ArtworkDB ArtworkDB => _artworkDB;

        /// <summary>
        /// Gets the database version.
        /// </summary>
        /// <value>The database version.</value>
        public int DatabaseVersion => _musicDatabase.DatabaseRoot.VersionNumber;

        public IDeviceInfo DeviceInfo => _deviceInfo;

        public DeviceFileSystem FileSystem => _fileSystem;

        public DeviceFileSystem JailbreakFileSystem => _jailbreakFileSystem;

        /// <summary>
        /// Gets direct access to the iTunesDB file stored on the iPod.  Avoid using
        /// this; future revisions of IPodLib may not offer direct access to the iTunesDB file.
        /// </summary>
        /// <value>The iTunes DB.</value>
        internal MusicDatabase ITunesDB => _musicDatabase;

        /// <summary>
        /// Gets the id generator for this iPod.
        /// </summary>
        /// <value>The id generator.</value>
        internal IdGenerator IdGenerator
        {
            get
            {
                // Created here on first use if RefreshMusic has not already built one.
                // RefreshMusic replaces it with a new instance after each full parse.
                if (_idGenerator == null)
                {
                    _idGenerator = new IdGenerator(this);
                }
                return _idGenerator;
            }
        }

        public bool MediaDamage => _mediaDamage;

        public bool IsJailbreaked => _isJailbreaked;

        public ConnetTypeEnum PodConnectType
        {
            get { return _podConnectType; }
            set { _podConnectType = value; }
        }

        public bool UIDisplay
        {
            get { return _uIDislay; }
            set { _uIDislay = value; }
        }

        public string DriveLetter => _fileSystem.DriveLetter;

        /// <summary>
        /// Gets a value indicating whether this iPod is writable.
        /// Starting with iTunes 7, all iPod models require compatibility checks
        /// to determine if this library will work.  As a result, many of the functions
        /// in this library will not work unless this is true.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is writable; otherwise, <c>false</c>.
        /// </value>
        public bool IsWritable
        {
            // Writable means exactly Compatible; any other compatibility value reads as false.
            get { return _musicDatabase.Compatibility == CompatibilityType.Compatible; }
            set
            {
                // Setting true forces Compatible and setting false forces NotWritable, so any
                // other earlier compatibility value is overwritten.
                if (value)
                    _musicDatabase.Compatibility = CompatibilityType.Compatible;
                else
                    _musicDatabase.Compatibility = CompatibilityType.NotWritable;
            }
        }

        public bool NeedsSaving => _musicDatabase.IsDirty;

        /// <summary>
        /// Tri-state result: -1 when there is no phone provider or the phone lacks Wi-Fi support,
        /// otherwise 1 for on and 0 for off.
        /// </summary>
        public int WifiState
        {
            get
            {
                int wifiState = -1;
                object provider = FileSystem.GetProvider();
                if (provider != null)
                {
                    IPhone phone = (IPhone)provider;
                    if (phone.SupportWifi)
                    {
                        wifiState = phone.WifiState ? 1 : 0;
                    }
                }
                return wifiState;
            }
        }

        public uint ReBindListValue
        {
            get { return _reBindListValue; }
            set { _reBindListValue = value; }
        }

        public Thread ListenAthThread { get; set; }

        public bool AllowAthSync { get; set; }

        public AppInfoTools AppTools { get; set; }

        public AppManager AppObject
        {
            get
            {
                // The AppManager is built on first access and the same instance is returned
                // afterwards.
                if (this._appObject == null)
                {
                    this._appObject = new AppManager(this);
                }
                return this._appObject;
            }
        }

        #endregion

        public IPhone iPhoneObject
        {
            get
            {
                // Re-reads the file system's provider on every access, so the result becomes null
                // once no provider is present.
                object provider = FileSystem.GetProvider();
                return provider == null ? null : (IPhone)provider;
            }
        }
        /// <summary>
        /// check whether idevice is below ios5 automatically.
        /// </summary>
        public bool IsBelowiOS5
        {
            get
            {
                // Non-iOS devices always count as below iOS 5. For iOS devices the major part of
                // DeviceInfo.Version decides: "4.3.5" gives 4 and true, "5.0" gives false, and an
                // empty version also gives false.
                if (DeviceInfo.IsIosDevice)
                {

                    string ver = DeviceInfo.Version;
                    return !string.IsNullOrEmpty(ver) ? new Version(ver).Major < 5 : false;

                }
                return true; //Default not above ios4
            }
        }


        #region Init & Destructor

        public DeviceInfoTools DeviceITools { get; set; }


        public bool IsInitComplete { get; set; }
        public bool IsTrackRefreshCompleted { get; set; } = false;
        public bool IsArtworkRefreshCompleted { get; set; } = false;

        public bool IsOpeniCloudMuisc { get; internal set; }

        /// <summary>
        /// Order matters. The file system gets its IPod reference first, the phone is read to fix
        /// the connection type and detect a jailbreak, and only then does Refresh query device info
        /// and Session get created.
        /// </summary>
        internal IPod(DeviceFileSystem fileSystem, IPodLoadAction loadAction)
        {
            _fileSystem = fileSystem;
            _fileSystem.IPod = this;

            var phone = this.GetPhone();
            Trace.TraceInformation("Create IPod  GetPhone() in structure.");

            if (phone != null)
            {
                this._podConnectType = phone.ConnectType;

                if (phone.JailbreakIPhone != null)
                {
                    Trace.TraceInformation("Device is Jailbreak device in structure.");
                    // The jailbreak file system is a clone of the given one with its Phone swapped
                    // for the jailbreak connection. The cast requires the file system to be an
                    // IPhoneFileSystem whenever a phone provider exists.
                    IPhoneFileSystem jailbreakFileSystem = ((IPhoneFileSystem)fileSystem).Clone();
                    jailbreakFileSystem.Phone = phone.JailbreakIPhone;
                    this._jailbreakFileSystem = jailbreakFileSystem;
                    this._isJailbreaked = true;
                }
            }
            else
            {
                // Without a phone provider the connection type defaults to USB.
                this._podConnectType = ConnetTypeEnum.USBConnect;
            }

            // Device info must be loaded before anything reads DeviceInfo. The music library is
            // not parsed here but on the first Playlists or Tracks access.
            Refresh();
            Session = new Session(this);

            Trace.TraceInformation("Create IPod structure is finished.");
        }

        /// <summary>
        /// 初始化23411service。
        /// </summary>
        /// <returns></returns>
        public unsafe bool CreateIOS5Service()
        {
            bool bRet = false;
            try
            {
                // Only devices reporting IsAirSync get a wireless sync connection; all others fall
                // through and return false.
                if (_deviceInfo.IsAirSync)
                {
                    //创建service前需要结束ATH.exe进程
                    ProcessTool.KillProcess("ATH.exe");
                    _athServiceInfo = new AthServiceEntity();
                    string version = AppleComponentSupportManager.Instance().ITunesVersionStr;

                    _athServiceInfo.iTunesVer = !"2.2.2.2".Equals(version) ? version : "12.12.2.2";

                    _athServiceInfo.iTunesLibID = !"2.2.2.2".Equals(version) ? version : "12.12.2.2";
                    // Both values are non-empty whenever a version string exists, so this branch
                    // is skipped only when no version is available.
                    if ((!(string.IsNullOrEmpty(AthServiceInfo.iTunesVer)) && !(string.IsNullOrEmpty(AthServiceInfo.iTunesLibID))))
                    {
                        // The host ID prefers the phone's DeviceId and falls back to
                        // SerialNumberForHashing, refreshing device info once if that is empty
                        // too. With neither value available, the method returns false before any
                        // native call.
                        string hostId = iPhoneObject.DeviceId;
                        if (string.IsNullOrEmpty(hostId))
                        {
                            if (string.IsNullOrEmpty(DeviceInfo.SerialNumberForHashing))
                            {
                                RefreshDeviceInfo();
                            }
                            hostId = DeviceInfo.SerialNumberForHashing;
                        }
                        if (string.IsNullOrEmpty(hostId))
                        {
                            Trace.TraceInformation("Ath host device id is null, sync stop.");
                            return false;
                        }
                        string atHPath = AppleComponentSupportManager.Instance().ATHPath;
                        // At the higher iTunes level the connection is created from the library ID
                        // and host ID alone; at lower levels the ATH path is passed as a third
                        // argument.
                        if (AppleComponentSupportManager.Instance().iTunesLevel == iTunesLevel.higher)
                        {
                            _athServiceInfo.ThreadValue =
                                AppleiTunesAPI.ATHostConnectionCreateWithLibrary(
                                          (void*)AppleiTunesAPI.StringToCFString(AthServiceInfo.iTunesLibID), (void*)AppleiTunesAPI.StringToCFString(hostId));
                        }
                        else
                        {
                            _athServiceInfo.ThreadValue =
                                  AppleiTunesAPI.ATHostConnectionCreateWithLibrary(
                                         (void*)AppleiTunesAPI.StringToCFString(AthServiceInfo.iTunesLibID), (void*)AppleiTunesAPI.StringToCFString(hostId),
                                                 (void*)AppleiTunesAPI.StringToCFString(atHPath));
                        }
                        // The CF true constant and the dictionary key and value callbacks come
                        // from the phone object and are kept on the entity for building the
                        // host-info dictionary below.
                        _athServiceInfo.CFBoolean = this.iPhoneObject.GetkCFBooleanTrue();
                        _athServiceInfo.kCFTypeDictionaryKeyCallBacks = this.iPhoneObject.GetkCFTypeDictionaryKeyCallBacks();
                        _athServiceInfo.kCFTypeDictionaryValueCallBacks = this.iPhoneObject.GetkCFTypeDictionaryValueCallBacks();

                        unsafe
                        {
                            // CFBoolean is treated as a pointer and dereferenced once, and the
                            // value found there is what the power assertion receives.
                            void* value = (void*)*(long*)_athServiceInfo.CFBoolean;
                            int resValue = AppleiTunesAPI.ATHostConnectionSendPowerAssertion(_athServiceInfo.ThreadValue, value);
                            // Each native step treats 0 as success. The connection is retained and
                            // host info is sent only after the power assertion succeeds.
                            if (resValue == 0)
                            {

                                int resultvalue = AppleiTunesAPI.ATHostConnectionRetain(_athServiceInfo.ThreadValue);
                                if (resultvalue == 0)
                                {

                                    // The host-info dictionary carries LibraryID, SyncHostName
                                    // (the machine name), an empty SyncedDataclasses array and
                                    // Version. Only a 0 result from ATHostConnectionSendHostInfo
                                    // makes the method return true.
                                    void* hostInfo = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, _athServiceInfo.kCFTypeDictionaryKeyCallBacks, _athServiceInfo.kCFTypeDictionaryValueCallBacks);
                                    _athServiceInfo.ComputerName = System.Environment.MachineName;
                                    AppleiTunesAPI.CFDictionarySetValue(hostInfo, (void*)AppleiTunesAPI.StringToCFString("LibraryID"), (void*)AppleiTunesAPI.StringToCFString(_athServiceInfo.iTunesLibID));
                                    AppleiTunesAPI.CFDictionarySetValue(hostInfo, (void*)AppleiTunesAPI.StringToCFString("SyncHostName"), (void*)AppleiTunesAPI.StringToCFString(_athServiceInfo.ComputerName));

                                    var keyList = AppleiTunesAPI.CFArrayCreateMutable(0, 0, (void*)(IntPtr)0);
                                    AppleiTunesAPI.CFDictionarySetValue(hostInfo, (void*)AppleiTunesAPI.StringToCFString("SyncedDataclasses"), (void*)keyList);
                                    AppleiTunesAPI.CFDictionarySetValue(hostInfo, (void*)AppleiTunesAPI.StringToCFString("Version"), (void*)AppleiTunesAPI.StringToCFString(_athServiceInfo.iTunesVer));

                                    int sendResult = AppleiTunesAPI.ATHostConnectionSendHostInfo(_athServiceInfo.ThreadValue, hostInfo);

                                    if (sendResult == 0)
                                    {
                                        bRet = true;
                                    }
                                }
                            }
                            else
                            {
                                Trace.TraceInformation(@"ATH Service - ATHostConnectionSendPowerAssertion Is Error.");
                            }
                        }


                    }
                    else
                    {
                        Trace.TraceInformation(@"ATH Service - LoadLibrary CoreFoundation Is Error.");
                    }

                }
                else
                {
                    Trace.TraceInformation(@"ATH Service - iTunes Version Is Null.");
                }
                // Any failure that reaches this point discards the entity, so AthServiceInfo is
                // null and ReadMessage will not poll.
                if (!bRet)
                {
                    _athServiceInfo = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including one thrown when no phone object is present, are logged and
                // the method returns false.
                Trace.TraceError(string.Format("CreateIOS5Service Exception:{0}", ex.ToString()));
            }


            return bRet;
        }


        /// <summary>
        /// Start listen ath message.
        /// </summary>
        /// <returns></returns>
        public bool StartAthListenMessage()
        {
            // Each listen session restarts the step gate at 0, so a SyncAllowed message can
            // request a new sync. The phone's isSkip flag, which CloseSync and SkipCopy set, is
            // cleared here.
            SyncHandleStep = 0;
            if (this.iPhoneObject != null)
            {
                iPhoneObject.isSkip = false;
            }
            listenState = true;
            try
            {
                Trace.TraceInformation("Start Listen Ath Message Thread");
                // ReadMessage runs on its own thread and keeps polling until listening is turned
                // off or the connection goes away. It must follow a successful CreateIOS5Service,
                // since it stops at once when AthServiceInfo is null.
                ListenAthThread = new Thread(new ThreadStart(ReadMessage));
                ListenAthThread.Name = "Listen Ath Message Thread";
                ListenAthThread.Start();

            }
            catch { }

            return ListenAthThread != null && ListenAthThread.IsAlive;
        }


        /// <summary>
        /// 公开消息回调类型
        /// </summary>
        public delegate void MessageDispatchHandle(string messageName, long msgid);
        public event MessageDispatchHandle MessageDispatchEvent;

        public delegate bool SendSyncRequestHandler();
        /// <summary>
        /// Raised on a new thread when SyncAllowed arrives while SyncHandleStep is 0.
        /// </summary>
        public event SendSyncRequestHandler SendSyncRequestEvent;

        public delegate bool SendMetadataSyncHandler(long msgid);
        /// <summary>
        /// Raised on a new thread for ReadyForSync when SyncHandleStep is 1, after GrappaData has
        /// been refreshed, with the message handle.
        /// </summary>
        public event SendMetadataSyncHandler SendMetadataSyncEvent;

        public delegate bool TransferMediaFileHandler(long msgid);
        /// <summary>
        /// Raised on a new thread for each AssetManifest unless SyncHandleStep is 4. No thread is
        /// started when nothing is subscribed.
        /// </summary>
        public event TransferMediaFileHandler TransferMediaFileEvent;
        public delegate void TransferMediaFileErrorHandler(long msgid);

        public event TransferMediaFileErrorHandler TransferMediaFileErrorEvent;


        public delegate bool SyncCompleteHandler();

        /// <summary>
        /// Raised on a new thread when SyncFinished arrives. The listen loop keeps running
        /// afterwards.
        /// </summary>
        public event SyncCompleteHandler SyncCompleteEvent;

        public delegate void SyncFailedHandler(int faildedval);

        /// <summary>
        /// Raised after CloseSync with the device's Params.ErrorCode, or -1 if the message carries
        /// none.
        /// </summary>
        public event SyncFailedHandler SyncFailedEvent;

        public delegate void SyncAssetMetricsHandler(object AssetMetricesData);

        /// <summary>
        /// Raised on the reader thread itself, before dispatch, with the parsed plist of an
        /// assetmetrics message.
        /// </summary>
        public event SyncAssetMetricsHandler SyncAssetMetricsEvent;
        public delegate void SyncMessageNotifyHandler(string message);
        /// <summary>
        /// Raised synchronously on the reader thread with every message name, including empty ones,
        /// before any other handling.
        /// </summary>
        public event SyncMessageNotifyHandler SyncMessageNotifyEvent;

        /// <summary>
        /// Serializes the native message dictionary to XML plist bytes, copies them into a managed
        /// array and parses them with PListReadWrite. A failure in either stage yields null, so
        /// callers treat null as no payload; callers look for a Dictionary&lt;string, object&gt;
        /// result.
        /// </summary>
        private unsafe object GetSyncPlistData(long msgid)
        {
            byte[] PlistData = null;
            try
            {
                // The msgid value itself is passed as the property-list reference; the same long
                // is the native message handle used throughout this class.
                void* PlistDataref1 = AppleiTunesAPI.CFPropertyListCreateXMLData(0, (void*)msgid);
                IntPtr PlistDataref = AppleiTunesAPI.CFDataGetBytePtr(PlistDataref1);
                int len = AppleiTunesAPI.CFDataGetLength(PlistDataref1);
                PlistData = new byte[len];
                Marshal.Copy(PlistDataref, PlistData, 0, len);
            }
            catch (Exception exp)
            {
                Trace.TraceInformation("Read Message Assetmetrics Exception:" + exp.Message);
                PlistData = null;
            }
            object model = null;
            if (PlistData != null && PlistData.Length > 0)
            {
                try
                {
                    model = PListReadWrite.readPlist(PlistData);
                }
                catch
                {
                }
            }
            return model;
        }
        /// <summary>
        /// Read 
        /// </summary>
        public void ReadMessage()
        {
            // The stop conditions are rechecked before every read. After CloseSync the loop
            // therefore ends only once the current read call returns.
            while (true)
            {
                if (!listenState || AthServiceInfo == null
                    || iPhoneObject == null || !iPhoneObject.IsConnected)
                {
                    Trace.TraceInformation("AirSync Stop, Break read message!");
                    return;
                }
                string messagename;
                long msgid = AppleiTunesAPI.ATHostConnectionReadMessage(AthServiceInfo.ThreadValue); //获取消息
                // A zero handle means no message was returned, and the loop simply reads again.
                if (msgid != 0)
                {
                    messagename = MessageGetName(msgid);
                    // assetmetrics is matched case-insensitively and handled here, before
                    // dispatch. In the dispatch it falls to the default case, so only the notify
                    // event sees it again.
                    if (!string.IsNullOrEmpty(messagename)
                        && messagename.ToLower() == "assetmetrics")
                    {
                        object model = GetSyncPlistData(msgid);
                        if (model != null)
                        {
                            SyncAssetMetricsEvent?.Invoke(model);
                        }
                    }

                    ProcessSyncMessageDispatch(messagename, msgid);
                }

            }
        }

        /// <summary>
        /// Every handler except the notify event runs on a freshly started thread, so the reader
        /// keeps draining messages while transfers or sync requests execute. SyncHandleStep decides
        /// which events fire and is read at dispatch time, or inside the new thread for
        /// ReadyForSync.
        /// </summary>
        private void ProcessSyncMessageDispatch(string messageName, long msgid)
        {
            this.SyncMessageNotifyEvent?.Invoke(messageName);
            switch (messageName)
            {
                ///Ready to sync
                case "ReadyForSync":
                    {
                        // The Grappa block is extracted first so that metadata handlers already
                        // see the new GrappaData. Metadata sync is requested only at step 1.
                        new Thread(() =>
                            {
                                byte[] grappaData = GetGrappaData(msgid);
                                if (grappaData != null)
                                {
                                    GrappaData = grappaData;
                                }

                                if (SyncHandleStep == 1)
                                {
                                    SendMetadataSyncEvent?.Invoke(msgid);
                                }
                            }).Start();
                    }
                    break;
                ///Start proccess Sync step 2
                case "SyncAllowed":
                    {
                        // SyncAllowed always enables AllowAthSync, but requests a new sync only
                        // from step 0, so a repeat during an active sync does nothing more.
                        if (!AllowAthSync)
                        {
                            AllowAthSync = true;
                        }

                        if (SyncHandleStep != 0)
                            break;

                        new Thread(() =>
                        {
                            SendSyncRequestEvent?.Invoke();
                        }).Start();

                    }
                    break;
                ///receive the number of treatment situations(24m)
                case "AssetManifest":
                    {
                        // Starts a transfer for each AssetManifest message unless step 4 has been
                        // reached; the handler receives the message handle.
                        if (TransferMediaFileEvent != null && SyncHandleStep != 4)
                        {
                            new Thread(() =>
                                {
                                    TransferMediaFileEvent(msgid);
                                }).Start();
                        }
                    }
                    break;

                ///sync the end of the process
                case "SyncFinished":
                    {
                        new Thread(() =>
                        {
                            Trace.TraceInformation("Sync Finished.");
                            SyncCompleteEvent?.Invoke();
                        }).Start();
                        break;
                    }
                case "SyncFailed":
                case "ConnectionInvalid":
                    {
                        // Both failure messages first stop listening through CloseSync, then
                        // extract the error code. For example, {"Params":{"ErrorCode":12}} raises
                        // 12. A message with no Params or no ErrorCode gives -1, and an ErrorCode
                        // key with a null value gives 0.
                        new Thread(() =>
                        {
                            Trace.TraceInformation("Sync device data is failed, type:" + messageName);
                            CloseSync();

                            int errorCode = -1;
                            object model = GetSyncPlistData(msgid);

                            if (model != null && model is Dictionary<string, Object>)
                            {
                                Dictionary<string, object> plistdict = model as Dictionary<string, object>;
                                if (plistdict != null && plistdict.ContainsKey("Params"))
                                {
                                    if (plistdict.ContainsKey("Params"))
                                    {
                                        if (plistdict["Params"] != null && plistdict["Params"] is Dictionary<string, object>)
                                        {
                                            var Params = plistdict["Params"] as Dictionary<string, object>;
                                            if (Params.ContainsKey("ErrorCode"))
                                            {
                                                errorCode = Params["ErrorCode"] != null
                                                    ? Convert.ToInt32(Params["ErrorCode"]) : 0;
                                            }
                                        }
                                    }
                                    //wirte into error.log

                                    try
                                    {
                                        // The whole failure plist is written as binary
                                        // SyncError.plist in the error log folder, but only when
                                        // it has a Params key. A write failure is logged and does
                                        // not stop the failure event.
                                        string erroPath = Path.Combine(ApplicationTool.GetErrorLogPath(), "SyncError.plist");
                                        PListReadWrite.writeBinary(plistdict, erroPath);
                                    }
                                    catch (Exception exp)
                                    {
                                        Trace.TraceInformation("Write airsync exception: " + exp.Message);
                                    }

                                }
                            }
                            Trace.TraceInformation("Sync Failed. Error Code:" + errorCode.ToString());

                            SyncFailedEvent?.Invoke(errorCode);
                        })
                        {
                            Name = "AirSyncFailedThread",
                        }.Start();

                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        ///  Get messgage DictionaryBykey Ptr.
        /// </summary>
        /// <param name="msgid"></param>
        /// <returns>IntPtr</returns>
        private unsafe string MessageGetName(long msgid)
        {
            // Returns "" unless the message dictionary has a Command key. In a 32-bit process the
            // handle is truncated to int before becoming a pointer, since a pointer there holds
            // only 32 bits.
            string messagename = "";
            if (Environment.Is64BitProcess)
            {
                if (AppleiTunesAPI.CFDictionaryContainsKey((IntPtr)msgid, (void*)AppleiTunesAPI.StringToCFString("Command")))
                {
                    messagename = AppleiTunesAPI.CFStringRefToString(AppleiTunesAPI.ATCFMessageGetName(msgid));
                }
            }
            else
            {
                if (AppleiTunesAPI.CFDictionaryContainsKey((IntPtr)((int)msgid), (void*)AppleiTunesAPI.StringToCFString("Command")))
                {
                    messagename = AppleiTunesAPI.CFStringRefToString(AppleiTunesAPI.ATCFMessageGetName(msgid));
                }
            }
            return messagename;
        }

        /// <summary>
        /// Manual stop ath service.
        /// </summary>
        public bool ManualStopIOS5Service()
        {
            // Has the same effect as CloseSync; this is the public way for the application to stop
            // the wireless session.
            return this.CloseSync();
        }
        /// <summary>
        /// Close ath service.
        /// </summary>
        /// <returns></returns>
        internal bool CloseSync()
        {
            Trace.TraceInformation("Close ATH Sync Service.");
            // Clearing listenState makes ReadMessage leave its loop. The reader thread is neither
            // joined nor aborted here, so it may still finish one pending read.
            bool value = false;
            //manul close will cause connection error.
            listenState = false;
            AllowAthSync = false;
            if (this.iPhoneObject != null)
            {
                iPhoneObject.isSkip = true;
            }
            // The result is true only when a service entity with a positive connection handle
            // existed.
            if (AthServiceInfo != null && AthServiceInfo.ThreadValue > 0)
            {
                try
                {
                    value = true;
                }
                catch
                {
                }
            }

            // Clearing the entity also stops ReadMessage, which exits when AthServiceInfo is null;
            // GC.Collect then forces a full collection.
            _athServiceInfo = null;
            ListenAthThread = null;
            GC.Collect();
            return value;
        }
        #endregion

        #region PUBLIC REFRESH METHODS
        /// <summary>
        /// Refreshes this instance (call to re-initialize to get the latest list of media files) (part of init procedure)
        /// </summary>
        public void Refresh()
        {
            // Replaces _deviceInfo with a fresh query result. Unlike RefreshDeviceInfo, it
            // overwrites every field, blank values included, and it does not touch the music
            // library.
            _deviceInfo = _fileSystem.QueryDeviceInfo(this);


            #region log output
            Trace.TraceInformation("===============================================");
            Trace.TraceInformation(string.Format("DeviceName: {0}", _deviceInfo.DeviceName));
            Trace.TraceInformation(string.Format("Family: {0}", _deviceInfo.FriendlyName));
            Trace.TraceInformation(string.Format("Serial Number: {0}", _deviceInfo.SerialNumber));
            Trace.TraceInformation(string.Format("UUID: {0}", _deviceInfo.SerialNumberForHashing));
            Trace.TraceInformation(string.Format("Version: {0}", _deviceInfo.Version));
            Trace.TraceInformation(string.Format("WifiConnection: {0}", _deviceInfo.IsWifiConnection));
            Trace.TraceInformation(string.Format("Jailbreaked: {0}", IsJailbreaked));
            Trace.TraceInformation("===============================================");
            #endregion
        }

        public void RefreshArtWork(bool isInit)
        {
            try
            {
                // Runs once per reset of IsArtworkRefreshCompleted. The flag is set before
                // parsing, so a failed parse is not retried automatically. Outside initialization,
                // iOS devices first extract a fresh media library copy; the artwork database is
                // then rebuilt and parsed, and any exception is only logged.
                if (IsArtworkRefreshCompleted)
                {
                    return;
                }

                this.IsArtworkRefreshCompleted = true;

                Trace.TraceInformation("RefreshArtWork method start.");
                if (!isInit && DeviceInfo.IsIosDevice)
                {
                    ExtractDeviceDBFiles extract = new ExtractDeviceDBFiles(this, ExtractType.MediaLibrary);
                    extract.StartExtract();
                }
                this._artworkDB = new ArtworkDB(this);
                this._artworkDB.Parse();
                Trace.TraceInformation("RefreshArtWork method end.");
            }
            catch (Exception exp)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
            }
        }

        private void airSync_SyncFinishedEvent()
        {
            // This is a one-shot handler: on SyncFinished it unsubscribes itself from airSync.
            if (airSync != null)
            {
                airSync.SyncFinishedEvent -= new AirSync.SyncFinishedHandler(airSync_SyncFinishedEvent);
            }
        }

        /// <summary>
        /// Decides how the CDB file is made available, then parses it into _musicDatabase. If the
        /// parse throws InvalidIPodDriveException on an iOS device, an empty CDB is copied to the
        /// device and parsing is retried. parseCount is shared by reference across the recursion:
        /// starting at 0 it allows three retries, so at most four parses run in total.
        /// </summary>
        public void ParseCDB(ref int parseCount)
        {
            Trace.TraceInformation("Start Parse CDB.");
            bool parseHandled = false;
            try
            {
                // For major versions above 4, iOS devices extract the media library from the
                // device and other devices are only recorded as having it. Version 4 or below is
                // recorded directly, keyed by serial number in the shared static
                // IsDeviceMediaLibraryExist map.
                if (calriVio.Utilities.Converts.ConvertTool.ConverStringToVersion(DeviceInfo.Version).Major > 4)
                {
                    ExtractDeviceDBFiles extract = new ExtractDeviceDBFiles(this, ExtractType.MediaLibrary);
                    if (DeviceInfo.IsIosDevice)
                    {
                        extract.StartExtract();
                    }
                    else
                    {
                        ExtractDeviceDBFiles.IsMediaLibraryExist = true;
                        // Adding or updating the entry avoids a duplicate-key exception when the
                        // same device is parsed again.
                        if (!ExtractDeviceDBFiles.IsDeviceMediaLibraryExist.ContainsKey(this.DeviceInfo.SerialNumber))
                        {
                            ExtractDeviceDBFiles.IsDeviceMediaLibraryExist.Add(this.DeviceInfo.SerialNumber, true);
                        }
                        else
                        {
                            ExtractDeviceDBFiles.IsDeviceMediaLibraryExist[this.DeviceInfo.SerialNumber] = true;
                        }
                    }
                }
                else
                {
                    ExtractDeviceDBFiles.IsMediaLibraryExist = true; //低版本设备突破后可以直接访问/iTunes_Control/iTunes/iTunesCDB
                    if (!ExtractDeviceDBFiles.IsDeviceMediaLibraryExist.ContainsKey(this.DeviceInfo.SerialNumber))
                    {
                        ExtractDeviceDBFiles.IsDeviceMediaLibraryExist.Add(this.DeviceInfo.SerialNumber, true);
                    }
                    else
                    {
                        ExtractDeviceDBFiles.IsDeviceMediaLibraryExist[this.DeviceInfo.SerialNumber] = true;
                    }

                }
                _musicDatabase = new MusicDatabase(this);
                _musicDatabase.Parse();
                _mediaDamage = this._musicDatabase.DataBaseDamage;
                parseHandled = true;
            }
            catch (ITunesLockException exp)
            {
                // A locked database counts as handled, so there is no empty-database recovery and
                // _mediaDamage is left unchanged.
                parseHandled = true;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
            }
            catch (InvalidIPodDriveException ex)
            {
                // Only this exception leaves parseHandled false, which leads to the empty-database
                // recovery below.
                parseHandled = false;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            catch (Exception ex)
            {
                // Any other failure marks the media as damaged, which stops the lazy getters from
                // loading again.
                this._mediaDamage = true;
                parseHandled = true;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            if (!parseHandled && DeviceInfo.IsIosDevice)
            {
                Trace.TraceInformation("iTunesCDB not exist.");
                bool copyEmptydb = false;
                try
                {
                    // The empty CDB is prepared from the application's resources in the temp
                    // folder; if it is not found, recovery stops without a retry.
                    string iTunesCDBPath = UtilTools.InitResourceiTunesCDB(ApplicationTool.GetAppDataTempPath());
                    if (string.IsNullOrEmpty(iTunesCDBPath))
                    {
                        Trace.TraceInformation("Error. Empty iTunesCDB not find!");
                        return;
                    }
                    if (!File.Exists(iTunesCDBPath))
                    {
                        Trace.TraceInformation("Empty iTunesCDB is missing in application folder.");
                        return;
                    }
                    IPhone phone = this.iPhoneObject;
                    if (phone != null && phone.IsConnected)
                    {
                        string itunesCDB = "/iTunes_Control/iTunes/iTunesCDB";
                        // The device copy is deleted before the new one is copied in. If the file
                        // still exists afterwards, the media is marked damaged and no retry
                        // happens.
                        if (FileSystem.FileExists(itunesCDB))
                        {
                            FileSystem.DeleteFile(itunesCDB);
                        }
                        if (!FileSystem.FileExists(itunesCDB))
                        {
                            FileSystem.CopyFileToDevice(iTunesCDBPath, itunesCDB); //拷贝空数据库CDB到设备
                            copyEmptydb = true;
                        }
                        else
                        {
                            _mediaDamage = true;//restore不会进入该流程
                            copyEmptydb = false;
                        }
                    }
                    else
                    {
                        copyEmptydb = false;
                    }
                }
                catch
                {
                    Trace.TraceInformation("Copy empty iTunesCDB to device failed.");
                    copyEmptydb = false;
                }
                // For example, the count goes 0→1→2→3 over three retries; a failure at count 3
                // ends the recursion.
                if (copyEmptydb && parseCount < 3)  //copy完空数据库，重新解析
                {
                    parseCount = parseCount + 1;
                    this.ParseCDB(ref parseCount);
                }
            }
            Trace.TraceInformation("End parse CDB.");
        }

        /// <summary>
        /// Runs on a background thread and returns at once, with no way to wait for completion.
        /// Play counts are merged into the database and saved first. Then, on iOS, synced playlists
        /// are written into the CDB, saved again only if that left the database dirty, and cleaned
        /// up. Each stage logs and swallows its own exceptions, so the second stage still runs if
        /// the first fails.
        /// </summary>
        public void SavePlayCountsAndSyncFile()
        {
            Thread thread = new Thread(() =>
            {
                if (_musicDatabase != null)
                {
                    try
                    {
                        PlayCounts c = new PlayCounts(_musicDatabase);
                        c.MergeChanges();
                        this.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                    }
                }
                //[Sync需求]同步后 需要修改CDB数据库。
                if (_musicDatabase != null && this.DeviceInfo.IsIosDevice)
                {
                    try
                    {
                        ISyncPlaylistToCDB playlist = SyncPlaylistFactory.GetSyncInstance(this);
                        playlist.StartSync();
                        if (_musicDatabase.IsDirty) { SaveChanges(); }
                        playlist.CleanUp();
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                    }
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Serializes library loads on lockRefreshMusic. Once IsTrackRefreshCompleted is set, later
        /// calls return immediately even if the parse failed; RefreshMusicNew clears the flag to
        /// force a reload. The flag is set before parsing, so callers that get the lock afterwards
        /// do not parse again.
        /// </summary>
        public void RefreshMusic()
        {
            lock (this.lockRefreshMusic)
            {
                // A caller that arrives while a load is flagged waits for musicDBEvent, sets it
                // again to pass the wake-up on to other waiters, and returns without parsing.
                while (this.isMisicDBLoading)
                {
                    Trace.TraceInformation("Refresh Music is Loading DB! Wait to Return~");
                    musicDBEvent.WaitOne();
                    musicDBEvent.Set();
                    Trace.TraceInformation("Refresh Music DB is Loaded ! Return~");
                    return;
                }
                if (IsTrackRefreshCompleted)
                {
                    return;
                }
                this.IsTrackRefreshCompleted = true;
                this.isMisicDBLoading = true;

                // The stages run in order: CDB first, then the media database and purchases, and
                // finally a new IdGenerator. The later stages log their own errors, so one failing
                // does not stop the rest.
                int count = 0;
                ParseCDB(ref count);
                ParseMediaDBData();
                ////解析购买信息
                ParsePurchasesData();
                try
                {
                    _idGenerator = new IdGenerator(this);
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Init IdGenerator Exception:" + ex.Message);
                }
                Trace.TraceInformation("Refresh Music DB is Loaded Successfully!");
                // Clearing the flag and setting the event release anyone waiting in
                // WaitForMusicDBReady.
                this.isMisicDBLoading = false;
                musicDBEvent.Set();
            }
        }
        public void RefreshMusicNew()
        {
            // Forces a full reload by clearing the completion flag; IsLoadArtwork is cleared as
            // well.
            this.IsTrackRefreshCompleted = false;
            this.IsLoadArtwork = false;
            RefreshMusic();
        }

        private void ParsePurchasesData()
        {
            try
            {
                Trace.TraceInformation("ParsePurchasesData method start.");
                Parsers.Purchases.PurchaseOperation token = new PurchaseOperation(this);
                // Replaces _purchases with the device's purchase info; if reading throws, the
                // previous value stays.
                _purchases = token.GetPurchases();
                Trace.TraceInformation("ParsePurchasesData method end.");
            }
            catch (Exception exp)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
            }
        }
        private void ParseMediaDBData()
        {
            try
            {
                Trace.TraceInformation("get device media start.");
                trackOperation = new MediaTrackOperation(this);
                trackOperation.GetTracks();
                Trace.TraceInformation("get device media end.");
            }
            catch (Exception exp)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
            }
        }
        public void WaitForMusicDBReady()
        {
            Trace.TraceInformation("Wait for music DB Ready.");
            // Blocks while a load is in progress, then sets the event again so that other waiters
            // and later RefreshMusic callers are not left blocked.
            while (isMisicDBLoading)
            {
                musicDBEvent.WaitOne();
            }
            musicDBEvent.Set();
            // If no library is loaded, RefreshMusic is called, which parses only when no earlier
            // refresh has set IsTrackRefreshCompleted.
            if (_musicDatabase == null)
            {
                this.RefreshMusic();
            }
            Trace.TraceInformation("Finish wait music DB Ready.");
        }
        /// <summary>
        /// Guards the whole of RefreshMusic. It is distinct from _refresh, which only the library
        /// getters take, and take first.
        /// </summary>
        private object lockRefreshMusic = new object();
        public void RefreshDeviceInfo()
        {
            Trace.TraceInformation("Excute RefreshDeviceInfo method start in IPod.");
            // Merges the new query into the existing info object instead of replacing it, so
            // references already handed out see the new values.
            IDeviceInfo queriedInfo = _fileSystem.QueryDeviceInfo(this);
            UpdateDeviceInfo(queriedInfo);
            Trace.TraceInformation("Excute RefreshDeviceInfo method end in IPod.");
        }
        private void UpdateDeviceInfo(IDeviceInfo newInfo)
        {
            // Copies each writable IDeviceInfo property whose new value passes
            // CheckValueAvailable. For example, a new Version "" with TotalDataAvailable 1234
            // keeps the old Version and stores 1234. Booleans always pass, so a false overwrites a
            // true.
            var typenew = typeof(IDeviceInfo);
            {
                foreach (var item in typenew.GetProperties())
                {
                    var value = item.GetValue(newInfo);
                    if (value != null
                        && CheckValueAvailable(value)
                        && item.CanWrite)
                    {
                        item.SetValue(_deviceInfo, value);
                    }
                }
            }
        }

        /// <summary>
        /// check the value is available.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool CheckValueAvailable(object value)
        {
            // Rejects only empty values: zero for int, double and long, blank or whitespace
            // strings, DeviceTypeEnum.none and IPodFamily.Unknown. Every other type, including
            // bool and other numeric types, counts as available.
            if (value is Int32)
            {
                Int32 result = (Int32)value;
                if (result != 0)
                {
                    return true;
                }
            }
            else if (value is Double)
            {
                double result = (Double)value;
                if (result != 0)
                {
                    return true;
                }
            }
            else if (value is Int64)
            {
                long data = (long)value;
                if (data != 0)
                {
                    return true;
                }
            }
            else if (value is string)
            {
                string data = value as string;
                if (!string.IsNullOrWhiteSpace(data))
                {
                    return true;
                }
            }
            else if (value is PhoneTrans.Enums.DeviceData.DeviceTypeEnum)
            {
                PhoneTrans.Enums.DeviceData.DeviceTypeEnum data = (PhoneTrans.Enums.DeviceData.DeviceTypeEnum)value;
                if (data != PhoneTrans.Enums.DeviceData.DeviceTypeEnum.none)
                {
                    return true;
                }
            }
            else if (value is IPodFamily)
            {
                IPodFamily data = (IPodFamily)value;
                if (data != IPodFamily.Unknown)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        public long RefreshTotalDataAvailable()
        {
            // Does a full device-info refresh before reading free space, and returns 0 when there
            // is no device info.
            RefreshDeviceInfo();
            return _deviceInfo == null ? 0 : _deviceInfo.TotalDataAvailable;
        }

        public void GetTracks()
        {
            RefreshMusic();
        }

        public long RefreshTotalDataAvailable(bool isQuick)
        {
            long result = 0;
            // This variant asks the phone for free space and updates only TotalDataAvailable.
            // Without a phone it returns 0 and leaves device info unchanged.
            if (this.iPhoneObject != null)
            {
                result = this.iPhoneObject.RefreshDiskAvailableData();
                this._deviceInfo.TotalDataAvailable = result;
            }
            return result;
        }

        public void RefreshAppUsage()
        {
            IPhone phone = this.GetPhone();
            if (phone != null)
            {
                // The phone refreshes its values first. A missing MobileApplicationUsage key or an
                // unparsable value leaves the previous figure in place.
                phone.RefreshAppUsage();
                try
                {
                    if (phone._dic.ContainsKey("MobileApplicationUsage"))
                    {
                        this.DeviceInfo.MobileApplicationUsage = long.Parse(phone._dic["MobileApplicationUsage"]);
                    }


                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region OTHER PUBLIC METHODS

        /// <summary>
        /// Acquires exclusive access to the iPod's file system
        /// </summary>
        public void AcquireLock()
        {
            _fileSystem.AcquireLock();
        }

        /// <summary>
        /// Releases exclusive access to the iPod's file system.  Be sure to call this
        /// as soon as you're done updating the iPod for better stability.
        /// </summary>
        public void ReleaseLock()
        {
            _fileSystem.ReleaseLock();
        }

        /// <summary>
        /// Saves changes made to iTunesDB back to iPod.
        /// </summary>
        public void SaveChanges()
        {
            // The whole save is skipped when DeviceInfo.IsNoSaveCDB is set. Each of the database
            // and artwork saves is wrapped in StartSync/EndSync, and Session is cleared after the
            // database save. SQLite errors surface as SQLiteOperationException with the key
            // MSG_Sqlite_Error; all other errors are logged and not rethrown.
            bool isSaveChanges = true;
            if (DeviceInfo.IsNoSaveCDB) //已解析出iTunesDB
            {
                //不允许将空数据写入，同步后已解析的数据需删除
                isSaveChanges = false;
            }

            if (!isSaveChanges)
            {
                return;
            }
            try
            {
                Trace.TraceInformation("unsafe code tracking:save music change");
                _fileSystem.StartSync(); //added for locking sync
                try
                {
                    _musicDatabase.Save();
                }
                finally
                {
                    _fileSystem.EndSync();
                }

                //Flush changes
                Session.Clear();

                //Updates firmware 1.1.1 and 1.1.3 formats
                if (_deviceInfo.Family == IPodFamily.iPod_Shuffle_Gen1 || _deviceInfo.Family == IPodFamily.iPod_Shuffle_Gen2)
                {
                    var sd = new ITunesSD(this);
                    sd.Backup();
                    sd.Generate();
                }
                else if (_deviceInfo.Family == IPodFamily.iPod_Shuffle_Gen3 || _deviceInfo.Family == IPodFamily.iPod_Shuffle_Gen4)
                {
                    var sd = new calriVio.Core.iPhoneData.Parsers.iTunesSD.Shuffle3Gen.NewITunesSD(this);
                    sd.Backup();
                    sd.Generate();
                }
                //把artworkDB也写到ipod
                _fileSystem.StartSync(); //added for locking sync
                try
                {
                    // Artwork is saved only if it has been loaded through RefreshArtWork, the only
                    // place _artworkDB is set.
                    _artworkDB?.Save();
                }
                finally
                {
                    _fileSystem.EndSync();
                }
                Trace.TraceInformation("unsafe code tracking:save music change succeed");
            }
            catch (SQLiteException exp)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
                throw new SQLiteOperationException("MSG_Sqlite_Error");
            }
            catch (Exception exp)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exp.StackTrace, exp.Message));
            }
        }

        /// <summary>
        /// Called as part of the refresh procedure and checks to see if we're capable
        /// of reading and writing to the iPod's MusicDatabase.
        /// </summary>
        public void AssertIsWritable()
        {
            _musicDatabase.AssertIsWritable();
        }

        /// <summary>
        /// Ejects the volume for this iPod.
        /// </summary>
        public void Eject()
        {
            // The file-system lock is released before ejecting.
            ReleaseLock();
            _fileSystem.Eject();
        }

        /// <summary>
        /// Starts the sync process for this iPod.  When syncing, the iPod's hard drive will be spinning at full speed, which may help the
        /// iPod perform CPU intensive activities faster.  However, it shouldn't be left in this mode for long or it'll take a lot of power.
        /// Please ensure you call EndSync() on the iPod so it may return to a power saving mode.
        /// </summary>
        public void StartSync()
        {
            _fileSystem.StartSync();
        }

        /// <summary>
        /// Call this after you call StartSync.  This tells the iPod to go back to power saving mode.
        /// Right now this only affects iPod classics.  Support for nanos will be added later on.
        /// </summary>
        public void EndSync()
        {
            _fileSystem.EndSync();
        }

        public bool EnableWifi(bool state)
        {
            // Returns false without a phone provider or Wi-Fi support; otherwise returns the
            // phone's own result.
            object provider = FileSystem.GetProvider();
            if (provider != null)
            {
                IPhone phone = (IPhone)provider;
                if (phone.SupportWifi)
                {
                    return phone.EnableWifi(state);
                }
            }
            return false;
        }
        public override string ToString()
        {
            // Formats as the friendly name followed by the drive letter in parentheses.
            return string.Format("{0} ({1})", _deviceInfo.FriendlyName, _fileSystem.DriveLetter);
        }

        /// <summary>
        /// Gets the phone.
        /// </summary>
        /// <returns></returns>
        private IPhone GetPhone()
        {
            IPhone phone = null;
            // Returns null when the file system has no provider.
            object provider = FileSystem.GetProvider();
            if (provider != null)
            {
                phone = (IPhone)provider;
            }
            return phone;
        }


        #endregion

        #region PUBLIC STATIC METHODS

        /// <summary>
        /// Gets the first connected iPod found on the system by checking each drive letter.
        /// This is equivalent to calling GetConnectedIPod (IPodLoadAction.NoSync).
        /// <returns>A LocalMusicDataSource object representing the connected iPod.</returns>
        ///</summary>
        public static IPod GetConnectedIPod()
        {
            return GetConnectedIPod(IPodLoadAction.NoSync);
        }

        /// <summary>
        /// Gets the first connected iPod found on the system by checking each drive letter.
        /// </summary>
        /// <param name="action">How much information to load.</param>
        /// <returns>
        /// A LocalMusicDataSource object representing the connected iPod.
        /// </returns>
        public static IPod GetConnectedIPod(IPodLoadAction action)
        {
            // The first registered file system that reports a device wins, and the rest are not
            // consulted. When none reports one, IPodNotFoundException is thrown with code E508001.
            foreach (DeviceFileSystem provider in calriVio.Core.iPhoneData.CalrivioPodLib.RegisteredFileSystems)
            {
                DeviceFileSystem system = provider.GetDevice();
                if (system != null)
                {
                    return new IPod(system, action);
                }
            }
            throw new IPodNotFoundException("E508001");
        }

        /// <summary>
        /// Gets a list of all connected iPods found on the sytem by checking each drive letter.
        /// </summary>
        /// <param name="action">How much information to load.</param>
        /// <returns>
        /// A list of all connected iPods that are found.
        /// </returns>
        public static List<IPod> GetAllConnectedIPods(IPodLoadAction action)
        {
            // Collects every device from every registered file system; when none are connected the
            // list is empty rather than an exception being thrown.
            List<IPod> iPods = new List<IPod>();
            foreach (DeviceFileSystem filesystem in calriVio.Core.iPhoneData.CalrivioPodLib.RegisteredFileSystems)
            {
                foreach (DeviceFileSystem device in filesystem.GetAllDevices())
                {
                    iPods.Add(new IPod(device, action));
                }
            }
            return iPods;
        }

        /// <summary>
        /// Gets the iPod by drive.
        /// </summary>
        /// <param name="driveLetter">The drive letter.</param>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        public static IPod GetiPodByDrive(string driveLetter, IPodLoadAction action)
        {
            calriVio.Core.iPhoneData.IPodDevice.FileSystems.DeviceFileSystem filesystem = GetDeviceFileSystemForDrive(new System.IO.DriveInfo(driveLetter));
            if (filesystem != null)
            {
                return new IPod(filesystem, action);
            }
            // Drives that do not map to a device throw InvalidIPodDriveException carrying the
            // upper-cased drive letter.
            throw new InvalidIPodDriveException("Ex_InvalidIPodDrive_NotIPod", new string[] { driveLetter.ToUpper() });
        }

        internal static DeviceFileSystem GetDeviceFileSystemForDrive(DriveInfo drive)
        {
            foreach (DeviceFileSystem provider in calriVio.Core.iPhoneData.CalrivioPodLib.RegisteredFileSystems)
            {
                // Only the standard file system can map a drive. The first StandardFileSystem
                // found decides, even when it returns null for this drive.
                if (provider is calriVio.Core.iPhoneData.IPodDevice.FileSystems.StandardFileSystem)
                {
                    return ((calriVio.Core.iPhoneData.IPodDevice.FileSystems.StandardFileSystem)provider).GetDeviceByDrive(drive);
                }
            }
            return null;
        }
        #endregion

        #region pirvate
        /// <summary>
        ///  Get grappa data from the message.
        /// </summary>
        /// <param name="msgid"></param>
        /// <returns></returns>
        private unsafe byte[] GetGrappaData(long msgid)
        {
            // Walks Params, then DeviceInfo, then Grappa in the message dictionary and copies the
            // Grappa data at its own length. Returns null when Params, DeviceInfo or Grappa is
            // missing or null.
            if (AppleiTunesAPI.CFDictionaryContainsKey((IntPtr)msgid, (void*)AppleiTunesAPI.StringToCFString("Params")))
            {
                var Params = AppleiTunesAPI.CFDictionaryGetValue((void*)msgid, AppleiTunesAPI.StringToCFString("Params"));
                if (!Params.Equals(IntPtr.Zero) && AppleiTunesAPI.CFDictionaryContainsKey(Params, (void*)AppleiTunesAPI.StringToCFString("DeviceInfo")))
                {
                    var deviceInfo = AppleiTunesAPI.CFDictionaryGetValue((void*)Params, AppleiTunesAPI.StringToCFString("DeviceInfo"));
                    if (!deviceInfo.Equals(IntPtr.Zero))
                    {
                        var grappa = AppleiTunesAPI.CFDictionaryGetValue((void*)deviceInfo, AppleiTunesAPI.StringToCFString("Grappa"));
                        if (!grappa.Equals(IntPtr.Zero))
                        {
                            IntPtr grappaPtr = AppleiTunesAPI.CFDataGetBytePtr((void*)grappa);
                            int grappaLen = AppleiTunesAPI.CFDataGetLength((void*)grappa);
                            byte[] data = new byte[grappaLen];
                            Marshal.Copy(grappaPtr, data, 0, grappaLen);

                            return data;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 视频往相册搬运时支持区分格式。
        /// </summary>
        public bool IsImportVideoToPhoto => iPhoneObject.IsImportVideoToPhoto;

        public void SetVideoFormatImportToPhotos(bool isToPhoto, List<string> supportFormat = null)
        {
            // These video-to-photo helpers forward to iPhoneObject and need a phone provider to be
            // present.
            iPhoneObject.SetVideoFormatImportToPhotos(isToPhoto, supportFormat);
        }

        public List<string> GetPhotoSupportVideoFormat()
        {
            return iPhoneObject.GetPhotoSupportVideoFormat();
        }

        public void SkipCopy()
        {
            // Sets the phone's isSkip flag, the same flag CloseSync sets and StartAthListenMessage
            // clears.
            if (this.iPhoneObject != null)
            {
                iPhoneObject.isSkip = true;
            }
        }

        /// <summary>
        /// Step gate read by message dispatch: 0 lets SyncAllowed request a sync, 1 lets
        /// ReadyForSync request metadata, and 4 stops AssetManifest transfers. This class only
        /// resets it to 0, in StartAthListenMessage; other values are assigned through this public
        /// field.
        /// </summary>
        public double SyncHandleStep;



        #endregion
    }
}
