/*
 * Moves analysed phone data onto an iOS target in a fixed order: incoming categories are first
 * sorted into info records, file-system items, app models and media tracks, then imported by
 * separate iOSImoprt instances. StartTransfer drives the whole run. It picks the analysis path by
 * source type, splits the 0 to 100 progress range among the non-empty groups, imports info and
 * files synchronously, and then either starts the media sync and blocks until its completion
 * event, or imports apps, or reports completion itself. The analysers share TotalCount, the group
 * fields and _syncData, and every item that fails conversion is recorded as Fail in
 * ResultDataManager. When the target lacks HEIC support, HEIC photos are converted to JPG in an
 * application cache folder, which is deleted when the media import completes.
 */
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.Application;
using calriVio.Core.iPhoneData.Applications;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.Photo;
using calriVio.Core.Sync.Model;
using calriVio.DeviceConnectionManage;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission.Transfer.To;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PhoneTrans.Query.iOS;
using calriVio.Utilities.Converts;
using calriVio.Core.Backup.Model;

namespace PhoneTrans.Transmission.Transfer
{
    /// <summary>
    /// The collections are filled only by the analysis methods and read only by the transfer
    /// methods, so analysis must finish before any import starts.
    /// </summary>
    class TransferToiOS : TransferBase
    {
        /// <summary>
        /// Starts unsignalled. TransferMediaData blocks on it after ImportMedia, and
        /// Transfer_TransferCompleteEvent releases it, so StartTransfer cannot return before the
        /// media sync has ended.
        /// </summary>
        AutoResetEvent _watiSyncMedia = new AutoResetEvent(false);
        /// <summary>
        /// Shares of the 0 to 100 progress scale for each group, set in StartTransfer. Each share
        /// is 0 when its group is empty, and the media share takes whatever the other three leave.
        /// </summary>
        private double _transfeerInfoProportion;
        private double _transfeerSystemProportion;
        private double _transfeerAppProportion;
        private double _transfeerMediaProportion;

        /// <summary>
        /// Info categories (contacts, calendars, bookmarks, notes) mapped to their items. From an
        /// iOS source these are the incoming objects themselves; from other sources they are the
        /// converted entities.
        /// </summary>
        Dictionary<MenuItemCategory, List<object>> _toDeviceInfoData;
        /// <summary>
        /// File-system items, imported together in one ImportFileSystem call.
        /// </summary>
        List<UniversalSystemFile> _toDeviceSystemData;
        /// <summary>
        /// App models imported by TransferAPPData.
        /// </summary>
        List<AppModel> _toDeviceApp;
        /// <summary>
        /// HEIC photo tracks the target cannot take. The same objects also sit in
        /// _syncData.NewTracks, so ConvertHeicToJPG's edits to them change what the media sync
        /// imports.
        /// </summary>
        List<calriVio.Core.iPhoneData.NewTrack> _heicConvert;

        /// <summary>
        /// The importer for the step now running. Each step replaces it, and pause and skip
        /// requests are forwarded to whichever instance it holds.
        /// </summary>
        iOSImoprt transfer;
        /// <summary>
        /// Media to sync (Tracks, NewTracks, Playlist). HasData decides both whether the media step
        /// runs and how the progress range is split.
        /// </summary>
        SyncModel _syncData;
        /// <summary>
        /// Cache folder for HEIC copies and their JPG results, removed by
        /// Transfer_TransferCompleteEvent.
        /// </summary>
        string _heicConvertPath;
        /// <summary>
        /// Set after the info and system steps from their importers' success counts, and used as
        /// the completion result when neither a media nor an app step follows.
        /// </summary>
        bool _isImportInfoSuccess = false;
        bool _isImportSystemSuccess = false;
        /// <summary>
        /// Name shown in conversion progress. It is set before each copy so
        /// FileSystem_FileCopyProgress can report against the right file.
        /// </summary>
        string _currentFileName;

        /// <summary>
        /// Only creates empty collections so the analysers can append to them. The two numbers go
        /// to the base class, whose _sourceNumber and _targetNumber later select the devices.
        /// </summary>
        public TransferToiOS(string sourceNumber, string targetNumber, bool isClone)
          : base(sourceNumber, targetNumber, isClone)
        {
            _toDeviceInfoData = new Dictionary<MenuItemCategory, List<object>>();
            _toDeviceSystemData = new List<UniversalSystemFile>();
            _toDeviceApp = new List<AppModel>();
            _syncData = new SyncModel();
            _heicConvert = new List<NewTrack>();
        }

