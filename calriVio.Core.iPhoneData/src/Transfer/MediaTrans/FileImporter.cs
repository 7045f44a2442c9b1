/*
 * Builds new entries in the working device's media database from a sync model, then copies each
 * entry's file onto that device and tracks which copies went through. PrepareData must run first.
 * It picks the working device (the target for device-to-device work, otherwise the single device
 * given), starts a sync session, resolves an optional playlist and hooks copy progress.
 * StartTransfer then picks one of three builders by source kind: another device's tracks and
 * playlists, named playlists of new files, or a plain list of new files. It copies every returned
 * track and uses the shared _successTracks list to drop failed entries, save the database and
 * ringtone list, or delete copied files on cancel or failure. It closes the sync session and
 * releases resources itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using calriVio.Core.iPhoneData.Device.Session;
using calriVio.Core.iPhoneData.iPod;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Exceptions;
using calriVio.Core.iPhoneData.Converter.DeviceConfig;
using calriVio.Utilities.Plist;
using calriVio.Core.Sync.Model;
using calriVio.Core.iPhoneData.iPodDevice.Session;
using calriVio.Core.iPhoneData.IPodDevice.iPods;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.Core.iPhoneData.CommonEnum;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    /// <summary>
    /// Derives from AbstractProgress, whose members are used throughout: currPod, threadBreak,
    /// CurrentItem, TotalItem, transTotalSize, OperateTypeDict and the On...Event raisers.
    /// threadBreak is read as the request to stop.
    /// </summary>
    public class FileImporter : AbstractProgress
    {
        #region Fields

        //导入源iPod设备
        private IPod sourcePod;

        //导入目标iPod设备
        private IPod targetPod;

        private SyncCtrType _syncCtrType = SyncCtrType.None;

        //传输数据类型:Library Device Traser Phone Trans
        private SyncModel _syncData;

        //导入数据类型
        protected Nodes _nodes;

        //是否传输到设备
        private bool IsToDevice;

        //导入是否带Playlist
        private bool IsAddPlaylist;

        /// <summary>
        /// Id of a device playlist that should receive new tracks; zero, the default, means none.
        /// PrepareData resolves it into _plItem.
        /// </summary>
        protected long _playlistID;
        /// <summary>
        /// Device playlist resolved from _playlistID. Only AddNewTrackToTracks uses it, adding each
        /// created track to it when it is not null.
        /// </summary>
        protected Playlist _plItem;

        /// <summary>
        /// Created from the working device in PrepareData and set to null in OnDispose; no other
        /// code in this class reads it.
        /// </summary>
        private ConfigPlist _configPlist;

        /// <summary>
        /// Tracks whose copy call returned without throwing during StartTransfer. This list decides
        /// which database entries VerifyImportTracks keeps, whether SaveChanges runs, which
        /// ringtones are listed, and which device files ResetImportData deletes.
        /// </summary>
        private List<Track> _successTracks = new List<Track>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FileImporter class.
        /// </summary>
        /// <param name="target">导入源iPod设备</param>
        /// <param name="ctrType">传输数据类型:Library Device Traser Phone Trans</param>
        /// <param name="syncModel">包含源数据库的数据与要传输的数据</param> 
        public FileImporter(calriVio.Core.iPhoneData.Device.Session.IPod target, SyncCtrType ctrType, SyncModel syncModel)
        {
            // The single device is kept as sourcePod even though the parameter is named target.
            // Because IsToDevice is false, PrepareData makes it currPod, so tracks are built on
            // this device and copied into it from local files.
            sourcePod = target;
            _syncCtrType = ctrType;
            _syncData = syncModel;
            IsToDevice = false;
            // The is test is true only when Playlist is a non-null Dictionary<string,
            // List<NewTrack>>; then StartTransfer builds named playlists from new files instead of
            // a plain track list. A null Playlist gives false.
            IsAddPlaylist = syncModel.Playlist is Dictionary<string, List<NewTrack>>;
        }

        /// <summary>
        /// Initializes a new instance of the FileImporter class.
        /// </summary>
        /// <param name="source">导入源iPod设备</param>
        /// <param name="target">导入目标iPod设备</param>
        /// <param name="ctrType">传输数据类型:Library Device Traser Phone Trans</param>
        /// <param name="syncModel">包含源数据库的数据与要传输的数据</param>
        public FileImporter(calriVio.Core.iPhoneData.Device.Session.IPod source, calriVio.Core.iPhoneData.Device.Session.IPod target, SyncCtrType ctrType, SyncModel syncModel)
        {
            // Device-to-device mode keeps both devices and sets IsToDevice to true, so PrepareData
            // works on the target and StartTransfer copies files out of the source's file system.
            sourcePod = source;
            targetPod = target;
            _syncCtrType = ctrType;
            _syncData = syncModel;
            IsToDevice = true;
            // StartTransfer checks IsToDevice before this flag, so in this mode the flag has no
            // effect and Playlist is read as a List<Playlist> instead.
            IsAddPlaylist = syncModel.Playlist is Dictionary<string, List<NewTrack>>;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the full runtime type name, namespace included, in lowercase, so a subclass is
        /// seen by its own name; if GetType throws, the fallback gives fileimporter. Callers test
        /// whether it ends with airsync. For this class it ends with fileimporter, so the progress
        /// handler is hooked.
        /// </summary>
        private string GetExecuteClssName()
        {
            String name = "";
            try
            {
                name = GetType().ToString();
            }
            catch
            {
                name = "FileImporter";
            }
            return name.ToLower();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override bool PrepareData()
        {
            // Device-to-device work happens on the target, otherwise on the one device passed to
            // the constructor; every later step uses currPod.
            if (IsToDevice)
            {
                currPod = targetPod;
            }
            else
            {
                currPod = sourcePod;
            }
            // Both early exits report a file count of zero before returning false, and neither
            // starts a sync session.
            if (currPod == null)
            {
                Trace.TraceError("currPod is null when FileImporter preparedata .");
                OnTransferFileCountEvent(0);
                return false;
            }
            // A damaged media database stops the run here, with a user message naming the device,
            // before StartSync is reached.
            if (currPod.MediaDamage)
            {
                OnTransferFileCountEvent(0);
                OnFileErrorMessageEvent("MSG_COM_Device_Database_Damaged", currPod.DeviceInfo.DeviceName);
                Trace.TraceError("FileImporter preparedata method .Device Media DataBase Damage.");
                return false;
            }

            try
            {
                // A lookup happens only for a nonzero id and only when the device has a playlist
                // collection; otherwise _plItem keeps its earlier value.
                if ((_playlistID != 0) && (currPod.Playlists != null))
                {
                    _plItem = currPod.Playlists.GetPlaylistById(_playlistID);
                }

                // The session opened here is closed only by the EndSync at the end of
                // StartTransfer, so StartTransfer must follow a successful PrepareData.
                currPod.StartSync();
                // Types whose name ends with airsync do not hook the base progress handler. The
                // same test guards the unhooking at the end of StartTransfer, so both places must
                // stay in step.
                if (!GetExecuteClssName().EndsWith("airsync"))
                {
                    if (currPod.FileSystem != null)
                    {
                        //注册进度显示
                        currPod.FileSystem.FileCopyProgress += new calriVio.Core.iPhoneData.IPodDevice.FileSystems.FileCopyProgressHandler(base.OnFileCopyProgress);
                    }
                    else
                    {
                        Trace.TraceInformation("PrepareData currPod.FileSystem is NULL");
                    }
                }
                //初始化
                _configPlist = new ConfigPlist(currPod);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 开始传输
        /// </summary>
        public override void StartTransfer()
        {
            // Exactly one builder runs. Device-to-device takes priority over the playlist form,
            // and the plain new-track list is the fallback. Each builder adds its tracks to the
            // working device's database before any file is copied.
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> allTracks = new List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track>();

            //向iDevice导入数据
            if (IsToDevice)
            {
                Trace.TraceInformation("Is Transfer To Device:" + IsToDevice.ToString());
                //根据传输类型向Tracks添加数据
                allTracks = AddTrackToTracks();
            }
            else if (IsAddPlaylist)
            {
                //向iTunesDB.Playlists添加数据
                allTracks = AddPlaylistToTracks();
            }
            else
            {
                //根据传输类型向Tracks添加数据
                allTracks = AddNewTrackToTracks();
            }

            OnStartProgressEvent();

            string naming = "";
            CurrentItem = 0;

            // TotalItem counts only tracks the builder created. Items that failed while being
            // built were already recorded and are not counted here.
            TotalItem = allTracks.Count;
            Trace.TraceInformation("CompletedTracks Count:" + allTracks.Count.ToString());
            //根据TotalItem,调用多次OnProgressValueEvent,显示传输进度    
            OnTransferFileCountEvent(TotalItem);
            // For each track: skip if a stop was requested, raise progress, copy from the right
            // kind of source and, if the copy call returns, add the track to _successTracks. A
            // missing source file or a copy error is logged and the loop moves on, leaving the
            // track out of _successTracks.
            foreach (var track in allTracks)
            {
                // The display name is worked out before the stop check. Once threadBreak is set,
                // the rest of the body, including the total progress message, is skipped for every
                // remaining track.
                naming = GetFileName(track.SrcFilePath, track.Title);

                if (threadBreak) //如果请求结束，跳过剩余项
                    continue;

                CurrentItem++;

                OnProgressFileNameEvent(naming);
                
                //调用API，传送到iDevice
                try
                {
                    // For an iOS source, the path is built from the source drive letter plus
                    // SrcFilePath, and every backslash is then turned into a forward slash, so a
                    // relative a\b\c.mp3 becomes a/b/c.mp3 under that root. The target path is the
                    // working device's drive letter plus the track's new FilePath.
                    if (IsToDevice && sourcePod.DeviceInfo.IsIosDevice)
                    {
                        string srcFileName = System.IO.Path.Combine(sourcePod.DriveLetter, track.SrcFilePath).Replace("\\", "/");
                        if (sourcePod.FileSystem.FileExists(srcFileName))
                        {
                            // This class's OnFileCopyProgress is hooked on the target only for the
                            // length of this one copy call.
                            targetPod.FileSystem.FileCopyProgress += OnFileCopyProgress;
                            targetPod.FileSystem.CopyFileDeviceBetween(srcFileName, System.IO.Path.Combine(currPod.FileSystem.DriveLetter, track.FilePath),
                                sourcePod.DriveLetter, targetPod.DriveLetter, sourcePod.FileSystem.GetProvider());
                            targetPod.FileSystem.FileCopyProgress -= OnFileCopyProgress;
                        }
                        else
                        {
                            Trace.TraceInformation("between device error:source file not exist1:" + track.SrcFilePath);
                            throw new FileNotFoundException("source file not exist", track.SrcFilePath);
                        }
                    }
                    else if (IsToDevice)
                    {
                        // For a source device that is not iOS, the combined path keeps its
                        // backslashes.
                        string srcFileName = System.IO.Path.Combine(sourcePod.DriveLetter, track.SrcFilePath);
                        if (sourcePod.FileSystem.FileExists(srcFileName))
                        {
                            targetPod.FileSystem.FileCopyProgress += OnFileCopyProgress;
                            targetPod.FileSystem.CopyFileDeviceBetween(track.SrcFilePath, System.IO.Path.Combine(currPod.FileSystem.DriveLetter, track.FilePath),
                                sourcePod.DriveLetter, targetPod.DriveLetter, sourcePod.FileSystem.GetProvider());
                            targetPod.FileSystem.FileCopyProgress -= OnFileCopyProgress;
                        }
                        else
                        {
                            Trace.TraceInformation("between device error:source file not exist:" + track.SrcFilePath);
                            throw new FileNotFoundException("source file not exist", track.SrcFilePath);
                        }
                    }
                    else if (System.IO.File.Exists(track.SrcFilePath))
                    {
                        currPod.FileSystem.FileCopyProgress += OnFileCopyProgress;
                        // The copy ends, or throws into the catch below, before the track
                        // counts as copied.
                        currPod.FileSystem.CopyFileToDevice(track.SrcFilePath, System.IO.Path.Combine(currPod.FileSystem.DriveLetter, track.FilePath));
                        currPod.FileSystem.FileCopyProgress -= OnFileCopyProgress;
                    }
                    else
                    {
                        Trace.TraceInformation("import file to device error:source file not exist:" + track.SrcFilePath);
                        throw new FileNotFoundException("source file not exist", track.SrcFilePath);
                    }

                    // Reached only when the source file existed and no copy call above threw; the
                    // track is marked as present and listeners get the finished track.
                    _successTracks.Add(track);
                    track.FileIsExist = true;
                    OnTrackCreateCompletedEvent(track);
                }
                catch (Exception ex)
                {
                    // The failed track (its source missing or its copy failed) stays in allTracks
                    // but not in _successTracks, so VerifyImportTracks later removes its database
                    // entry.
                    Trace.TraceError("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message);
                }

                // Reports CurrentItem of TotalItem, for example 3 of 10 after the third track.
                OnFileTotalProgressMessageEvent("MSG_COM_Total_Progress", CurrentItem, TotalItem);
            }

            #region

            // Stays false unless the whole save block runs without throwing; false sends every
            // copied file through ResetImportData(false).
            bool iDevice_iTunesDB_IsSync = false;
            //保存数据
            OnFileProgressMessageEvent("MSG_COM_Update_DataBase", null);
            try
            {
                // If no stop was requested, database entries whose copy failed are dropped first.
                // The database is then saved only if at least one copy went through; with no
                // successes, SaveChanges is not called.
                if (!threadBreak)
                {
                    VerifyImportTracks(allTracks);
                    if (_successTracks.Count > 0)
                    {
                        currPod.SaveChanges();
                        // The ringtone list is written only when OperateTypeDict has the Ringtone
                        // enum name as a key, and only after SaveChanges has returned.
                        if (OperateTypeDict.ContainsKey(MediaType.Ringtone.ToString()))
                        {
                            SaveRingtonePlist(_successTracks);
                        }
                    }
                }
                else
                {
                    // After a stop request, files already copied are recorded as skipped by cancel
                    // and deleted from the device, and SaveChanges is not called.
                    ResetImportData(true);
                }

                iDevice_iTunesDB_IsSync = true;

            }
            catch (SQLiteOperationException ex)
            {
                // A database operation error and any other error are handled the same way, by
                // marking the save as failed.
                iDevice_iTunesDB_IsSync = false;
                Trace.TraceError("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message);
            }
            catch (Exception ex)
            {
                iDevice_iTunesDB_IsSync = false;
                Trace.TraceError("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message);
            }

            // On the failure path, copied files still on the device are recorded as failed and
            // deleted.
            if (!iDevice_iTunesDB_IsSync)
            {
                ResetImportData(false);
            }

            #endregion

            // Completion is raised on every path, including stop and failure.
            OnFileProgressCompleteEvent("MSG_COM_Transfer_Completed", false, null);

            // Mirrors the registration in PrepareData. A delegate built from the same method and
            // target equals the one added there, so removing it unhooks that handler.
            if (!GetExecuteClssName().EndsWith("airsync"))
            {
                if (currPod.FileSystem != null)
                {
                    //注销进度显示
                    currPod.FileSystem.FileCopyProgress -= new calriVio.Core.iPhoneData.IPodDevice.FileSystems.FileCopyProgressHandler(base.OnFileCopyProgress);
                }
                else
                {
                    Trace.TraceInformation("PrepareData currPod.FileSystem End is NULL");
                }
            }

            // Closes the session opened by StartSync in PrepareData, then releases this instance's
            // resources.
            EndSync();
            //释放资源
            OnDispose();
        }

        /// <summary>
        /// Undoes copies. For every track in _successTracks whose file is still at its device path,
        /// it records a ToDevice result under the name GetFileName builds (SkiptCancel when isSkip
        /// is true, Failed otherwise) and then deletes the file. A failed delete is logged and the
        /// loop goes on; database entries are not touched here.
        /// </summary>
        private void ResetImportData(bool isSkip)
        {
            var result = calriVio.Utilities.PTApplication.ResultDataManager.Instance;
            if (_successTracks.Count > 0)
            {
                foreach (Track track in _successTracks)
                {
                    // The device path is the drive letter plus the track's FilePath, the same
                    // target path the copy used.
                    string trackToolRemotePath = System.IO.Path.Combine(currPod.FileSystem.DriveLetter, track.FilePath);
                    if (currPod.FileSystem.FileExists(trackToolRemotePath))
                    {
                        string filename = GetFileName(track.FilePath, track.Title);
                        if (isSkip)
                        {
                            result.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                          Utilities.PTApplication.EnumTransferResult.SkiptCancel,
                                          filename);
                        }
                        else
                        {
                            result.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                          Utilities.PTApplication.EnumTransferResult.Failed,
                                          filename);
                        }

                        try
                        {
                            currPod.FileSystem.DeleteFile(trackToolRemotePath);
                        }
                        catch (Exception e)
                        {
                            Trace.TraceError("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the working device's track list every track in completedTracks whose DBId
        /// has no match in _successTracks, passing false to Remove. For example, if tracks 11, 12
        /// and 13 were built and the copy of 12 threw, _successTracks holds 11 and 13 and only 12
        /// is removed.
        /// </summary>
        private void VerifyImportTracks(List<Track> completedTracks)
        {
            List<Track> completedTracks_iTunesDB = new List<Track>();
            foreach (Track track in completedTracks)
            {
                var find = _successTracks.Find(t => t.DBId == track.DBId);
                if (find == null)
                {
                    completedTracks_iTunesDB.Add(track);
                }
            }
            // Removal happens in a second pass over a separate list, after all unmatched tracks
            // have been found.
            foreach (Track track in completedTracks_iTunesDB)
            {
                currPod.Tracks.Remove(track, false);
            }
            completedTracks_iTunesDB.Clear();
        }

        /// <summary>
        /// 进度事件CallBack
        /// </summary>
        private void OnFileCopyProgress(long totalsize, long copiedsize, int copysize)
        {
            // Only copysize is forwarded; totalsize and copiedsize are not used.
            OnProgressValueEvent(copysize);
        }

        /// <summary>
        /// 保存Ringtongs.Plist
        /// </summary>
        /// <param name="completedTracks"></param>
        protected void SaveRingtonePlist(List<Track> completedTracks)
        {
            // Empty input writes nothing. Only tracks whose MediaType is Ringtone are listed, so a
            // run that copied songs but no ringtones leaves the device file as it is.
            if (completedTracks.Count > 0)
            {
                List<Track> tracks = completedTracks.FindAll(t => t.MediaType == MediaType.Ringtone);

                if (tracks != null && tracks.Count > 0)
                {
                    // The plist is built in the session's temp folder and then copied to
                    // iTunes_Control/iTunes/Ringtones.plist. The device path is joined by plain
                    // concatenation, so DriveLetter must already end with a separator.
                    string tonePList = System.IO.Path.Combine(currPod.Session.TempFilesPath, "Ringtones.plist");
                    WriteRingtongPlist(tonePList, tracks);
                    currPod.FileSystem.CopyFileToDevice(tonePList, currPod.FileSystem.DriveLetter + "iTunes_Control/iTunes/Ringtones.plist");
                }
            }
        }

        /// <summary>
        /// 写入Tongs.plist
        /// </summary>
        private void WriteRingtongPlist(string Path, List<Track> RtTracks)
        {
            //根节点
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // orderDict maps each ringtone's file name to its entry and becomes the value of the
            // root Ringtones key, giving Ringtones, then file name, then GUID, Name, Purchased and
            // Total Time.
            Dictionary<string, object> orderDict = new Dictionary<string, object>();

            foreach (Track track in RtTracks)
            {
                Dictionary<string, object> trackDict = new Dictionary<string, object>();

                string strTemp = "";
                try
                {
                    // GUID is the DBId in lowercase hexadecimal, so 255 gives ff. If the
                    // conversion fails, the GUID is empty but the entry is still written.
                    strTemp = Convert.ToString(track.DBId, 16);
                }
                catch
                {
                    Trace.TraceInformation("Convert DBID 16 Is Failed.");
                    strTemp = "";
                }

                trackDict.Add("GUID", strTemp);
                trackDict.Add("Name", track.Title);
                // Purchased is always written as false.
                trackDict.Add("Purchased", false);
                trackDict.Add("Total Time", track.Length.MilliSeconds);
                try
                {
                    // The key is the text after the last backslash, so
                    // iTunes_Control\Ringtones\ABCD.m4r gives ABCD.m4r. A path with no backslash,
                    // or with its only one at index 0, gives no key and the track is left out. A
                    // repeated file name makes Add throw; this is logged and also leaves that
                    // track out.
                    int startIndex = track.FilePath.LastIndexOf("\\");
                    if (startIndex > 0)
                    {
                        orderDict.Add(track.FilePath.Substring(startIndex + 1), trackDict);
                    }
                }
                catch (Exception)
                {
                    Trace.TraceError("Get tong File Name Is Failed.");
                }
            }
            // With no usable entries, no file is written. A write error is logged and not passed
            // to the caller.
            if (orderDict.Count > 0)
            {
                dict.Add("Ringtones", orderDict);
                try
                {
                    PListReadWrite.writeXml(dict, Path);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message);
                }
            }
            else
            {
                Trace.TraceError("Create Ringtong Dictionary Is Null.");
            }

        }

        #endregion

        #region AbstractProgress member

        protected override void OnDispose()
        {
            // Drops the plist helper and forces a full collection before the base clean-up.
            _configPlist = null;

            GC.Collect();
            base.OnDispose();
        }

        /// <summary>
        /// 根据传输源添加Playlist,并设置基本属性
        /// </summary>
        private List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> AddPlaylistToTracks()
        {
            // Each dictionary key becomes a new playlist on the working device. Each NewTrack in
            // its list is added to the database and to that playlist, and the created tracks are
            // returned in order for StartTransfer to copy.
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> tracks = new List<Track>();
            Dictionary<string, List<NewTrack>> playlists = _syncData.Playlist as Dictionary<string, List<NewTrack>>;
            if (playlists != null)
            {
                foreach (KeyValuePair<string, List<NewTrack>> playlistpair in playlists)
                {
                    // The stop request is checked once per playlist, so a playlist already started
                    // has all its files added.
                    if (threadBreak) //如果请求结束，跳过剩余项
                        continue;
					
                    // If Add returns null, every file under that name is skipped.
                    calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist newplaylist = currPod.Playlists.Add(playlistpair.Key);
                    if (newplaylist != null)
                    {
                        foreach (NewTrack file in playlistpair.Value)
                        {
                            //添加文件
                            string filename = "";
                            try
                            {
                                filename = file.FileName;
                                // The type check and size bookkeeping run before Add. If either
                                // throws, the file is skipped and the catch blocks below record
                                // why.
                                CheckImportFileType(file.DBMediaType);
                                CalculateFileSize(file.Length);
                                currPod.Tracks.SetPod(currPod);
                                calriVio.Core.iPhoneData.Parsers.iTunesDB.Track track = currPod.Tracks.Add(file, false, transTotalSize);

                                if (track != null)
                                {
                                    // Artwork is set from the track's own ArtworkPath; a failure
                                    // is only logged and the track is kept.
                                    if (!string.IsNullOrEmpty(track.ArtworkPath))
                                    {
                                        try
                                        {
                                            track.SetArtwork(track.ArtworkPath);
                                        }
                                        catch (Exception e)
                                        {
                                            Trace.TraceInformation("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message);
                                        }
                                    }

                                    if (newplaylist != null)
                                        newplaylist.AddTrack(track);
                                    tracks.Add(track);
                                }
                            }
                            catch (OutOfDiskSpaceException ex)
                            {
                                // Each kind of failure is recorded in ResultDataManager with its
                                // own result and shown to the user, and then the next file is
                                // tried. For the space and existing-track cases the whole
                                // key/value pair is recorded; for the others the file itself is
                                // recorded.
                                string deviceName = currPod.DeviceInfo.DeviceName;
                                Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                                     Utilities.PTApplication.EnumTransferResult.OutofSpace,
                                                                                     playlistpair);
                                Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                                OnFileErrorMessageEvent("Ex_OutOfDiskSpace", deviceName);
                            }
                            catch (TrackAlreadyExistsException ex)
                            {
                                string deviceName = currPod.DeviceInfo.DeviceName;
                                Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                                     Utilities.PTApplication.EnumTransferResult.ExistedCancel,
                                                                                     playlistpair);
                                Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                                OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", filename);
                            }
                            catch (OperationNotAllowedException ex)
                            {
                                string deviceName = currPod.DeviceInfo.DeviceName;
                                Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                                     Utilities.PTApplication.EnumTransferResult.LockedSkip,
                                                                                     file);
                                Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                                OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", filename);
                            }
                            catch (Exception ex)
                            {
                                Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
													                                 Utilities.PTApplication.EnumTransferResult.UnknownFailed,
													                                 file, ex);
                                OnFileErrorMessageEvent("MSG_TranResult_UnknownFailed", null);
                                Trace.TraceError("Create AirSync Track Is Failed! Exception:" + ex.Message + ex.StackTrace);
                            }
                        }
                    }
                }
            }

            return tracks;
        }

        /// <summary>
        /// 根据传输源添加Track,并设置基本属性
        /// </summary>
        private List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> AddNewTrackToTracks()
        {
            // Builds tracks from the plain NewTrack list the same way as the playlist form, but
            // checks the stop request before every file. When PrepareData resolved _plItem, each
            // new track is also added to that existing playlist.
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> tracks = new List<Track>();
            // The as cast yields null for any other type, and the method then returns an empty
            // list.
            List<NewTrack> newtracks = _syncData.NewTracks as List<NewTrack>;

            if (newtracks != null)
            {
                foreach (var file in newtracks)
                {
                    if (threadBreak) //如果请求结束，跳过剩余项
                        continue;

                    //添加文件
                    string filename = "";
                    try
                    {
                        filename = file.FileName;
                        CheckImportFileType(file.DBMediaType);
                        CalculateFileSize(file.Length);
                        currPod.Tracks.SetPod(currPod);
                        calriVio.Core.iPhoneData.Parsers.iTunesDB.Track track = currPod.Tracks.Add(file, false, transTotalSize);

                        if (track != null)
                        {
                            if (!string.IsNullOrEmpty(track.ArtworkPath))
                            {
                                try
                                {
                                    track.SetArtwork(track.ArtworkPath);
                                }
                                catch (Exception e)
                                {
                                    Trace.TraceInformation("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message);
                                }
                            }

                            if (_plItem != null)
                                _plItem.AddTrack(track);
                            tracks.Add(track);
                        }
                    }
                    catch (OutOfDiskSpaceException ex)
                    {
                        // Failures are recorded per file with the matching result and the loop
                        // continues; the unknown-failure case records the file name rather than
                        // the NewTrack.
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.OutofSpace,
                                                                             file);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("Ex_OutOfDiskSpace", deviceName);
                    }
                    catch (TrackAlreadyExistsException ex)
                    {
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.ExistedCancel,
                                                                             file);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", filename);
                    }
                    catch (OperationNotAllowedException ex)
                    {
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.LockedSkip,
                                                                             file);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", filename);
                    }
                    catch (Exception ex)
                    {
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
													                         Utilities.PTApplication.EnumTransferResult.UnknownFailed,
													                         filename, ex);
                        OnFileErrorMessageEvent("MSG_TranResult_UnknownFailed", null);
                        Trace.TraceError("Create AirSync Track Is Failed! Exception:" + ex.Message + ex.StackTrace);
                    }
                }
            }

            return tracks;
        }

        /// <summary>
        /// 根据传输源添加Track,并设置基本属性
        /// </summary>
        private List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> AddTrackToTracks()
        {
            // Copies another device's tracks and playlists into the working device's database. It
            // never checks threadBreak, so a stop request takes effect only during the copy loop.
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> tracks = new List<Track>();
            //已经添加的Playlist
            Dictionary<calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist, calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist> myplaylist = new Dictionary<Playlist, Playlist>();
            // Playlist设置
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist> playlists = _syncData.Playlist as List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist>;

            if (playlists != null)
            {
                Trace.TraceInformation(string.Format("PlayList Count:{0}", playlists.Count()));
                foreach (var item in playlists)
                {
                    // Playlists are created before any track, so they exist even if no track is
                    // added. A null result leaves that source playlist unmapped.
                    calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist iPlste = currPod.Playlists.Add(item.Name);
                    if (iPlste != null)
                        myplaylist.Add(iPlste, item);
                }
            }

            // Track设置
            List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track> sourceTrackList = _syncData.Tracks as List<calriVio.Core.iPhoneData.Parsers.iTunesDB.Track>;
            if (sourceTrackList != null)
            {
                Trace.TraceError(string.Format("Media TrackList Count:{0}", sourceTrackList.Count()));
                foreach (var track in sourceTrackList)
                {
                    //添加文件
                    string name = "";
                    try
                    {
                        string extension = "";
                        // The name used in messages is Title plus the source file's extension, so
                        // the title Song with path x.mp3 gives Song.mp3.
                        if (!string.IsNullOrEmpty(track.FilePath))
                        {
                            extension = System.IO.Path.GetExtension(track.FilePath);
                        }
                        name = track.Title + extension;
                        CalculateFileSize(track.FileSize.ByteCount);
                        // A fresh DBId from the working device is written onto the source track
                        // object itself before that track is added.
                        track.DBId = currPod.IdGenerator.GetNewDBId();
                        //设置文件类型
                        CheckImportFileType(track.MediaType);

                        // The artwork path is worked out from the source track and stored on it
                        // before Add.
                        track.DeviceArtworkPath = track.GetTrackArtworkPath();

                        // Add receives the source device as well as transTotalSize. A null return
                        // is reported as an unknown error, and nothing is returned for that track.
                        calriVio.Core.iPhoneData.Parsers.iTunesDB.Track tk = currPod.Tracks.Add(track, transTotalSize, sourcePod);
                        if (tk != null)
                        {
                            // SrcFilePath takes the track's FilePath as read after Add;
                            // StartTransfer copies from that path under the source drive.
                            tk.SrcFilePath = track.FilePath;
                            if ((myplaylist != null) && (myplaylist.Count > 0))
                            {
                                foreach (KeyValuePair<Playlist, Playlist> s in myplaylist)
                                {
                                    if (s.Value.Tracks != null && s.Value.Tracks.Count() > 0)
                                    {
                                        // Membership is matched by equal Title, Artist and Genre,
                                        // not by identity. For example, two source tracks both
                                        // titled Intro with the same artist and genre are both
                                        // added to any playlist that holds either one.
                                        if (s.Value.Tracks.ToList().Find(p => p.Title == track.Title && p.Artist == track.Artist && p.Genre == track.Genre) != null)
                                            s.Key.AddTrack(tk);
                                    }
                                }

                            }
                            tracks.Add(tk);
                        }
                        else
                        {
                            OnFileErrorMessageEvent("MSG_SystemError_Unknown_Error");
                        }
                    }
                    catch (OutOfDiskSpaceException ex)
                    {
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.OutofSpace,
                                                                             track);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("Ex_OutOfDiskSpace", deviceName);
                    }
                    catch (TrackAlreadyExistsException ex)
                    {
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.ExistedCancel,
                                                                             track);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", name);
                    }
                    catch (OperationNotAllowedException ex)
                    {
                        string deviceName = currPod.DeviceInfo.DeviceName;
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
                                                                             Utilities.PTApplication.EnumTransferResult.LockedSkip,
                                                                             track);
                        Trace.TraceError("Your device {0} does not have enough free space.Stack:{1},Message:{2}", deviceName, ex.StackTrace, ex.Message);
                        OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", name);
                    }
                    catch (Exception ex)
                    {
                        Utilities.PTApplication.ResultDataManager.Instance.Record(Utilities.PTApplication.TransmissionType.ToDevice,
													                         Utilities.PTApplication.EnumTransferResult.UnknownFailed,
													                         track, ex);
                        OnFileErrorMessageEvent("MSG_TranResult_UnknownFailed", null);
                        Trace.TraceError("Create AirSync Track Is Failed! Exception:" + ex.Message + ex.StackTrace);
                    }
                }
                // CleanNewFileNames is called once after the whole batch, and only when a track
                // list was given.
                if (currPod.IdGenerator != null)
                    currPod.IdGenerator.CleanNewFileNames();
            }

            return tracks;
        }
        #endregion
    }
}
