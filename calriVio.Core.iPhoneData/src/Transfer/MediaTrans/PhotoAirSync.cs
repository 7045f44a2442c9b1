/*
 * Photos are sent to an Apple device over its ATH sync connection, driven by callbacks raised by
 * the IPod object. PrepareData comes first: it copies the device's Photos.sqlite (with its -shm
 * and -wal files) into a local cache and builds a PhotoLibrary.plist from it, keeping a map from
 * asset IDs to PC file paths. StartTransfer then opens the service, attaches the handlers and
 * starts listening. The handlers run in order: sync request, metadata (the plist goes to the
 * device), then media transfer, where each requested asset is written to the Airlock folder. A
 * timer, the device's complete or failed callbacks, or StopIOS5Sync end the session and raise
 * SyncFinishedEvent once.
 */
using AppleComponentSupport;
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
using calriVio.Core.iPhoneData.Transfer.Entity;
using calriVio.Core.iPhoneData.Transfer.Util.Photo;
using Newtonsoft.Json;
using calriVio.iDeviceConfig;
using calriVio.Utilities.Converts;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Ionic.Zlib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Apple.CoreFoundation;
using Apple.CoreFoundation.Da;
using System.Threading;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using System.Diagnostics;
using calriVio.Utilities.ProcessOperation;
using calriVio.Core.iTunes.Bean;
using PhoneTrans.Enums;
using calriVio.Core.iTunesAPI;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class PhotoAirSync
    {
        /// <summary>
        /// Connection data for the open ATH session: ThreadValue is the connection handle passed to
        /// every ATHostConnection call, and it also carries the CFBoolean pointer and the
        /// dictionary callbacks. It is refreshed after CreateIOS5Service, and StopIOS5Sync reads it
        /// to send the failure notice.
        /// </summary>
        private AthServiceEntity athEntity = null;
        /// <summary>
        /// 同步文件夹
        /// </summary>
        private const string _mediaSyncPath = "/iTunes_Control/Sync/Media/";
        /// <summary>
        /// Device folder that gets PhotoLibrary.plist; CreateSyncTargetPath creates it if missing
        /// and clears any old plist inside it.
        /// </summary>
        private const string _photoSyncPath = "/Photos/Sync/";
        /// <summary>
        /// PrepareData deletes this marker before each run.
        /// </summary>
        private const string _lastSyncedPath = "/Photos/Sync/PhotoLibrary.plist.lastsynced";

        /// <summary>
        /// Every occurrence of "PhotoData" in the library map's PC paths is replaced with this
        /// text, and the device copy of Photos.sqlite is read from the folder of the same name.
        /// </summary>
        private const string _replaceName = "PhotoData_1";

        /// <summary>
        /// Raised after each sent photo with a fraction between 0 and 1, rounded to three decimals.
        /// </summary>
        public delegate void PhotoProgressValueHandler(double percentage);
        public event PhotoProgressValueHandler PhotoProgressValueEvent;

        public delegate void SyncFinishedHandler(bool isSuccess);

        public event SyncFinishedHandler SyncFinishedEvent;

        /// <summary>
        /// Set by the media-transfer handler to stop the ping thread started after the metadata
        /// step; the metadata handler resets it to false.
        /// </summary>
        private bool _isTransfer;

        private List<PhotoModel> _syncPhotos = new List<PhotoModel>();

        /// <summary>
        /// Made by PrepareData; its LibraryDictionary maps an asset ID to a PC file path and is the
        /// lookup the transfer step uses.
        /// </summary>
        private SyncPhotoPlistBuilder _plistBuilder;

        /// <summary>
        /// Holds the local and device paths for the plist and the cig files; PrepareData fills the
        /// photo paths and the metadata handler adds the cig paths.
        /// </summary>
        private SyncDataEntity syncDataItem;

        /// <summary>
        /// Held by the media-transfer handler so that two transfer callbacks cannot interleave
        /// their sends and progress counts.
        /// </summary>
        protected object syncLocker = new object();
        private IPod currPod;
        /// <summary>
        /// Chooses what the media-transfer handler does: only AddFile sends photos, while the
        /// delete, rename and move kinds reject every requested asset.
        /// </summary>
        SyncCtrType CtrType;

        /// <summary>
        /// Progress counters kept as doubles so the division gives a fraction; TotalItem is the
        /// number of library entries, not the number of assets the device asks for.
        /// </summary>
        double TotalItem = 0.0;
        double CurrentItem = 0.0;
        /// <summary>
        /// One-shot fallback that ends the session if the device never reports completion; every
        /// end path stops it and sets it to null.
        /// </summary>
        System.Timers.Timer _timer;

        /// <summary>
        /// Guard that makes OnSyncCompleteEvent run its cleanup and raise the finished event only
        /// once, whether the timer or the device calls it first.
        /// </summary>
        bool _syncCompleted = false; // 标记是否完成同步

        /// <summary>
        /// Seconds to wait after the last photo; the timer never waits less than 100 seconds.
        /// </summary>
        int waitTime;

        /// <summary>
        /// Only stores the device and the operation kind; no device I/O happens until PrepareData.
        /// </summary>
        public PhotoAirSync(IPod ipod, SyncCtrType ctrType)
        {
            this.currPod = ipod;
            this.CtrType = ctrType;
        }

        /// <summary>
        /// Returns true only when the database copy exists locally and the plist builder produced
        /// at least one library entry. Only then are TotalItem and the done flag reset, so
        /// StartTransfer should not run after a false result.
        /// </summary>
        public bool PrepareData()
        {
            bool isSuccessedPre = false;
            // The returned path is built even when nothing was copied, so the File.Exists check
            // decides whether preparation can go on.
            string backPath = CopyBackupPhotoToPC();
            if (File.Exists(backPath))
            {
                syncDataItem = new SyncDataEntity();
                CreateSyncFilePath(syncDataItem);
                // The builder reads the local database copy through CachesDBPath and writes the
                // plist to the local source path chosen by CreateSyncFilePath.
                _plistBuilder = new SyncPhotoPlistBuilder(this.currPod, true);
                _plistBuilder.CachesDBPath = backPath;
                bool isSuccessed = _plistBuilder.CreatePlistHeadAndContent(syncDataItem.SourcePhotoPath);
                // An empty map means nothing to offer the device, so the method stays false rather
                // than starting a sync with no photos.
                if (isSuccessed && _plistBuilder.LibraryDictionary != null && _plistBuilder.LibraryDictionary.Count > 0)
                {
                    //替换plist中文件
                    foreach (string iphoneFile in _plistBuilder.LibraryDictionary.Keys.ToList())
                    {
                        string pcFile = _plistBuilder.LibraryDictionary[iphoneFile];
                        // Example: a value "...\PhotoData\DCIM\a.jpg" becomes
                        // "...\PhotoData_1\DCIM\a.jpg"; String.Replace changes every occurrence in
                        // the path.
                        _plistBuilder.LibraryDictionary[iphoneFile] = pcFile.Replace("PhotoData", _replaceName);
                    }


                    // Fixes the denominator for progress; with 12 entries, each sent photo adds
                    // about 0.083.
                    TotalItem = _plistBuilder.LibraryDictionary.Count;
                    CurrentItem = 0.0;

                    // Deleting the last-synced marker makes the device accept the new
                    // PhotoLibrary.plist instead of treating it as already synced.
                    if (currPod.FileSystem.FileExists(_lastSyncedPath))
                    {
                        currPod.FileSystem.DeleteFile(_lastSyncedPath);
                    }

                    // Cleared so that a later complete or timer callback is allowed to finish this
                    // new run.
                    _syncCompleted = false;
                    isSuccessedPre = true;
                }
            }
            return isSuccessedPre;
        }

        private string CopyBackupPhotoToPC()
        {
            // Cache layout is <app cache>\<device serial>\PhotoData, so devices with different
            // serials never share a database copy.
            string localFolder = Path.Combine(ApplicationTool.GetApplicationCachePath(), this.currPod.DeviceInfo.SerialNumber);
            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }
            localFolder = Path.Combine(localFolder, "PhotoData");
            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }
            // SQLite in WAL mode keeps recent changes in the -wal file, indexed by -shm, so all
            // three are copied together to read a consistent database.
            string localPath = Path.Combine(localFolder, "Photos.sqlite");
            string localPathShm = Path.Combine(localFolder, "Photos.sqlite-shm");
            string localPathWal = Path.Combine(localFolder, "Photos.sqlite-wal");
            string varPath = "/PhotoData_1/Photos.sqlite";
            string varPathShm = "/PhotoData_1/Photos.sqlite-shm";
            string varPathWal = "/PhotoData_1/Photos.sqlite-wal";
            // Each file is copied only if the old local copy was deleted and the device file
            // exists; when one is missing on the device, the caller still gets the path.
            if (FileTool.DeleteFile(localPath, null) && currPod.FileSystem.FileExists(varPath))
            {
                currPod.FileSystem.CopyFileFromDevice(varPath, localPath);
            }
            if (FileTool.DeleteFile(localPathShm, null) && currPod.FileSystem.FileExists(varPathShm))
            {
                currPod.FileSystem.CopyFileFromDevice(varPathShm, localPathShm);
            }
            if (FileTool.DeleteFile(localPathWal, null) && currPod.FileSystem.FileExists(varPathWal))
            {
                currPod.FileSystem.CopyFileFromDevice(varPathWal, localPathWal);
            }

            // Always the main database path; PrepareData tests whether it exists.
            return localPath;
        }

        #region send data to ios5

        /// <summary>
        /// The steps must run in this order: close any open ATH session and stop processes that
        /// could hold the device's sync service, open a new service, check its handle, attach the
        /// handlers, and only then start listening, because listening is what raises those
        /// handlers.
        /// </summary>
        public void StartTransfer()
        {
            Trace.TraceInformation("StartTransfer method.start transfer.");

            //如果有ATHostConnection服务开启，需要首先退出该服务

            //云同步是以iTunes显示调用的，直接删除所有的iTunes进程

            athEntity = currPod.AthServiceInfo;
            // The old connection info is read before CloseSync so that it is closed only when a
            // session was actually open.
            if (currPod.AthServiceInfo != null)
            {
                currPod.CloseSync();
            }

            // The ATH process is also killed so that neither desktop process holds the device's
            // sync service while this session is opened.
            ProcessTool.KillProcess("iTunes.exe");
            KillATHSync();

            //start ath host connection
            bool isSuccessed = currPod.CreateIOS5Service();

            // Read again because CreateIOS5Service replaces the connection info; a ThreadValue of
            // 0 means no usable handle even if the call returned true.
            athEntity = currPod.AthServiceInfo;

            if (athEntity == null || athEntity.ThreadValue == 0)
            {
                isSuccessed = false;
                Trace.TraceInformation("ATH Open Failed, ThreadValue is 0!");
            }

            // Step 4 marks a failed or stopped sync; StopIOS5Sync also raises SyncFinishedEvent.
            if (!isSuccessed)
            {
                currPod.SyncHandleStep = 4;
                StopIOS5Sync();
                Trace.TraceInformation("Create AirSync service error.");
                return;
            }

            // Handlers are attached before the listener starts so that the first device message
            // has a receiver; every end path removes them again.
            currPod.SendSyncRequestEvent += new IPod.SendSyncRequestHandler(OnSendSyncRequestEvent);
            currPod.SendMetadataSyncEvent += new IPod.SendMetadataSyncHandler(OnSendMetadataSyncEvent);
            currPod.TransferMediaFileEvent += new IPod.TransferMediaFileHandler(OnTransferMediaFileEvent);
            currPod.TransferMediaFileErrorEvent += new IPod.TransferMediaFileErrorHandler(OnTransferMediaFileErrorEvent);
            currPod.SyncCompleteEvent += new IPod.SyncCompleteHandler(OnSyncCompleteEvent);
            currPod.SyncFailedEvent += new IPod.SyncFailedHandler(OnSyncFailedEvent);

            // Steps go 0 listening, 1 sync requested, 2 metadata sent, 3 transferring, 4 failed or
            // stopped.
            currPod.SyncHandleStep = 0;

            currPod.StartAthListenMessage();
        }

        /// <summary>
        /// The buffer length must stay 84, because the sync request passes that fixed size to
        /// CFDataCreate.
        /// </summary>
        private byte[] GetGrappaData()
        {
            byte[] grappa = new byte[84]; // placeholder: grappa data
            return grappa;
        }

        /// <summary>
        /// Answers the device's first prompt with a RequestingSync message. Its HostInfo holds
        /// LibraryID, SyncHostName, SyncedDataclasses ["Data"], Version and Grappa; it also lists
        /// Dataclasses ["Keybag", "Photo"] and DataclassAnchors {Photo: "0"}. A false result also
        /// stops the whole sync.
        /// </summary>
        private bool OnSendSyncRequestEvent()
        {
            Trace.TraceInformation("----------OnSendSyncRequestEvent----------");
            bool isSuccessed = true;
            // CoreFoundation is loaded only to look up the exported kCFTypeArrayCallBacks symbol,
            // which the CFArrays below need to retain their CF values.
            int iValue = DLLWrapper.LoadLibrary("CoreFoundation.dll");
            if (iValue == 0)
            {
                Trace.TraceInformation("Dllwrapper LoadLibrary CoreFoundation.dll is failed.");
                isSuccessed = false;
            }
            if (isSuccessed)
            {
                currPod.SyncHandleStep = 1;

                IntPtr kCFTypeArrayCallBacks;
                kCFTypeArrayCallBacks = DLLWrapper.GetFunctionAddress(iValue, "kCFTypeArrayCallBacks");
                DLLWrapper.FreeLibrary(iValue);
                //ATH2.0
                unsafe
                {
                    void* CFPowerTrue;
                    // CFBoolean holds an address, and the value stored at that address is the CF
                    // boolean object passed as the assertion's true flag.
                    CFPowerTrue = (void*)*((long*)this.athEntity.CFBoolean);//CFBoolean.getTrue().getHandle();
                    // A power assertion must succeed, with 0 meaning success, before any sync
                    // message is built.
                    int ret = AppleiTunesAPI.ATHostConnectionSendPowerAssertion(athEntity.ThreadValue, CFPowerTrue);
                    if (ret == 0)
                    {
                        void* sdic;
                        // Both dictionaries use the standard CFType key and value callbacks, so
                        // they retain the CFStrings and arrays added to them.
                        sdic = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, athEntity.kCFTypeDictionaryKeyCallBacks, athEntity.kCFTypeDictionaryValueCallBacks);

                        AppleiTunesAPI.CFDictionarySetValue(sdic, ConvertToCFString("LibraryID"), ConvertToCFString(athEntity.iTunesLibID));
                        AppleiTunesAPI.CFDictionarySetValue(sdic, ConvertToCFString("SyncHostName"), ConvertToCFString(athEntity.ComputerName));

                        // This array becomes the HostInfo "SyncedDataclasses" entry, holding the
                        // single value "Data".
                        IntPtr pSyncParam = AppleiTunesAPI.CFArrayCreateMutable(0, 0, (void*)kCFTypeArrayCallBacks);
                        AppleiTunesAPI.CFArrayAppendValue((void*)pSyncParam, ConvertToCFString("Data"));
                        AppleiTunesAPI.CFDictionarySetValue(sdic, ConvertToCFString("SyncedDataclasses"), (void*)pSyncParam);
                        AppleiTunesAPI.CFDictionarySetValue(sdic, ConvertToCFString("Version"), ConvertToCFString(athEntity.iTunesVer));

                        void* dicAnchors;
                        dicAnchors = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, athEntity.kCFTypeDictionaryKeyCallBacks, athEntity.kCFTypeDictionaryValueCallBacks);

                        void* arrDataClass;
                        // Keybag is listed before Photo; the same "Photo" CFString is then used
                        // both as the anchor key and as the array entry.
                        arrDataClass = (void*)(IntPtr)AppleiTunesAPI.CFArrayCreateMutable(0, 0, (void*)kCFTypeArrayCallBacks);
                        AppleiTunesAPI.CFArrayAppendValue(arrDataClass, ConvertToCFString("Keybag"));

                        void* vPhoto;
                        vPhoto = ConvertToCFString("Photo");

                        // An anchor of "0" is sent for Photo.
                        AppleiTunesAPI.CFDictionaryAddValue(dicAnchors, vPhoto, ConvertToCFString("0"));
                        AppleiTunesAPI.CFArrayAppendValue(arrDataClass, vPhoto);

                        if (isSuccessed)
                        {
                            // The array is pinned so that its address stays fixed while
                            // CFDataCreate reads the 84 bytes from it.
                            GCHandle gcData = GCHandle.Alloc(GetGrappaData(), GCHandleType.Pinned);

                            IntPtr p = gcData.AddrOfPinnedObject();
                            void* grappaData;
                            grappaData = AppleiTunesAPI.CFDataCreate(0, p, 84);
                            gcData.Free();
                            AppleiTunesAPI.CFDictionarySetValue(sdic, (void*)AppleiTunesAPI.StringToCFString("Grappa"), grappaData);

                            void* dicSyncObject;
                            dicSyncObject = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, athEntity.kCFTypeDictionaryKeyCallBacks, athEntity.kCFTypeDictionaryValueCallBacks);
                            AppleiTunesAPI.CFDictionarySetValue(dicSyncObject, (void*)AppleiTunesAPI.StringToCFString("Dataclasses"), arrDataClass);
                            AppleiTunesAPI.CFDictionarySetValue(dicSyncObject, (void*)AppleiTunesAPI.StringToCFString("DataclassAnchors"), dicAnchors);
                            AppleiTunesAPI.CFDictionarySetValue(dicSyncObject, (void*)AppleiTunesAPI.StringToCFString("HostInfo"), sdic);

                            void* m;
                            // The message is tagged with the connection's current session number
                            // so that the device links it to this session.
                            m = AppleiTunesAPI.ATCFMessageCreate(AppleiTunesAPI.ATHostConnectionGetCurrentSessionNumber(athEntity.ThreadValue), (void*)AppleiTunesAPI.StringToCFString("RequestingSync"), dicSyncObject);

                            // When AllowAthSync is false nothing is sent, and ret keeps the 0 from
                            // the power assertion, so the request still counts as sent.
                            if (currPod != null && currPod.AllowAthSync)
                            {
                                ret = AppleiTunesAPI.ATHostConnectionSendMessage(athEntity.ThreadValue, m);
                            }
                            if (0 == ret)
                            {
                                isSuccessed = true;
                            }
                            else
                            {
                                Trace.TraceInformation("ATHostConnectionSendSyncRequest Is Failed.ret:" + ret.ToString());
                                isSuccessed = false;
                            }
                        }
                        else
                        {
                            isSuccessed = false;
                            Trace.TraceInformation("Thread Break.");
                        }
                    }
                    else
                    {
                        isSuccessed = false;
                        Trace.TraceInformation("ATHostConnectionSendPowerAssertion is Failed.ret:" + ret.ToString());
                    }
                }
            }

            if (isSuccessed)
            {
                currPod.SyncHandleStep = 1;
            }
            else
            {
                currPod.SyncHandleStep = 4;
                StopIOS5Sync();
            }

            return isSuccessed;
        }

        /// <summary>
        /// Runs after the device answers the request. It names the cig file from the Media entry of
        /// the device's DataclassAnchors, makes the cig paths, and copies the prepared
        /// PhotoLibrary.plist to the device. It then sends metadata-finished with a keybag of
        /// {Keybag: 1, Photo: 1} and anchors of {Photo: cig name}. PrepareData must have run, or
        /// the plist source path is empty and nothing is copied.
        /// </summary>
        private unsafe bool OnSendMetadataSyncEvent(long msgid)
        {
            Trace.TraceInformation("----------OnSendMetadataSyncEvent----------");
            bool isSuccessed = true;

            // Reset here so that the ping thread started below keeps running until the transfer
            // handler sets it again.
            _isTransfer = false;

            // The device's DataclassAnchors dictionary; its Media value is used as the cig name,
            // for example "61".
            IntPtr pdckMS = AppleiTunesAPI.ATCFMessageGetParam(msgid, ConverToCFStringIntPrt(SyncTypeName.DataclassAnchors.ToString()));

            //获取当前同步CIG文件的名字
            if (syncDataItem == null)
            {
                syncDataItem = new SyncDataEntity();
            }
            // A missing or unreadable anchor gives "0", which becomes the name Sync_00000000.
            syncDataItem.CigName = GetSyncFileTempName(pdckMS, SyncTypeName.Media.ToString());

            CreateSyncCigFilePath(syncDataItem);

            void* CFPowerTrue;
            CFPowerTrue = (void*)*((long*)this.athEntity.CFBoolean);//CFBoolean.getTrue().getHandle();

            // The plist must be on the device before metadata-finished is sent.
            isSuccessed = CopyLocalTempFileToDevice(syncDataItem.SourcePhotoPath, syncDataItem.TargetPhotoPath);

            if (isSuccessed)
            {
                // Starts at -1, unlike the request handler, so a disallowed sync counts as failure
                // here.
                int ret = -1;
                if (currPod != null && currPod.AllowAthSync)
                {
                    ret = AppleiTunesAPI.ATHostConnectionSendPowerAssertion(athEntity.ThreadValue, CFPowerTrue);
                }
                if (0 == ret)
                {
                    void* keybage;
                    void* tmp_dic;

                    keybage = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, athEntity.kCFTypeDictionaryKeyCallBacks, athEntity.kCFTypeDictionaryValueCallBacks);

                    // The pinned int 1 is the source for CFNumberCreate; type 3 is
                    // kCFNumberSInt32Type, which matches a 4-byte int.
                    GCHandle gcpart = GCHandle.Alloc((int)1, GCHandleType.Pinned);   //part  1
                    void* p = (void*)(IntPtr)gcpart.AddrOfPinnedObject();
                    AppleiTunesAPI.CFDictionarySetValue(keybage, ConvertToCFString(SyncTypeName.Keybag.ToString()), AppleiTunesAPI.CFNumberCreate(0, 3, p));

                    tmp_dic = AppleiTunesAPI.CFDictionaryCreateMutable(0, 0, athEntity.kCFTypeDictionaryKeyCallBacks, athEntity.kCFTypeDictionaryValueCallBacks);

                    // With no cig name the helper stores the same number, so the keybag dictionary
                    // gets Photo = 1.
                    AddCFDictionaryAddValue(keybage, SyncTypeName.Photo, p, null);
                    gcpart.Free();
                    // With a cig name the helper stores it as a CFString, so the anchors
                    // dictionary gets Photo = "61", for example.
                    AddCFDictionaryAddValue(tmp_dic, SyncTypeName.Photo, null, syncDataItem.CigName);
                    Trace.TraceInformation("ATH SendMetadataSyncFinished.");
                    if (currPod != null && currPod.AllowAthSync)
                    {
                        ret = AppleiTunesAPI.ATHostConnectionSendMetadataSyncFinished(athEntity.ThreadValue, keybage, tmp_dic);
                    }
                    if (0 == ret)
                    {
                        //ping ath服务器，防止没有数据返回后AthListenMessage方法解除挂起状态
                        Thread thread = new Thread(() =>
                        {
                            while (true)
                            {
                                // Pings every 300 ms until the transfer handler sets _isTransfer,
                                // or the device or its connection info is gone, so that
                                // AthListenMessage keeps getting replies while the device prepares
                                // the asset manifest.
                                if (_isTransfer || currPod == null || currPod.AthServiceInfo == null)
                                {
                                    break;
                                }
                                AppleiTunesAPI.ATHostConnectionSendPing(currPod.AthServiceInfo.ThreadValue);
                                Thread.Sleep(300);
                            }
                        });
                        // A foreground thread, so it can keep the process alive until one of its
                        // exit conditions is met.
                        thread.Start();

                        isSuccessed = true;
                    }
                    else
                    {
                        Trace.TraceInformation("ATHostConnectionSendMetadataSyncFinished Is Error, ret:" + ret.ToString());
                        isSuccessed = false;
                    }
                }
                else
                {
                    isSuccessed = false;
                    Trace.TraceInformation("ATHostConnectionSendPowerAssertion Is Error, ret:" + ret.ToString());
                }
            }

            // Step 2 means the device may now ask for media; a failure stops the whole sync.
            if (isSuccessed)
            {
                currPod.SyncHandleStep = 2;
            }
            else
            {
                if (currPod != null)
                {
                    currPod.SyncHandleStep = 4;
                }
                StopIOS5Sync();
            }

            return isSuccessed;
        }


        /// <summary>
        /// Serves the device's request for assets. For AddFile each asset ID found in the library
        /// map is written to Airlock and reported, and IDs not in the map get a file error. Other
        /// operation kinds answer every asset with an error. It always returns true; success is
        /// reported through events and the finish timer.
        /// </summary>
        private unsafe bool OnTransferMediaFileEvent(long msgid)
        {
            // Holds syncLocker for the whole method, including every file send.
            lock (syncLocker)
            {
                currPod.SyncHandleStep = 3;
                Trace.TraceInformation("Begin transfer media file.operation syncCtrType:" + CtrType.ToString());
                // Stops the ping loop started by the metadata handler.
                _isTransfer = true;
                List<ParamsAssetEntity> AssetIDList = null;
                switch (CtrType)
                {
                    case SyncCtrType.AddFile:
                        try
                        {
                            //获取照片id
                            AssetIDList = GetAssetEntity(msgid);
                        }
                        catch
                        {
                            Trace.TraceInformation(" SyncCtrType.AddFile occured error");
                            AssetIDList = null;
                        }

                        if (AssetIDList != null && AssetIDList.Count() > 0)
                        {
                            // Integer halving: 250 assets give 125 seconds, 30 assets give 15,
                            // which the timer raises to 100.
                            waitTime = AssetIDList.Count / 2;

                            //iOS 7
                            Dictionary<string, string> varLibDictionary = this._plistBuilder != null ? this._plistBuilder.LibraryDictionary : null;

                            for (int i = 0; i < AssetIDList.Count; i++)
                            {
                                // Asset IDs are matched against the keys of the map the plist
                                // builder produced, so only photos listed in PhotoLibrary.plist
                                // are sent.
                                if (varLibDictionary.ContainsKey(AssetIDList[i].AssetID))
                                {
                                    string syncPhotoPath = varLibDictionary[AssetIDList[i].AssetID];
                                    string fileName = Path.GetFileName(syncPhotoPath);

                                    SendAssetPhotoMethod(syncPhotoPath, AssetIDList[i]);
                                    CurrentItem++;

                                    // Example: the 7th photo of 12 library entries gives 7 / 12 =
                                    // 0.5833, rounded to 0.583; the count goes up whether or not
                                    // the send succeeded.
                                    double value = Math.Round(this.CurrentItem / TotalItem, 3);
                                    if (PhotoProgressValueEvent != null)
                                    {
                                        PhotoProgressValueEvent(value);
                                    }
                                }
                                else
                                {
                                    // An ID unknown to the library is answered with a file error
                                    // so the device does not wait for a file that will never come.
                                    void* AssetId;
                                    void* MediaTypeStr;
                                    AssetId = (void*)AppleiTunesAPI.StringToCFString(AssetIDList[i].AssetID);
                                    MediaTypeStr = (void*)AppleiTunesAPI.StringToCFString(AssetIDList[i].MediaTypeStr);
                                    if (currPod != null && currPod.AllowAthSync)
                                    {
                                        AppleiTunesAPI.ATHostConnectionSendFileError(athEntity.ThreadValue, AssetId, MediaTypeStr, 3);//AppleiTunesAPI.errASSETIO
                                    }
                                }
                            }

                            //等待设备同步完成
                            WaitDeviceSyncComplete();
                        }
                        break;
                    // These operation kinds send no files, so every asset in the manifest is
                    // rejected.
                    case SyncCtrType.DeleteFile:
                    case SyncCtrType.DeleteAlbum:
                    case SyncCtrType.RenameAlbum:
                    case SyncCtrType.MoveFile:
                        OnTransferMediaFileErrorEvent(msgid);
                        break;
                    default:
                        break;
                }

            }

            return true;
        }

        /// <summary>
        /// Starts the fallback that ends the sync if the device does not report completion in time;
        /// any earlier timer is unhooked first so only one can fire.
        /// </summary>
        private void WaitDeviceSyncComplete()
        {
            if (_timer != null)
            {
                _timer.Elapsed -= MonitorSyncCompleteTime;
                _timer.Stop();
                _timer = null;
            }
            //对于的结束时间为用户自定义
            _timer = new System.Timers.Timer();
            // The interval is in milliseconds: waitTime of 125 gives 125000 ms, and anything below
            // 100 seconds is raised to 100000 ms.
            _timer.Interval = Math.Max(waitTime * 1000, 100 * 1000);
            _timer.Elapsed += MonitorSyncCompleteTime;
            _timer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread when the interval ends. It stops the timer and, unless an
        /// end path already ran, treats the sync as complete.
        /// </summary>
        private void MonitorSyncCompleteTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            if (!_syncCompleted)
            {
                OnSyncCompleteEvent();
            }
        }

        /// <summary>
        /// 发送asset中照片数据
        /// </summary>
        /// <param name="photoPath"></param>
        /// <param name="assetItem"></param>
        /// <returns></returns>
        private unsafe bool SendAssetPhotoMethod(string photoPath, ParamsAssetEntity assetItem)
        {
            string assetInfo = assetItem.AssetID;
            string mediaType = SyncTypeName.Photo.ToString();

            // Each media type gets its own folder, for example /Airlock/Photo or /Airlock/Media,
            // and the file inside is named by the asset ID.
            string AirlockPath = string.Format("/Airlock/{0}", assetItem.MediaTypeStr);

            //创建存放airlock文件的文件夹
            if (currPod != null && !currPod.FileSystem.DirectoryExists(AirlockPath))
            {
                currPod.FileSystem.CreateDirectory(AirlockPath);
            }

            bool flag = false;
            try
            {
                // The asset ID is the file name inside the Airlock folder.
                string iphonePath = System.IO.Path.Combine(AirlockPath, assetInfo.ToString());

                // The builder type depends on device model and version; any exception while
                // building or writing, including a failed model-number parse, is caught below and
                // gives false.
                AbstractPhotoThmb varPhotoThmb = LoadPhotoAirlockThmb(assetInfo);
                varPhotoThmb.UpdateSyncPhotoPath(photoPath, assetItem.AssetID);
                flag = varPhotoThmb.CreateSyncImage(iphonePath);
            }
            catch (Exception ex)
            {
                flag = false; ;
                Trace.TraceInformation("Create photo airlock file exception:" + ex.Message);
            }

            // Only a written Airlock file is reported as completed, and the report also passes the
            // thumbnail path Photos/Thumbs/<AssetID>.mthmb.
            if (flag)
            {
                //创建缩略图，iPhone 4s(iOS 7)必须的，不然发送照片会出错。
                string albumPath = string.Format(@"Photos/Thumbs/{0}.mthmb", assetItem.AssetID);
                // With syncing not allowed, nothing is reported and the result is false even
                // though the file was written.
                if (currPod != null && currPod.AllowAthSync)
                {
                    AppleiTunesAPI.ATHostConnectionSendAssetCompleted(athEntity.ThreadValue, (void*)AppleiTunesAPI.StringToCFString(assetItem.AssetID), (void*)AppleiTunesAPI.StringToCFString(assetItem.MediaTypeStr), (void*)AppleiTunesAPI.StringToCFString(albumPath));
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Picks how the Airlock image and thumbnail are made, from the device's FriendlyName and
        /// system version. Examples: "iPod3,1" on 5.0 or later gives PhotoSpecialAirlock; "iPad2,5"
        /// above 6.1.0 gives the ipad2 builder, otherwise the ipad1 builder; names without a comma
        /// or other models get PhotoUsuallyAirlock.
        /// </summary>
        private AbstractPhotoThmb LoadPhotoAirlockThmb(string assetID)
        {
            AbstractPhotoThmb photoThmb = null;
            Version curVer = null;
            Version targetVer = null;

            curVer = ConvertTool.ConverStringToVersion(this.currPod.DeviceInfo.Version);
            targetVer = new Version("5.0.0");
            string friendlyName = this.currPod.DeviceInfo.FriendlyName;
            // The digit just before the first comma is read as the major model number, for example
            // '3' in "iPod3,1".
            if (!string.IsNullOrEmpty(friendlyName) && friendlyName.Contains(','))
            {
                int index = friendlyName.IndexOf(',');
                // This Convert.ToInt32 throws when that character is not a digit.
                if (Convert.ToInt32(friendlyName.Substring(index - 1, 1)) == 3 && curVer >= targetVer && friendlyName.ToLower().Contains("ipod"))
                {
                    photoThmb = new PhotoSpecialAirlock(this.currPod, this);
                }
                else if (friendlyName.Contains("iPad"))
                {
                    // For iPads only the system version matters here: 6.1.0 itself still gets the
                    // ipad1 builder because the test is strictly greater.
                    Version targetVer_ipad1 = new Version("6.1.0");
                    if (curVer > targetVer_ipad1)
                    {
                        photoThmb = new PhotoSpecialAirlock_ipad2(this.currPod, this);
                    }
                    else
                    {
                        photoThmb = new PhotoSpecialAirlock_ipad1(this.currPod, this);
                    }
                }
                else
                {
                    photoThmb = new PhotoUsuallyAirlock(this.currPod, this);
                }
            }
            else
            {
                photoThmb = new PhotoUsuallyAirlock(this.currPod, this);
            }

            return photoThmb;
        }

        /// <summary>
        /// Answers every asset in the manifest with a file error, Photo entries first and then
        /// Media. The loop stops at once when the device is gone or syncing is not allowed.
        /// </summary>
        private unsafe void OnTransferMediaFileErrorEvent(long msgid)
        {

            List<ParamsAssetEntity> AssetIDList = GetAssetEntity(msgid);
            foreach (ParamsAssetEntity item in AssetIDList)
            {
                void* AssetId;
                void* MediaTypeStr;
                AssetId = (void*)AppleiTunesAPI.StringToCFString(item.AssetID);
                MediaTypeStr = (void*)AppleiTunesAPI.StringToCFString(item.MediaTypeStr);  //Media Photo
                if (currPod == null || !currPod.AllowAthSync)
                {
                    break;
                }
                AppleiTunesAPI.ATHostConnectionSendFileError(athEntity.ThreadValue, AssetId, MediaTypeStr, 3);//AppleiTunesAPI.errASSETIO
            }

        }

        /// <summary>
        /// Normal end of the sync, from the device or the fallback timer. _syncCompleted makes only
        /// the first call stop the service, remove the handlers and raise SyncFinishedEvent(true);
        /// later calls return true at once.
        /// </summary>
        private bool OnSyncCompleteEvent()
        {
            bool isSuccessed = true;

            //先停止同步结束定时器
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            // A second call, for example the timer firing right after the device's own complete
            // message, ends here.
            if (_syncCompleted)
            {
                return isSuccessed;
            }

            _syncCompleted = true;

            currPod.ManualStopIOS5Service();//必须调用StopIOS5Service这个方法才能退出ath的listenMessage

            // Handlers are removed so that a later session on the same IPod does not also call
            // into this instance.
            currPod.SendSyncRequestEvent -= OnSendSyncRequestEvent;
            currPod.SendMetadataSyncEvent -= OnSendMetadataSyncEvent;
            currPod.TransferMediaFileEvent -= OnTransferMediaFileEvent;
            currPod.TransferMediaFileErrorEvent -= OnTransferMediaFileErrorEvent;
            currPod.SyncCompleteEvent -= OnSyncCompleteEvent;
            currPod.SyncFailedEvent -= OnSyncFailedEvent;

            if (SyncFinishedEvent != null)
            {
                SyncFinishedEvent.Invoke(true);
            }

            return isSuccessed;
        }

        /// <summary>
        /// The device reported failure: the fallback timer is stopped, the done flag is set so the
        /// timer path cannot report success later, handlers are removed, and SyncFinishedEvent gets
        /// false. The error code is not read.
        /// </summary>
        private void OnSyncFailedEvent(int errorCode)
        {
            //先停止同步结束定时器
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            // Set before raising the event so that a pending timer callback does nothing.
            _syncCompleted = true;

            if (currPod != null)
            {
                currPod.SendSyncRequestEvent -= OnSendSyncRequestEvent;
                currPod.SendMetadataSyncEvent -= OnSendMetadataSyncEvent;
                currPod.TransferMediaFileEvent -= OnTransferMediaFileEvent;
                currPod.TransferMediaFileErrorEvent -= OnTransferMediaFileErrorEvent;
                currPod.SyncCompleteEvent -= OnSyncCompleteEvent;
                currPod.SyncFailedEvent -= OnSyncFailedEvent;
            }

            if (SyncFinishedEvent != null)
            {
                SyncFinishedEvent.Invoke(false);
            }
        }

        /**
         * public function to stop ios5 sync
         */
        public bool StopIOS5Sync()
        {
            //先停止同步结束定时器
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            // Marking the sync done first keeps the timer and a later complete callback from
            // raising SyncFinishedEvent a second time.
            _syncCompleted = true;
            if (currPod != null)
            {
                // Stops the listener, marks step 4 and removes the handlers, as the failure path
                // does.
                currPod.ManualStopIOS5Service();
                currPod.SyncHandleStep = 4;

                currPod.SendSyncRequestEvent -= OnSendSyncRequestEvent;
                currPod.SendMetadataSyncEvent -= OnSendMetadataSyncEvent;
                currPod.TransferMediaFileEvent -= OnTransferMediaFileEvent;
                currPod.TransferMediaFileErrorEvent -= OnTransferMediaFileErrorEvent;
                currPod.SyncCompleteEvent -= OnSyncCompleteEvent;
                currPod.SyncFailedEvent -= OnSyncFailedEvent;
            }

            // The device is told of the failure only when a connection handle exists.
            if (athEntity != null && athEntity.ThreadValue > 0)
            {
                AppleiTunesAPI.ATHostConnectionSendSyncFailed(athEntity.ThreadValue, 2);
            }



            if (SyncFinishedEvent != null)
            {
                SyncFinishedEvent.Invoke(false);
            }
            return true;
        }
        #endregion
        #region 复制

        /// <summary>
        /// Adds syncTypeName to a CF dictionary: with no CigName the value is a 32-bit CFNumber
        /// read from lpv (type 3, kCFNumberSInt32Type), otherwise it is CigName as a CFString. lpv
        /// must point to a 4-byte int when CigName is empty.
        /// </summary>
        private unsafe void AddCFDictionaryAddValue(void* lpdic, SyncTypeName syncTypeName, void* lpv, string CigName)
        {
            if (string.IsNullOrEmpty(CigName))
            {
                AppleiTunesAPI.CFDictionaryAddValue(lpdic, (void*)AppleiTunesAPI.StringToCFString(syncTypeName.ToString()), AppleiTunesAPI.CFNumberCreate(0, 3, lpv));
            }
            else
            {
                AppleiTunesAPI.CFDictionaryAddValue(lpdic, (void*)AppleiTunesAPI.StringToCFString(syncTypeName.ToString()), (void*)AppleiTunesAPI.StringToCFString(CigName));
            }
        }



        /// <summary>
        /// 创建同步cig文件的路径
        /// </summary>
        /// <param name="syncDataItem"></param>
        private void CreateSyncCigFilePath(SyncDataEntity syncDataItem)
        {
            //创建设备同步文件路径
            Dictionary<string, string> dicSyncPath = new Dictionary<string, string>();//key:musicLocationPath,mediaPath,cigPath;

            // The names are made from the device's anchor number: "61" becomes "00000061" and
            // gives Sync_00000061.plist plus Sync_00000061.plist.cig. Stale copies are deleted on
            // both device and PC before the new paths are recorded.
            if (!currPod.FileSystem.DirectoryExists(_mediaSyncPath))
            {
                currPod.FileSystem.CreateDirectory(_mediaSyncPath);
            }

            string syncTempNmae = "";
            string mediaName = "";
            string cigName = "";

            string cigTempName = syncDataItem.CigName;//0000000000000061.cig
            try
            {
                // Any name that is not a plain Int32 number, such as one with a suffix or more
                // than ten digits, throws here and falls back to 0, giving Sync_00000000.
                syncTempNmae = string.Format("{0:D8}", Convert.ToInt32(cigTempName));
            }
            catch
            {
                cigTempName = "0";
                syncTempNmae = string.Format("{0:D8}", Convert.ToInt32(cigTempName));
            }
            mediaName = string.Format("Sync_{0}.plist", syncTempNmae);
            cigName = string.Format("Sync_{0}.plist.cig", syncTempNmae);

            string deviceMediaPath = Path.Combine(_mediaSyncPath, mediaName);
            string deviceCigPath = Path.Combine(_mediaSyncPath, cigName);

            // Old files with the same names are removed from the device so that no stale cig file
            // is left from an earlier session.
            DeleteDeviceFile(deviceMediaPath);
            DeleteDeviceFile(deviceCigPath);

            syncDataItem.TargetMediaPath = deviceMediaPath;
            syncDataItem.TargetCigPath = deviceCigPath;
            //创建本地设备同步文件路径
            syncDataItem.LocalTempFolder = currPod.Session.TempFilesPath;

            // Local copies sit in a Cig subfolder of the session's temp folder and are deleted so
            // each run starts from empty files.
            string localTempCigPath = Path.Combine(syncDataItem.LocalTempFolder, "Cig");
            if (!System.IO.Directory.Exists(localTempCigPath))
            {
                System.IO.Directory.CreateDirectory(localTempCigPath);
            }
            string localMediaPath = Path.Combine(localTempCigPath, mediaName);
            string localCigPath = Path.Combine(localTempCigPath, cigName);
            FileTool.DeleteFile(localMediaPath, null);
            FileTool.DeleteFile(localCigPath, null);

            syncDataItem.SourceMediaPath = localMediaPath;
            syncDataItem.SourceCigPath = localCigPath;
        }

        /// <summary>
        /// Fills the photo plist paths that PrepareData and the metadata step use: the device
        /// target /Photos/Sync/PhotoLibrary.plist and a local file under &lt;temp&gt;\Photo. Both
        /// old files are deleted so the builder writes a fresh one.
        /// </summary>
        private void CreateSyncFilePath(SyncDataEntity syncDataItem)
        {
            //创建设备同步文件路径
            if (currPod != null && currPod.Session != null)
            {
                syncDataItem.LocalTempFolder = currPod.Session.TempFilesPath;
            }
            // Falls back to the app-data temp folder when there is no session or it has no temp
            // path.
            if (string.IsNullOrEmpty(syncDataItem.LocalTempFolder))
            {
                syncDataItem.LocalTempFolder = ApplicationTool.GetAppDataTempPath();
            }

            string _photoLibraryPlist = @"PhotoLibrary.plist";

            //iOS 7
            syncDataItem.TargetPhotoPath = CreateSyncTargetPath(_photoSyncPath, _photoLibraryPlist);
            syncDataItem.SourcePhotoPath = CreateSyncLocalTempPath(syncDataItem.LocalTempFolder, "Photo", _photoLibraryPlist);
        }

        /// <summary>
        /// Checks existence first so that a missing device file is not an error.
        /// </summary>
        private void DeleteDeviceFile(string filePath)
        {
            if (this.currPod.FileSystem.FileExists(filePath))
            {
                this.currPod.FileSystem.DeleteFile(filePath);
            }
        }

        /// <summary>
        /// Creates the device folder if needed and returns the file path in it after trying to
        /// delete any existing file; a failed delete is only logged, and the path is still
        /// returned.
        /// </summary>
        private string CreateSyncTargetPath(string syncFoldreName, string syncFileName)
        {
            //创建同步文件夹
            if (!this.currPod.FileSystem.DirectoryExists(syncFoldreName))
            {
                this.currPod.FileSystem.CreateDirectory(syncFoldreName);
            }

            //创建同步文件路径
            string strFilePath = System.IO.Path.Combine(syncFoldreName, syncFileName);

            if (this.currPod.FileSystem.FileExists(strFilePath))
            {
                try
                {
                    this.currPod.FileSystem.DeleteFile(strFilePath);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceInformation("Delete Device Sync Target Path Is Error.");
                }
            }

            return strFilePath;
        }

        /// <summary>
        /// Same pattern on the PC: &lt;localTempPath&gt;\&lt;syncItemName&gt;\&lt;syncfileName&gt;,
        /// with any old file removed and a failed delete only logged.
        /// </summary>
        private string CreateSyncLocalTempPath(string localTempPath, string syncItemName, string syncfileName)
        {
            string folderName = Path.Combine(localTempPath, syncItemName);
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            string strFilePath = Path.Combine(folderName, syncfileName);
            try
            {
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
            }
            catch
            {
                Trace.TraceInformation("Delete " + strFilePath + " Is Failed.");
            }

            return strFilePath;
        }

        /// <summary>
        /// 拷贝本地文件到设备
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private bool CopyLocalTempFileToDevice(string sourcePath, string targetPath)
        {
            // Copies the prepared file to the device, replacing any file already there, and
            // returns true only if the target exists afterwards. A missing source, a missing
            // device or an exception gives false.
            if (currPod == null)
            {
                return false;
            }

            if (File.Exists(sourcePath))
            {
                bool flag = false;
                try
                {
                    if (this.currPod.FileSystem.FileExists(targetPath))
                    {
                        this.currPod.FileSystem.DeleteFile(targetPath);
                    }

                    this.currPod.FileSystem.CopyFileToDevice(sourcePath, targetPath);

                    // Success is judged by checking the target on the device after the copy.
                    if (this.currPod.FileSystem.FileExists(targetPath))
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                catch (Exception ex)
                {
                    flag = false;
                    System.Diagnostics.Trace.TraceInformation("Copy File [" + sourcePath + "] is error. Exception:" + ex.Message);
                }
                return flag;
            }
            else
            {
                System.Diagnostics.Trace.TraceInformation("File Not Exist. File path:" + sourcePath);
                return false;
            }
        }
        #endregion

        #region help method

        /// <summary>
        /// Reads the device's AssetManifest and returns every requested asset as an ID plus its
        /// media type. The list is empty when there is no manifest, and never null.
        /// </summary>
        private List<ParamsAssetEntity> GetAssetEntity(long msgid)
        {
            List<ParamsAssetEntity> AssetIDList = new List<ParamsAssetEntity>();
            IntPtr lpAssetManifest = AppleiTunesAPI.ATCFMessageGetParam(msgid, AppleiTunesAPI.StringToCFString("AssetManifest"));
            if (lpAssetManifest != IntPtr.Zero)
            {
                //增加视频媒体类型判断
                GetEachAssetEntity(AssetIDList, lpAssetManifest, SyncTypeName.Photo.ToString());
                // Photo entries are collected before Media entries, so senders handle all photos
                // first.
                GetEachAssetEntity(AssetIDList, lpAssetManifest, SyncTypeName.Media.ToString());
            }
            return AssetIDList;
        }

        /// <summary>
        /// Each element of the manifest array for MediaTypeStr is a dictionary; only elements with
        /// an AssetID are added, tagged with the media type they were listed under. A missing key
        /// adds nothing.
        /// </summary>
        private unsafe void GetEachAssetEntity(List<ParamsAssetEntity> AssetIDList, IntPtr paramValue, string MediaTypeStr)
        {
            int Count = 0;
            IntPtr lpValue = IntPtr.Zero;

            lpValue = AppleiTunesAPI.CFDictionaryGetValue((void*)paramValue, ConverToCFStringIntPrt(MediaTypeStr));
            if (lpValue != IntPtr.Zero)
            {
                // CFArrayGetCount bounds the loop, so an empty array adds nothing.
                Count = AppleiTunesAPI.CFArrayGetCount(lpValue);
                for (int i = 0; i < Count; i++)
                {
                    void* lpElement = AppleiTunesAPI.CFArrayGetValueAtIndex((void*)lpValue, i);
                    IntPtr mediaTypeIntPtr = AppleiTunesAPI.CFDictionaryGetValue(lpElement, ConverToCFStringIntPrt("AssetID"));
                    if (mediaTypeIntPtr != IntPtr.Zero)
                    {
                        string strTmp = AppleiTunesAPI.CFStringRefToString(mediaTypeIntPtr);
                        AssetIDList.Add(new ParamsAssetEntity()
                        {
                            AssetID = strTmp,
                            MediaTypeStr = MediaTypeStr
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Both helpers wrap StringToCFString, one as IntPtr and one as void*, to suit the
        /// different P/Invoke signatures.
        /// </summary>
        private IntPtr ConverToCFStringIntPrt(string KeyName)
        {
            return AppleiTunesAPI.StringToCFString(KeyName);
        }
        private unsafe void* ConvertToCFString(string KeyName)
        {
            return (void*)AppleiTunesAPI.StringToCFString(KeyName);
        }

        /// <summary>
        /// 杀掉所有ath.exe的进程
        /// </summary>
        private void KillATHSync()
        {
            try
            {
                // Kills every process named ATH. Any error is logged and not thrown again, so
                // StartTransfer always goes on to open the service.
                Process[] process = Process.GetProcessesByName("ATH");
                if (process != null && process.Count() > 0)
                {
                    foreach (Process processe in process)
                    {
                        processe.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// Reads keyName from a CF dictionary as a string; a missing key, a failed read or an empty
        /// value all give "0", so the cig name is never empty.
        /// </summary>
        private unsafe string GetSyncFileTempName(IntPtr paramValue, string keyName)
        {
            string syncTempfilename = "";

            IntPtr lpName = AppleiTunesAPI.CFDictionaryGetValue((void*)paramValue, ConverToCFStringIntPrt(keyName));
            if (!lpName.Equals(IntPtr.Zero))
            {
                try
                {
                    syncTempfilename = AppleiTunesAPI.CFStringRefToString(lpName);
                }
                catch
                {
                    syncTempfilename = "0";
                }
            }

            if (string.IsNullOrEmpty(syncTempfilename))
            {
                syncTempfilename = "0";
            }
            return syncTempfilename;
        }
        #endregion

    }
}