        /// <summary>
        /// Runs the whole transfer on the calling thread: analysis, then info, then files, then at
        /// most one of media or apps. Completion is always reported through
        /// OnTransferCompleteEvent, either from here, from TransferMediaData, or from the media
        /// completion handler.
        /// </summary>
        public override void StartTransfer(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from)
        {
            WriteInfo($"transfer <{from}> to iOS start");
            WriteInfo("------------analysis data ------------");
            // An iOS source passes isToDevice as false, so photo tracks read BackupPath and HEIC
            // files are copied locally. An iTunes source passes true, so photos use Path and HEIC
            // files are copied off the source device.
            if (from == TransferDataType.IOS)
            {
                AnalysisDataFromiOS(dic);
            }
            else if (from == TransferDataType.ITunes)
            {
                AnalysisDataFromiOS(dic, true);
            }
            else
            {
                AnalysisDataFromOther(dic, from);
            }

            WriteInfo($"------------analysis data completed({TotalCount})------------");

            // Worked split: with info, files and media but no apps, the shares are 0.2, 0.2, 0 and
            // 1 - 0.4 = 0.6 for media.
            this._transfeerInfoProportion = _toDeviceInfoData.Count == 0 ? 0 : 0.2;
            // Without media, the system share becomes the remainder after the info and app shares.
            // With info and files only, that is 0.8, so the file step runs from 20 to 100.
            _transfeerSystemProportion = _toDeviceSystemData.Count == 0 ? 0 : _syncData.HasData ? 0.2 : 1 - this._transfeerInfoProportion - (_toDeviceApp.Count == 0 ? 0 : 0.2);
            _transfeerAppProportion = _toDeviceApp.Count == 0 ? 0 : 0.2;
            // Media gets what is left after the other three shares, for example 1 - 0.2 - 0 - 0.2
            // = 0.6 with info and apps but no files.
            this._transfeerMediaProportion = 1 - this._transfeerInfoProportion - _transfeerSystemProportion - _transfeerAppProportion;

            // Both steps are synchronous and return at once when their group is empty or a skip is
            // pending.
            TransferInfoData();
            TransferSystemData();

            // Media and apps are exclusive. The last branch reports success when either earlier
            // step imported at least one item.
            if (_syncData.HasData)
            {
                TransferMediaData(from);
            }
            else if (_toDeviceApp.Count > 0)
            {
                TransferAPPData();
                OnTransferCompleteEvent(SuccessCount > 0);
            }
            else
            {
                OnTransferCompleteEvent(_isImportInfoSuccess || _isImportSystemSuccess);
            }
        }

        #region Analysis

        /// <summary>
        /// 分析iOS机器传送过来的数据
        /// </summary>
        /// <param name="data"></param>
        private void AnalysisDataFromiOS(Dictionary<MenuItemCategory, List<object>> data, bool isToDevice = false)
        {
            // Starts a fresh SyncModel, dropping anything gathered earlier. The per-category
            // analysers below then append into it.
            _syncData = new calriVio.Core.Sync.Model.SyncModel();
            foreach (var item in data)
            {
                // Null or empty categories are logged and skipped, adding nothing to TotalCount.
                if (item.Value == null || item.Value.Count == 0)
                {
                    WriteError(string.Format("analysis {0}'s data is empty", item.Key));
                    continue;
                }
                // Snapshot for the log line below, which reports how many items this category
                // added; 40 before and 52 after gives 12.
                var tempTotal = TotalCount;
                switch (item.Key)
                {
                    // All these media kinds share one path: original Track objects go to Tracks,
                    // and anything else is converted to NewTrack.
                    case MenuItemCategory.Music:
                    case MenuItemCategory.Video:
                    case MenuItemCategory.ITunesU:
                    case MenuItemCategory.PodCast:
                    case MenuItemCategory.Ringtone:
                    case MenuItemCategory.AudioBook:
                        AnalysisiOSTrack(item.Value);
                        break;
                    case MenuItemCategory.IBooks:
                        AnalysisiOSNewTrack(item.Value);
                        break;
                    case MenuItemCategory.Voicememo:
                        AnalysisVoiceMemo(item.Value);
                        break;
                    case MenuItemCategory.Note:
                    case MenuItemCategory.Contact:
                    case MenuItemCategory.Calendar:
                    case MenuItemCategory.Bookmark:
                        // Stored unchanged for TransferInfoData to import.
                        _toDeviceInfoData.Add(item.Key, item.Value);
                        // Bookmarks count by ChildCount rather than by entry, so two items with
                        // ChildCount 4 and 1 add 5. The foreach casts each item to
                        // UniversalBookmark and throws on any other type.
                        if (item.Key == MenuItemCategory.Bookmark)
                        {
                            foreach (UniversalBookmark bo in item.Value)
                            {
                                TotalCount += bo.ChildCount;
                            }
                        }
                        else
                        {
                            TotalCount += item.Value.Count;
                        }
                        break;
                    case MenuItemCategory.Media:
                        // The conversion flag is on only while photos are analysed and is cleared
                        // right after, so other categories convert with it off.
                        DataConversion.DataConvertAdapter.IsConvertPhoto = true;
                        AnalysisPhoto(item.Value,isToDevice);
                        DataConversion.DataConvertAdapter.IsConvertPhoto = false;
                        break;
                    case MenuItemCategory.File:
                        // Only UniversalSystemFile items are kept; items of other types are
                        // dropped without a record.
                        item.Value?.ForEach(p =>
                        {
                            var mark = p as UniversalSystemFile;
                            if (mark != null)
                            {
                                _toDeviceSystemData.Add(mark);
                            }
                        });
                        break;
                    default:
                        WriteWarning(string.Format("the categroy <{0}> is not support to analysis", item.Key));
                        break;
                }
                WriteInfo(string.Format("analysis <{0}> count: {1}", item.Key, TotalCount - tempTotal));
            }

            // The grand total for the run is handed to ResultDataManager once, after all
            // categories.
            ResultDataManager.Instance.AddTotalCount(TotalCount);
        }

        /// <summary>
        /// Builds a NewTrack for each UniversalFileBase item, with fixed voice-memo metadata, and
        /// drops other types without a failure record. The tracks are appended to
        /// _syncData.NewTracks, or become that list if it is not yet a List&lt;NewTrack&gt;.
        /// </summary>
        private void AnalysisVoiceMemo(List<object> value)
        {
            var newTrack = new List<NewTrack>();
            value.ForEach(p =>
            {
                var tmp = p as UniversalFileBase;
                if (tmp != null)
                {
                    NewTrack voiceMemo = new NewTrack();

                    // A local file is preferred. When Path does not exist on disk, the device path
                    // is used instead.
                    voiceMemo.FilePath = File.Exists(tmp.Path) ? tmp.Path : tmp.PathInDevice;
                    voiceMemo.IsToDevice = true;
                    voiceMemo.fileSize = tmp.Size;
                    voiceMemo.TrackNumber = 0;
                    voiceMemo.TotalDiscCount = 0;
                    voiceMemo.AlbumTrackCount = 0;

                    //标题栏
                    voiceMemo.Title = tmp.Title; 
                    //语音备忘录的专辑和标题一样
                    voiceMemo.Album = !string.IsNullOrEmpty(voiceMemo.Title) ? voiceMemo.Title : "Voice Memos";
                    voiceMemo.Artist = "Voice Memos";
                    voiceMemo.Genre = "Voice Memos";
                    voiceMemo.AlbumArtist = "Voice Memos";

                    voiceMemo.IsVideo = false;
                    voiceMemo.DBMediaType = MediaType.Voicememo;
                    voiceMemo.DiscNumber = 0;
                    // Length is a uint, so a size above 4,294,967,295 bytes leaves Length at its
                    // default.
                    if (tmp.Size <= UInt32.MaxValue)
                    {
                        voiceMemo.Length = (uint)tmp.Size;
                    }

                    newTrack.Add(voiceMemo);
                }
            });
            
            this.TotalCount += newTrack.Count;

            // The pattern match both checks the runtime type and yields a list to append to, so
            // tracks from earlier categories are kept.
            if (_syncData.NewTracks is List<NewTrack> dataTrack)
            {
                dataTrack.AddRange(newTrack);
            }
            else
            {
                _syncData.NewTracks = newTrack;
            }
        }

        /// <summary>
        /// Splits the items two ways: those wrapping an original Track are reused as Tracks, and
        /// the rest are converted to NewTrack. Failed conversions are logged, recorded as Fail and
        /// left out of TotalCount.
        /// </summary>
        private void AnalysisiOSTrack(List<object> data)
        {
            var tracks = new List<Track>();
            List<NewTrack> listNew = new List<NewTrack>();
            data.ForEach(p =>
            {
                var track = p as UniversalFileBase;
                if (track != null)
                {
                    var source = track.RiginalData as Track;
                    if (source != null)
                    {
                        // FileSize is rebuilt from BookSize cast to uint before the track is
                        // synced.
                        source.FileSize = new calriVio.Core.iPhoneData.DataTypes.IPodTrackSize((uint)source.BookSize);
                        tracks.Add(source);
                    }
                    else
                    {
                        var newTrack = ConvertUniversalToData<NewTrack, UniversalFileBase>(track, TransferDataType.ITunes, DataCategory.media);
                        if (newTrack != null)
                        {
                            listNew.Add(newTrack);
                        }
                        else
                        {
                            this.WriteWarning("convert <" + track.FileName + "> to Track failed");
                            ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, p);
                        }
                    }
                }
            });
            // Each list is counted and merged only when non-empty, so tracks added by earlier
            // categories stay in _syncData.
            if (tracks.Count > 0)
            {
                this.TotalCount += tracks.Count;
                if (this._syncData.Tracks is List<Track> oldTracks)
                {
                    oldTracks.AddRange(tracks);
                }
                else
                {
                    _syncData.Tracks = tracks;
                }
            }

            if (listNew.Count > 0)
            {
                this.TotalCount += listNew.Count;
                if (this._syncData.NewTracks is List<NewTrack> tracksNew)
                {
                    tracksNew.AddRange(listNew);
                }
                else
                {
                    _syncData.NewTracks = listNew;
                }
            }
        }

        /// <summary>
        /// Works like AnalysisiOSTrack, except that original NewTrack objects are reused as they
        /// are and every result ends up in NewTracks.
        /// </summary>
        private void AnalysisiOSNewTrack(List<object> data)
        {
            var tracks = new List<NewTrack>();
            data.ForEach(p =>
            {
                var track = p as UniversalFileBase;
                if (track != null)
                {
                    var source = track.RiginalData as NewTrack;
                    if (source != null)
                    {
                        tracks.Add(source);
                    }
                    else
                    {
                        var newTrack = ConvertUniversalToData<NewTrack, UniversalFileBase>(track, TransferDataType.ITunes, DataCategory.media);
                        if (newTrack != null)
                        {
                            tracks.Add(newTrack);
                        }
                        else
                        {
                            this.WriteWarning("convert <" + track.FileName + "> to NewTrack failed");
                            ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, p);
                        }
                    }
                }
            });
            TotalCount += tracks.Count;
            if (_syncData.NewTracks is List<NewTrack> newTracksList)
            {
                newTracksList.AddRange(tracks);
            }
            else
            {
                _syncData.NewTracks = tracks;
            }
        }

        private void AnalysisPhoto(List<object> data, bool isToDeivce)
        {
            // Allows .mov and .mp4 import into Photos on the target;
            // Transfer_TransferCompleteEvent turns this off again. The next lookup expects
            // GetDevice and IPod to return objects for the target.
            DeviceManager.Instance.GetDevice(_targetNumber)?.IPod?.SetVideoFormatImportToPhotos(true, new List<string> { ".mov", ".mp4" });
            var newTrack = new List<NewTrack>();
            bool isSupportHeic = DeviceManager.Instance.GetDevice(_targetNumber).IPod.DeviceInfo.isSupportHEIC;//目标设备是否支持HEIC
            var photoOperate = PhotoOperateInfo.getInstence();
            data.ForEach(p =>
            {
                var album = p as UniversalPhotoAlbum;
                if (album != null)
                {
                    // PhotoOperateInfo is one shared instance, so each album overwrites the
                    // previous album's values. An untitled album turns album creation off.
                    photoOperate.IsCreateAlbums = !album.Title.IsNullOrEmpty();
                    photoOperate.AlbumName = album.Title;
                    photoOperate.AlbumKey = -1000;
                    album.Photos.ForEach(q =>
                    {
                        var photo = q as UniversalFileBase;
                        if (photo != null)
                        {
                            var source = photo.RiginalData as PhotoModel;
                            if (source != null)
                            {
                                var track = new NewTrack();
                                track.FileName = source.Name;
                                WriteDebugInfo("BuildTrack - SourceFile : " + source.Name);
                                track.IsVideo = (source.Name.GetExtension()?.ToLower() == ".mov");
                                track.IsVideo = track.IsVideo == true || (source.Name.GetExtension()?.ToLower() == ".mp4");
                                track.DBMediaType = MediaType.Photo;
                                track.FilePath = source.BackupPath;
                                // An iTunes source reads the photo from Path; an iOS source reads
                                // it from BackupPath.
                                track.FilePath = isToDeivce ? source.Path : source.BackupPath;
                                track.fileSize = source.FileSize;
                                track.CreateTime = calriVio.Utilities.TimeStamp.TimeStampConverter.GetDateTimeFromTimeStamp2001(source.CreatTime);
                                track.Extension = CorrectStringTool.TryGetExtension(source.Name);
                                track.Album = album.Title;
                                track.AlbumKey = -1000;
                                newTrack.Add(track);
                                // The track goes into both lists as one object. When
                                // ConvertHeicToJPG later swaps its path to the JPG, the entry in
                                // NewTracks changes too. Extension from TryGetExtension is used
                                // here without a null check.
                                if (track.Extension.ToLower() == ".heic" && !isSupportHeic)//先统一将找到的heic格式存下，之后转为jpg格式导出
                                {
                                    _heicConvert.Add(track);
                                }
                            }
                            else
                            {
                                // Items without a PhotoModel go through the generic conversion and
                                // are not checked for HEIC.
                                var splitSong = this.ConvertUniversalToData<NewTrack, UniversalFileBase>(photo, TransferDataType.ITunes, DataCategory.media);
                                if (splitSong != null)
                                {
                                    newTrack.Add(splitSong);
                                }
                                else
                                {
                                    this.WriteError("convert <" + photo.FileName + "> to  photo NewTrack failed");
                                    // The failure is recorded against the whole album object, not
                                    // the photo.
                                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, p);
                                }
                            }
                        }
                    });
                }
            });

            // Counted after all albums, so failed conversions never enter TotalCount.
            TotalCount += newTrack.Count;

            if (_syncData.NewTracks is List<NewTrack> dataTrack)
            {
                dataTrack.AddRange(newTrack);
            }
            else
            {
                _syncData.NewTracks = newTrack;
            }

            // Runs once after merging, over every HEIC track collected so far.
            ConvertHeicToJPG(isToDeivce);

        }

        //将heic转为jpg，并替换列表里的文件信息
        private void ConvertHeicToJPG(bool isToDevice)
        {
            // Copies each HEIC file into the cache folder, converts the copy to a JPG beside it
            // and points the track at the JPG. A track whose copy does not appear keeps its HEIC
            // path and size. Returns at once when nothing was collected.
            if (_heicConvert.Count == 0)
                return;
            // The copy source is the device of _sourceNumber, looked up even for local copies. A
            // missing IPod aborts every conversion, and all tracks stay HEIC.
            IPod ipod = DeviceManager.Instance.GetDevice(_sourceNumber).IPod;
            if (ipod == null)
            {
                Trace.TraceError(@"Convert heic to jpg failed caused by ipod is null.");
                return;
            }
            _heicConvertPath = FolderTool.GetAvailablePath(ApplicationTool.GetApplicationCachePath().Combine("HEIC"), true);
            if (isToDevice)
                ipod.FileSystem.FileCopyProgress += FileSystem_FileCopyProgress;
            try
            {
                foreach (calriVio.Core.iPhoneData.NewTrack track in _heicConvert)
                {
                    this.CheckThread();//异常检查

                    // Skip stops the loop. Tracks not yet reached stay HEIC and are still synced from
                    // their original paths.
                    if (IsSkip)
                    {
                        break;
                    }
                    // The base name comes from FileName but the extension from FilePath. For example,
                    // FileName IMG_1.HEIC with a FilePath ending .heic gives IMG_1.heic in the cache
                    // folder.
                    string heic_destPath = FileTool.GetAvailableFilePath(_heicConvertPath.Combine
                        (track.FileName.GetFileNameWithoutExtension() + track.FilePath.GetExtension()));
                    _currentFileName = track.FileName;
                    if (isToDevice)
                        ipod.FileSystem.CopyFileFromDevice(track.FilePath, heic_destPath);
                    else
                        FileTool.CopyFile(track.FilePath, heic_destPath);
                    if (heic_destPath.IsExistsFile())
                    {
                        // The JPG keeps the base name when it is free, for example IMG_1.jpg next to
                        // the copy. The track's path, name and size are then all switched to the JPG,
                        // and IsLocalPath is set.
                        var jpg_destPath = FileTool.GetAvailableFilePath(Path.GetDirectoryName(heic_destPath).Combine(track.FileName.GetFileNameWithoutExtension() + ".jpg"));
                        HEICTool.ConvertToJPG(heic_destPath, jpg_destPath);
                        track.FilePath = jpg_destPath;
                        track.FileName = jpg_destPath.GetFileName();
                        track.fileSize = FileTool.GetFileSize(jpg_destPath);
                        track.IsLocalPath = true;
                        // 100 is sent only here, after conversion, because copy progress stops at 99.
                        OnConvertFileEvent(_currentFileName, 100);
                    }
                }
            }
            finally
            {
                if (isToDevice)
                    ipod.FileSystem.FileCopyProgress -= FileSystem_FileCopyProgress;
            }
        }
        //提供进度（源文件copy到本地的进度）
        private void FileSystem_FileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            // Percentage of bytes copied, capped at 99 and rounded to two places; 512 of 1024
            // bytes gives 50.
            OnConvertFileEvent(_currentFileName, Math.Round(Math.Min(bytesTransferred / (double)fileLength * 100, 99), 2));
        }

        /// <summary>
        /// 分析从其他手机传输过来的数据，如Android，Window Phone
        /// </summary>
        /// <param name="data"></param>
        /// <param name="from"></param>
        private void AnalysisDataFromOther(Dictionary<MenuItemCategory, List<object>> data, TransferDataType from)
        {
            // One shared list gathers every media category except titled playlists. It replaces
            // _syncData.NewTracks at the end only if it is not empty.
            var newTracks = new List<NewTrack>();
            foreach (var item in data)
            {
                // Skip stops analysis of the remaining categories; their items are neither counted
                // nor recorded.
                if (IsSkip)
                {
                    break;
                }
                CheckThread();//异常检查

                var tempTotal = TotalCount;

                // Menu categories are mapped to DataCategory first. The switch works on the mapped
                // value, which is also what the log line shows.
                var category = MatchTranferCategory(item.Key);
                switch (category)
                {
                    case DataCategory.calendar:
                        AnalysisOtherCalendar(item.Value);
                        break;
                    case DataCategory.contact:
                        AnalysisOtherContact(item.Value);
                        break;
                    case DataCategory.bookmark:
                        AnalysisOtherBookmark(item.Value);
                        break;
                    case DataCategory.sms:
                    case DataCategory.note:
                    case DataCategory.call_log:
                    case DataCategory.ringtone:
                    case DataCategory.music:
                    case DataCategory.audiobook:
                        AnalysisOtherMusic(newTracks, item.Value);
                        break;
                    case DataCategory.video:
                        AnalysisOtherVideo(newTracks, item.Value);
                        break;
                    case DataCategory.alarm:
                        AnalysisOtherRingtone(newTracks, item.Value);
                        break;
                    case DataCategory.photo:
                        DataConversion.DataConvertAdapter.IsConvertPhoto = true;
                        AnalysisOtherPhoto(newTracks, item.Value);
                        DataConversion.DataConvertAdapter.IsConvertPhoto = false;
                        break;
                    case DataCategory.ebook:
                        AnalysisOtheriBook(newTracks, item.Value);
                        break;
                    case DataCategory.document:
                    case DataCategory.voicemail:
                        // These items must all be UniversalSystemFile, since the direct cast
                        // throws on any other type. All of them count toward TotalCount.
                        item.Value.ForEach(p => { _toDeviceSystemData.Add((UniversalSystemFile)p); });
                        TotalCount += item.Value.Count;
                        break;
                    default:
                        Trace.TraceError(string.Format("category <{0}> is not support to analysis", category));
                        break;
                }

                WriteInfo(string.Format("analysis <{0}->{1}> count: {2}", item.Key, category, TotalCount - tempTotal));
            }
            // NewTracks is set once here, so every media category's tracks arrive there together.
            if (newTracks.Count > 0)
            {
                _syncData.NewTracks = newTracks;
            }

            ResultDataManager.Instance.AddTotalCount(TotalCount);
        }

        /// <summary>
        /// Converts each calendar to a CalendarEvent and adds the category to the info data only if
        /// at least one conversion succeeds, so this method never stores an empty list. The typed
        /// foreach throws if an item is not a UniversalCalendar.
        /// </summary>
        private void AnalysisOtherCalendar(List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis calendar is empty");
                return;
            }

            var cals = new List<object>();
            foreach (UniversalCalendar item in data)
            {
                var cal = ConvertUniversalToData<CalendarEvent, UniversalCalendar>(item, TransferDataType.ITunes, DataCategory.calendar);
                if (cal != null)
                {
                    cals.Add(cal);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis calendar failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, item);
                }
            }

            if (cals.Count > 0)
            {
                _toDeviceInfoData.Add(MenuItemCategory.Calendar, cals);
            }
        }

        /// <summary>
        /// Same pattern as AnalysisOtherCalendar, for contacts converted to ContactEntity.
        /// </summary>
        private void AnalysisOtherContact(List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis contact is empty");
                return;
            }

            var cons = new List<object>();
            foreach (UniversalContact item in data)
            {
                var con = ConvertUniversalToData<calriVio.Core.iPhoneData.Parsers.Information.ContactEntity, UniversalContact>(item, TransferDataType.ITunes, DataCategory.contact);
                if (con != null)
                {
                    cons.Add(con);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis contact failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, item);
                }
            }
            if (cons.Count > 0)
            {
                _toDeviceInfoData.Add(MenuItemCategory.Contact, cons);
            }
        }

        /// <summary>
        /// Same pattern as AnalysisOtherCalendar, for bookmarks. Each bookmark counts as one item
        /// here, unlike the ChildCount total on the iOS path.
        /// </summary>
        private void AnalysisOtherBookmark(List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis bookmark is empty");
                return;
            }

            var books = new List<object>();
            foreach (UniversalBookmark item in data)
            {
                var book = ConvertUniversalToData<Bookmark, UniversalBookmark>(item, TransferDataType.ITunes, DataCategory.bookmark);
                if (book != null)
                {
                    books.Add(book);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis bookmark failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, item);
                }
            }
            if (books.Count > 0)
            {
                _toDeviceInfoData.Add(MenuItemCategory.Bookmark, books);
            }
        }

        /// <summary>
        /// Handles a mix of playlists and single files. Untitled playlists add their tracks
        /// straight to the shared list. Titled ones are grouped by title, so two playlists both
        /// named Gym merge into one entry, and empty playlists are ignored. Non-playlist items are
        /// cast to UniversalFileBase and throw if they are anything else.
        /// </summary>
        private void AnalysisOtherMusic(List<NewTrack> list, List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis music is empty");
                return;
            }

            var playlist = new Dictionary<string, List<NewTrack>>();
            NewTrack newTrack;
            foreach (var obj in data)
            {
                var table = obj as UniversalPlaylist;
                if (table != null)
                {
                    //暂时解决多个空名称列表
                    if (table.Musics.Count > 0)
                    {
                        if (table.Title.IsNullOrEmpty())
                        {
                            AnalysisPlaylist(list, table.Musics);
                        }
                        else
                        {
                            List<NewTrack> tmp;
                            if (playlist.ContainsKey(table.Title))
                            {
                                tmp = playlist[table.Title];
                            }
                            else
                            {
                                tmp = new List<NewTrack>();
                                playlist.Add(table.Title, tmp);
                            }

                            AnalysisPlaylist(tmp, table.Musics);

                        }
                    }
                }
                else
                {
                    newTrack = this.ConvertUniversalToData<NewTrack, UniversalFileBase>((UniversalFileBase)obj, TransferDataType.ITunes, DataCategory.media);
                    if (newTrack != null)
                    {
                        list.Add(newTrack);
                        TotalCount++;
                    }
                    else
                    {
                        this.WriteWarning("analysis music <" + ((UniversalFileBase)obj).Path + "> failed");
                        ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, obj);
                    }
                }
            }

            // The grouped playlists are merged into _syncData.Playlist. Their tracks are not in the
            // shared list.
            if (playlist.Count > 0)
            {
                if (_syncData.Playlist is Dictionary<string, List<NewTrack>> oldPlaylist)
                {
                    foreach (var pl in playlist)
                    {
                        if (oldPlaylist.ContainsKey(pl.Key))
                            oldPlaylist[pl.Key].AddRange(pl.Value);
                        else
                            oldPlaylist.Add(pl.Key, pl.Value);
                    }
                }
                else
                {
                    _syncData.Playlist = playlist;
                }
            }
        }

        /// <summary>
        /// Appends converted tracks to the given list and counts them. A failed conversion is
        /// dropped without a warning or a Fail record.
        /// </summary>
        private void AnalysisPlaylist(List<NewTrack> li, List<UniversalMusic> source)
        {
            source.ForEach(m =>
            {
                var track = this.ConvertUniversalToData<NewTrack, UniversalFileBase>(m, TransferDataType.ITunes, DataCategory.media);
                if (track != null)
                {
                    li.Add(track);
                    TotalCount++;
                }
            });
        }

        /// <summary>
        /// Converts each item to a NewTrack without further changes. Failures are logged and
        /// recorded as Fail, and each item is cast to UniversalFileBase first.
        /// </summary>
        private void AnalysisOtherVideo(List<NewTrack> list, List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis video is empty");
                return;
            }

            foreach (var item in data)
            {
                var video = this.ConvertUniversalToData<NewTrack, UniversalFileBase>((UniversalFileBase)item, TransferDataType.ITunes, DataCategory.media);
                if (video != null)
                {
                    list.Add(video);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis video failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, item);
                }
            }
        }

        /// <summary>
        /// Converted like videos, then retyped as Ringtone so the sync files them as ringtones.
        /// Used for the alarm category.
        /// </summary>
        private void AnalysisOtherRingtone(List<NewTrack> list, List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis ringtone is empty");
                return;
            }

            foreach (var item in data)
            {
                var ringtone = this.ConvertUniversalToData<NewTrack, UniversalFileBase>((UniversalFileBase)item, TransferDataType.ITunes, DataCategory.media);
                if (ringtone != null)
                {
                    ringtone.DBMediaType = calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Ringtone;
                    list.Add(ringtone);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis ringtone failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, item);
                }
            }
        }

        /// <summary>
        /// HEIC conversion happens here before the track conversion, straight from the photo's
        /// local Path. When the JPG is produced, the photo's Path and Extension change in place so
        /// the conversion picks up the JPG; otherwise the HEIC goes through unchanged.
        /// </summary>
        private void AnalysisOtherPhoto(List<NewTrack> list, List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis photo is empty");
                return;
            }
            var photoOperate = PhotoOperateInfo.getInstence();
            var ipod = calriVio.DeviceConnectionManage.DeviceManager.Instance.GetDevice(_targetNumber).IPod;
            // Same cache folder as ConvertHeicToJPG, removed after the media import completes.
            _heicConvertPath = FolderTool.GetAvailablePath(ApplicationTool.GetApplicationCachePath().Combine("HEIC"), true);
            foreach (var obj in data)
            {
                var album = (UniversalPhotoAlbum)obj;
                WriteInfo(string.Format("analysis album <{0}>, photo count: {1}", album.Title, album.Photos.Count));
                photoOperate.IsCreateAlbums = !album.Title.IsNullOrEmpty();
                photoOperate.AlbumName = album.Title;
                photoOperate.AlbumKey = -1000;
                foreach (var photo in album.Photos)
                {
                    // Once a skip is pending, every remaining photo records a Skip against its
                    // album object rather than itself. The loop keeps running so that each of them
                    // is recorded.
                    if (IsSkip)
                    {
                        ResultDataManager.Instance.Record(TransmissionType.MediaImport, EnumTransferResult.Skip, obj);
                        continue;
                    }

                    var extension = photo.Extension;//验证是否需要将heic转为jpg
                    if (extension?.ToLower() == ".heic" && !ipod.DeviceInfo.isSupportHEIC)
                    {
                        // Reports 10 before and 100 after the conversion; no finer progress is
                        // given for local files.
                        OnConvertFileEvent(photo.FileName, 10);
                        string destPath = FileTool.GetAvailableFilePath(_heicConvertPath.Combine(photo.FileName.GetFileNameWithoutExtension() + ".jpg"));
                        HEICTool.ConvertToJPG(photo.Path, destPath);
                        OnConvertFileEvent(photo.FileName, 100);
                        if (StringExtension.IsExistsFile(destPath))
                        {
                            photo.Path = destPath;
                            photo.Extension = ".jpg";
                        }
                    }

                    var newTrack = this.ConvertUniversalToData<NewTrack, UniversalFileBase>(photo, TransferDataType.ITunes, DataCategory.media);
                    if (newTrack != null)
                    {
                        list.Add(newTrack);
                        TotalCount++;
                    }
                    else
                    {
                        this.WriteWarning("analysis photo <" + photo.Path + "> failed");
                        ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, obj);
                    }
                }

            }
        }

        private void AnalysisOtheriBook(List<NewTrack> list, List<object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.TraceError("analysis ibook is empty");
                return;
            }

            foreach (var obj in data)
            {
                var track = this.ConvertUniversalToData<NewTrack, UniversalFileBase>((UniversalFileBase)obj, TransferDataType.ITunes, DataCategory.media);
                if (track != null)
                {
                    list.Add(track);
                    TotalCount++;
                }
                else
                {
                    this.WriteWarning("analysis ibook failed");
                    ResultDataManager.Instance.Record(TransmissionType.DataTransfer, EnumTransferResult.Fail, obj);
                }

            }
        }

        #endregion


        #region Transfer Info

        /// <summary>
        /// 转移诸如联系人之类的信息
        /// </summary>
        private void TransferInfoData()
        {
            // Imports each info category in turn with one iOSImoprt, whose progress is mapped by
            // Transfer_TransferInfoProgressEvent. A category that throws is logged, and the loop
            // moves on to the next one.
            if (IsSkip || _toDeviceInfoData.Count == 0)
            {
                return;
            }

            // The number of categories is the divisor in the progress mapping.
            this._transferDictionaryCount = _toDeviceInfoData.Count;
            transfer = new iOSImoprt(_sourceNumber, _targetNumber, _isClone);
            RegistTranssferEvent(transfer);
            transfer.TransferProgressEvent += Transfer_TransferInfoProgressEvent;

            foreach (var item in _toDeviceInfoData)
            {
                transfer.OnTransferCategoryEvent(item.Key);

                // On skip, each item of this category is recorded as Skip under its name or title,
                // matched by type. Items of other types get no record, and later categories are
                // never reached.
                if (IsSkip)
                {
                    foreach (var data in item.Value)
                    {
                        var contact = data as UniversalContact;
                        if (contact != null)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DataImport, EnumTransferResult.Skip, contact.FullName);
                            continue;
                        }

                        var calendar = data as UniversalCalendar;
                        if (calendar != null)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DataImport, EnumTransferResult.Skip, calendar.Title);
                            continue;
                        }

                        var bookmark = data as UniversalBookmark;
                        if (bookmark != null)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DataImport, EnumTransferResult.Skip, bookmark.Title);
                            continue;
                        }

                        var note = data as UniversalNote;
                        if (note != null)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DataImport, EnumTransferResult.Skip, note.Title);
                            continue;
                        }
                    }

                    break;
                }

                CheckThread();//异常检查

                var successBefore = transfer.SuccessCount;
                try
                {
                    OnTransferCategoryEvent(item.Key);

                    switch (item.Key)
                    {
                        case MenuItemCategory.Contact:
                            transfer.ImportContact(item.Value);
                            break;

                        case MenuItemCategory.Calendar:
                            transfer.ImportCalendar(item.Value);
                            break;

                        case MenuItemCategory.Bookmark:
                            transfer.ImportBookmark(item.Value);
                            break;

                        case MenuItemCategory.Note:
                            transfer.ImportNote(item.Value);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"transfer <{MatchTranferCategory(item.Key)}> failed: {ex.Message}");
                }

                // Counted even after an exception, so progress for the next category starts from
                // the right base.
                _transferedDictionaryCount++;
                SuccessCount += transfer.SuccessCount - successBefore;
            }

            transfer.TransferProgressEvent -= Transfer_TransferInfoProgressEvent;
            UnRegistTranssferEvent(transfer);
            // Read from the importer after all categories, so one imported item in any category
            // sets it.
            _isImportInfoSuccess = transfer.SuccessCount > 0;//再传输info中是否成功传输数据
        }

        void Transfer_TransferInfoProgressEvent(double progress)
        {
            // Completed categories plus the current one's fraction, scaled to the info share. With
            // 3 categories, 1 done and the current one at 50, this gives (1 + 0.5) / 3 x 100 x 0.2
            // = 10.0.
            double temp = (this._transferedDictionaryCount + progress / 100.0) / _transferDictionaryCount * 100.0 * _transfeerInfoProportion;
            OnTransferProgressEvent(Math.Round(temp, 1));
        }

        #endregion

        /// <summary>
        /// 转移电子书、通知音等系统文件
        /// </summary>
        private void TransferSystemData()
        {
            // When skipping, every file is recorded as Skip; an empty list records nothing.
            // Otherwise all files go in one synchronous ImportFileSystem call under the File
            // category.
            if (IsSkip || _toDeviceSystemData.Count == 0)
            {
                _toDeviceSystemData.ForEach(p =>
                {
                    ResultDataManager.Instance.Record(TransmissionType.DataImport, EnumTransferResult.Skip, p.FileName);
                });
                return;
            }

            transfer = new iOSImoprt(_sourceNumber, _targetNumber, _isClone);
            RegistTranssferEvent(transfer);

            transfer.TransferProgressEvent += Transfer_TransferSystemProgressEvent;
            transfer.OnTransferCategoryEvent(MenuItemCategory.File);
            transfer.ImportFileSystem(_toDeviceSystemData);
            transfer.TransferProgressEvent -= Transfer_TransferSystemProgressEvent;
            UnRegistTranssferEvent(transfer);
            this.SuccessCount += transfer.SuccessCount;
            _isImportSystemSuccess = transfer.SuccessCount > 0;
        }

        void Transfer_TransferSystemProgressEvent(double progress)
        {
            // Starts after the info share. With info 0.2, system 0.2 and the importer at 50, this
            // gives 20 + 10 = 30. With no media the system share is 0.8, and the same 50 gives 60.
            double temp = this._transfeerInfoProportion * 100 + progress * _transfeerSystemProportion;
            OnTransferProgressEvent(temp);
        }

        /// <summary>
        /// 转移音频、视频等数据
        /// </summary>
        private void TransferMediaData(TransferDataType from)
        {
            if (IsSkip || _syncData.HasData == false)
            {
                if (IsSkip)//从备份恢复时，取消的时候没有调用同步显示事件，所以重新调用
                    OnTransferCompleteEvent(true);
                return;
            }

            // A new importer whose progress and completion handlers are hooked before ImportMedia
            // is called.
            transfer = new iOSImoprt(_sourceNumber, _targetNumber, _isClone);
            transfer.TransferProgressEvent += Transfer_TransferMediaProgressEvent;
            transfer.TransferCompleteEvent += Transfer_TransferCompleteEvent;
            RegistTranssferEvent(transfer);
            transfer.ImportMedia(_syncData);

            // Blocks the calling thread until Transfer_TransferCompleteEvent sets the handle. If
            // that event never fires, this call does not return.
            _watiSyncMedia.WaitOne();
        }

        /// <summary>
        /// The wait handle is set before the cache folder is deleted and video import is switched
        /// off, so the waiting thread may resume while this cleanup is still running. isSuccess
        /// becomes the result of the whole run.
        /// </summary>
        void Transfer_TransferCompleteEvent(bool isSuccess)
        {
            transfer.TransferProgressEvent -= Transfer_TransferMediaProgressEvent;
            transfer.TransferCompleteEvent -= Transfer_TransferCompleteEvent;
            SuccessCount += transfer.SuccessCount;
            UnRegistTranssferEvent(transfer);
            _watiSyncMedia.Set();
            FolderTool.DeleteFolder(_heicConvertPath);
            calriVio.DeviceConnectionManage.DeviceManager.Instance.GetDevice(_targetNumber)?.IPod?.SetVideoFormatImportToPhotos(false);
            OnTransferCompleteEvent(isSuccess);
        }


        void Transfer_TransferMediaProgressEvent(double progress)
        {
            // Media progress starts where info and system end. With 0.2 and 0.2 that start is 40,
            // and the importer at 50 adds 50 x 0.6 = 30, giving 70.
            double temp = (_transfeerInfoProportion + _transfeerSystemProportion) * 100 + progress * _transfeerMediaProportion;
            OnTransferProgressEvent(temp);
        }

        /// <summary>
        /// Imports the app models synchronously with a fresh importer, mapped to the app share of
        /// the bar.
        /// </summary>
        private void TransferAPPData()
        {
            if (IsSkip || _toDeviceApp.Count == 0)
            {
                return;
            }


            transfer = new iOSImoprt(_sourceNumber, _targetNumber, _isClone);
            RegistTranssferEvent(transfer);
            transfer.TransferProgressEvent += Transfer_TransferAppProgressEvent;
            transfer.ImportApp(_toDeviceApp);
            transfer.TransferProgressEvent -= Transfer_TransferAppProgressEvent;
            UnRegistTranssferEvent(transfer);
            this.SuccessCount += transfer.SuccessCount;
        }

        void Transfer_TransferAppProgressEvent(double progress)
        {
            // App progress starts after the other three shares. With info 0.2, no files, media
            // share 0.6 and apps 0.2, the importer at 50 gives 80 + 10 = 90.
            double temp = (_transfeerInfoProportion + _transfeerSystemProportion + _transfeerMediaProportion) * 100 + progress * _transfeerAppProportion;
            OnTransferProgressEvent(Math.Round(temp, 1));

        }
        public override void OnThreadPaused()
        {
            // Forwards to the importer of the step in progress. Before the first step, transfer is
            // null and nothing happens.
            transfer?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            // Forwards the skip handle to the importer of the current step, if one has been
            // created.
            transfer?.SkipThread(handle);
        }
    }
}
