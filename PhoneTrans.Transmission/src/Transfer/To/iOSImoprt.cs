/*
 * Moves transfer data onto a connected iOS target device, one method per data category. Contacts,
 * calendars, notes and bookmarks are gathered from a list of objects, converted where needed,
 * trimmed to the trial limit, then written through a category service that first empties the
 * target when cloning. Files are copied one by one into a storage folder on the device, and their
 * progress is reported from a byte counter. Media goes through an importer object held in
 * _airSync, whose events are turned into progress, file-name, error and completion events.
 * _totalSize and _copyedSize are shared by the byte-based progress handlers.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using calriVio.Core.Sync.Model;
using calriVio.Utilities.ThreadOperation;
using ErrorCode = calriVio.Core.ErrorCode;
using PhoneTrans.Query.iOS.Data.Device.ByService;
using PhoneTrans.Transmission.Transfer.To.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.UnitConversion;
using Google.Protobuf.WellKnownTypes;
using PhoneTrans.Query.iOS;
using PhoneTrans.Query.iOS.Data.Device;

namespace PhoneTrans.Transmission.Transfer.To
{
    class iOSImoprt : ImportBase, IImport
    {
        /// <summary>
        /// Set only by ImportMedia. It is the running media importer whose events are forwarded by
        /// the _airSync_ handlers, and it is cancelled when the thread is skipped.
        /// </summary>
        private AbstractProgress _airSync;
        public double IsHasError { get; set; }

        public iOSImoprt(string sourceNumber, string targetNumber, bool isClone) : base(sourceNumber, targetNumber, isClone)
        {
        }

        /// <summary>
        /// Each list entry is either a UniversalBase wrapper or a bare ContactEntity. A wrapper
        /// whose RiginalData is already a ContactEntity is used as is. Otherwise the wrapper is
        /// converted through ConvertUniversalToData, and entries that convert to null are dropped.
        /// If data is not a List&lt;object&gt;, nothing is collected and only the "empty" trace is
        /// written.
        /// </summary>
        public void ImportContact(object data)
        {
            var insertData = new List<ContactEntity>();
            System.Collections.Generic.List<object> objects = data as System.Collections.Generic.List<object>;
            if (objects != null)
            {
                objects.ForEach(p =>
                {
                    UniversalBase universalContact = p as UniversalBase;
                    if (universalContact != null)
                    {
                        ContactEntity contactEntity = universalContact.RiginalData as ContactEntity;
                        if (contactEntity != null)
                        {
                            insertData.Add(contactEntity);
                        }
                        else
                        {
                            ContactEntity convertContact = ConvertUniversalToData<ContactEntity, UniversalContact>(universalContact as UniversalContact, Enums.Transfer.TransferDataType.Phone, Enums.DeviceData.DataCategory.Contact);
                            if (convertContact != null)
                            {
                                insertData.Add(convertContact);
                            }
                        }
                    }
                    else
                    {
                        ContactEntity ct = p as ContactEntity;
                        if(ct!=null)
                        insertData.Add(ct);
                    }

                });
            }
            if (insertData.Count > 0)
            {
                    // The trial cap applies only when both flags are set. GetRange keeps the first
                    // items in list order: 250 contacts with a limit of 100 keep items 0 to 99,
                    // and 40 contacts stay at 40.
                    if (calriVio.Utilities.PTApplication.ApplicationTool._isFreeTrialVersion && calriVio.Utilities.PTApplication.ApplicationTool._isQuickTransfer)
                    {
                        insertData = insertData.GetRange(0, Math.Min(insertData.Count, calriVio.Utilities.PTApplication.ApplicationTool._limitCount));
                    }
                    ContactService service = new ContactService(_targetNumber);
                    // When cloning, the target's existing contacts are deleted before the insert,
                    // so the target ends up with only the transferred set.
                    if (_isClone)
                    {
                        service.DeleteAllData();
                    }
                    if (service.InsertData(insertData))
                    {
                        // The count comes from the service, and it is only updated when InsertData
                        // reports success.
                        this.SuccessCount = service.SuccessCount;
                    }
                    // 100 percent is reported whether or not the insert succeeded.
                    this.OnTransferProgressEvent(100); 

            }
            else
            {
                Trace.TraceError("insert contact data is empty");
            }
        }

        /// <summary>
        /// This follows the same gather, convert, cap and clone-delete steps as ImportContact, but
        /// for CalendarEvent entries and CalendarService.
        /// </summary>
        public void ImportCalendar(object data)
        {
            var insertData = new List<CalendarEvent>();
            System.Collections.Generic.List<object> objects = data as System.Collections.Generic.List<object>;
            if (objects != null)
            {
                objects.ForEach(p =>
                {
                    UniversalBase universalContact = p as UniversalBase;
                    if (universalContact != null)
                    {
                        CalendarEvent calendarEvent = universalContact.RiginalData as CalendarEvent;
                        if (calendarEvent != null)
                        {
                            insertData.Add(calendarEvent);
                        }
                        else
                        {
                            CalendarEvent convertCalendar = ConvertUniversalToData<CalendarEvent, UniversalCalendar>(universalContact as UniversalCalendar, Enums.Transfer.TransferDataType.Phone, Enums.DeviceData.DataCategory.Calendar);
                            if (convertCalendar != null)
                            {
                                insertData.Add(convertCalendar);
                            }
                        }
                    }
                    else
                    {
                        CalendarEvent ct = p as CalendarEvent;
                        if (ct != null)
                            insertData.Add(ct);
                    }

                });
            }
            if (insertData.Count > 0)
            {
                    if (calriVio.Utilities.PTApplication.ApplicationTool._isFreeTrialVersion && calriVio.Utilities.PTApplication.ApplicationTool._isQuickTransfer)
                    {
                        insertData = insertData.GetRange(0, Math.Min(insertData.Count, calriVio.Utilities.PTApplication.ApplicationTool._limitCount));
                    }
                    CalendarService service = new CalendarService(_targetNumber);
                    if (_isClone)
                    {
                        service.DeleteAllData();
                    }
                    if (service.InsertData(insertData))
                    {
                        // Unlike contacts, a successful insert credits every event in the
                        // (possibly capped) list, not a count reported by the service.
                        this.SuccessCount = insertData.Count;
                    }
                    this.OnTransferProgressEvent(100); 
            }
            else
            {
                Trace.TraceError("insert calendar data is empty");
            }
        }

        /// <summary>
        /// This follows the same flow as ImportCalendar for Note entries. An empty result writes no
        /// trace and raises no progress event.
        /// </summary>
        public void ImportNote(object data)
        {
            var insertData = new List<Note>();
            System.Collections.Generic.List<object> objects = data as System.Collections.Generic.List<object>;
            if (objects != null)
            {
                objects.ForEach(p =>
                {
                    UniversalBase universalContact = p as UniversalBase;
                    if (universalContact != null)
                    {
                        Note note = universalContact.RiginalData as Note;
                        if (note != null)
                        {
                            insertData.Add(note);
                        }
                        else
                        {
                            Note convertNote = ConvertUniversalToData<Note, UniversalNote>(universalContact as UniversalNote, Enums.Transfer.TransferDataType.Phone, Enums.DeviceData.DataCategory.Note);
                            if (convertNote != null)
                            {
                                insertData.Add(convertNote);
                            }
                        }
                    }
                    else
                    {
                        Note ct = p as Note;
                        if (ct != null)
                            insertData.Add(ct);
                    }

                });
            }
            if (insertData.Count > 0)
            {
                    if (calriVio.Utilities.PTApplication.ApplicationTool._isFreeTrialVersion && calriVio.Utilities.PTApplication.ApplicationTool._isQuickTransfer)
                    {
                        insertData = insertData.GetRange(0, Math.Min(insertData.Count, calriVio.Utilities.PTApplication.ApplicationTool._limitCount));
                    }
                    NoteService service = new NoteService(_targetNumber);
                    if (_isClone)
                    {
                        service.DeleteAllData();
                    }
                    if (service.InsertData(insertData))
                    {
                        this.SuccessCount = insertData.Count;
                    }
                    this.OnTransferProgressEvent(100);
            }
        }
        /// <summary>
        /// Bookmarks form a tree of folders and leaves. In the trial, leaves are counted across the
        /// tree to enforce the limit. When not cloning, the tree is merged into the target's
        /// existing folders by name rather than inserted blindly.
        /// </summary>
        public void ImportBookmark(object data)
        {
            var insertData = new List<Bookmark>();
            System.Collections.Generic.List<object> objects = data as System.Collections.Generic.List<object>;
            if (objects != null)
            {
                objects.ForEach(p =>
                {
                    UniversalBase universalContact = p as UniversalBase;
                    if (universalContact != null)
                    {
                        Bookmark bookmark = universalContact.RiginalData as Bookmark;
                        if (bookmark != null)
                        {
                            insertData.Add(bookmark);
                        }
                        else
                        {
                            Bookmark convertBookmark = ConvertUniversalToData<Bookmark, UniversalBookmark>(universalContact as UniversalBookmark,Enums.Transfer.TransferDataType.Phone, Enums.DeviceData.DataCategory.Bookmark);
                            if (convertBookmark != null)
                            {
                                insertData.Add(convertBookmark);
                            }
                        }
                    }
                    else
                    {
                        Bookmark ct = p as Bookmark;
                        if (ct != null)
                            insertData.Add(ct);
                    }

                });
            }
            if (insertData.Count > 0)
            {
                    if (calriVio.Utilities.PTApplication.ApplicationTool._isQuickTransfer && calriVio.Utilities.PTApplication.ApplicationTool._isFreeTrialVersion)
                    {
                        // Each bookmark is passed through Bookmark.Clone, and the trimming below
                        // is done on those clones, which then replace insertData.
                        List<Bookmark> newList = new List<Bookmark>();
                        insertData.ForEach(p =>
                        {
                            newList.Add(calriVio.Core.iPhoneData.Parsers.Information.Model.Bookmark.Clone(p));
                        });
                        int useCount = 0;
                        // Top-level entries are kept until Limit has counted _limitCount leaves.
                        // After that, each remaining entry is removed, and i is stepped back so
                        // the next entry, now at the same index, is not skipped.
                        for (int i = 0; i < newList.Count; i++)
                        {
                            var temp = newList[i];
                            if (useCount >= calriVio.Utilities.PTApplication.ApplicationTool._limitCount)
                            {
                                newList.RemoveAt(i);
                                i--;
                                continue;
                            }
                            Limit(temp, ref useCount);
                        }
                        insertData = newList;
                    }
                    // ds is what actually gets inserted: the full tree when cloning, or the merged
                    // flat list otherwise.
                    var ds = insertData;
                    BookmarkService service = new BookmarkService(_targetNumber);
                    if (_isClone)
                {
                    service.DeleteAllData();
                }
                else
                {
                    // "-1" marks the top level, so top-level items get no parent key added. They
                    // are compared against the device's current bookmarks.
                    var device = service.QuertData();
                    ds = CompareInsterBookmarkData(insertData, "-1", device);
                }
                    if (service.InsertData(ds))
                    {
                        // Success is credited as the sum of ChildCount over the top-level entries
                        // of insertData (after the trial trim), not as the size of the merged list
                        // ds.
                        this.SuccessCount = insertData.Select(p => p.ChildCount).Sum();
                    }
                    this.OnTransferProgressEvent(100);
                
            }
            else
            {
                Trace.TraceError("insert bookmark data is empty");
            }
        }

        /// <summary>
        /// This is a depth-first walk in which only leaves raise usedCount; folders themselves are
        /// free. Once the count reaches the limit, each remaining child is removed in place. For
        /// example, with a limit of 3, a list [leaf A, folder F with leaves x, y, z, leaf B] keeps
        /// A, x and y, drops z from F, and the caller drops B.
        /// </summary>
        private void Limit(Bookmark bookmark, ref int usedCount)
        {
            if (bookmark.IsFolder)
            {
                for (int i = 0; i < bookmark.Children.Count; i++)
                {
                    var temp = bookmark.Children[i];
                    // The check comes before the recursion, so a subfolder reached after the limit
                    // is removed whole instead of being kept as an empty folder.
                    if (usedCount >= calriVio.Utilities.PTApplication.ApplicationTool._limitCount)
                    {
                        bookmark.Children.RemoveAt(i);
                        i--;
                        continue;
                    }
                    Limit(temp, ref usedCount);
                }
            }
            else
            {
                usedCount += 1;
            }
        }

        /// <summary>
        /// This flattens the source tree into a list ready for insertion, linked by Key and
        /// ParentKeys. A source folder whose Name matches a folder at the same level of the target
        /// is not re-added. Instead it takes the target folder's Key, so its children attach to the
        /// existing folder, and that folder's children are the next level to compare. Unmatched
        /// folders and all leaves get a fresh key and are added, so leaves are never deduplicated.
        /// </summary>
        private List<Bookmark> CompareInsterBookmarkData(List<Bookmark> source, string parentKey, List<Bookmark> targte)
        {
            List<Bookmark> newList = new List<Bookmark>();
            if (source?.Count <= 0)
            {
                return newList;
            }
            foreach (var item in source)
            {
                // Every non-top-level item is linked to its parent's key once. The Contains check
                // prevents duplicate entries.
                if (parentKey != "-1")
                {
                    if (!item.ParentKeys.Contains(parentKey))
                    {
                        item.ParentKeys.Add(parentKey);
                    }
                }
                if(item.IsFolder)
                {
                    var targetItem = targte != null ? targte.FirstOrDefault(p => p.Name == item.Name) : null;
                    if (targetItem == null)
                    {
                        newList.Add(item);
                    }
                    // The children's old parent links are cleared before recursing, so each child
                    // ends up linked only to this folder's new or reused key.
                    item.Children.ForEach(p =>
                    {
                        p.ParentKeys.Clear();
                    });
                    item.Key = targetItem == null ? Bookmark.GetBookmarkKey() : targetItem.Key;
                    newList.AddRange(CompareInsterBookmarkData(item.Children, item.Key, targetItem?.Children)); 
                }
                else
                {
                    item.Key = Bookmark.GetBookmarkKey();
                    newList.Add(item);
                }
            }
            // OrderByDescending is stable, so folders come before leaves while each group keeps
            // its original relative order. This holds at every recursion level and again for the
            // whole result.
            return newList.OrderByDescending(p => p.IsFolder).ToList();
        }

        /// <summary>
        /// Only a List&lt;UniversalSystemFile&gt; is accepted; any other type is traced with its
        /// type name and ignored.
        /// </summary>
        public void ImportFileSystem(object data)
        {
            var systemFiles = data as List<UniversalSystemFile>;
            if (systemFiles == null)
            {
                Trace.TraceError($"there is no data need to transfering to ios file system, data type:{data?.GetType().FullName}");
                return;
            }
            IPod iPodTarget = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            // Files go into a general_storage folder under the device drive letter, which is
            // created if it does not exist yet.
            var driveLetter = iPodTarget.FileSystem.DriveLetter + "general_storage";
            if (!iPodTarget.iPhoneObject.ItemExists(driveLetter))
            {
                iPodTarget.iPhoneObject.CreateDirectory(driveLetter);
            }
            // The total is fixed before copying so that IPhoneObject_FileCopyProgress can turn
            // copied bytes into a percentage.
            _totalSize = systemFiles.Sum(p => p.Size);
            // The progress handler is attached only for the duration of the copy loop and detached
            // afterwards.
            iPodTarget.iPhoneObject.FileCopyProgress += IPhoneObject_FileCopyProgress;
            try
            {
                foreach (var file in systemFiles)
                {
                    // A skip request stops before the next file starts. Files already copied stay on
                    // the device.
                    if (IsSkip)
                    {
                        break;
                    }
                    CheckThread();
                    OnTransferFileNameEvent(Path.GetFileName(file.Path));
                    this.CopyItemToDevice(iPodTarget.iPhoneObject, file.Path, driveLetter);
                }
            }
            finally
            {
                iPodTarget.iPhoneObject.FileCopyProgress -= IPhoneObject_FileCopyProgress;
            }
        }

        /// <summary>
        /// The copy happens only if the local source file exists. SuccessCount rises only when the
        /// destination exists on the device after the copy. The chosen device path is returned, or
        /// an empty string if nothing was attempted.
        /// </summary>
        string CopyItemToDevice(IPhone _iphone, string sourcePath, string directroy)
        {
            string path = "";
            string fileName = Path.GetFileName(sourcePath);
            if (File.Exists(sourcePath))
            {
                string creatFileName = Path.GetFileNameWithoutExtension(sourcePath);
                string creatSuffix = Path.GetExtension(sourcePath);
                path = CreatFilePath(_iphone, directroy, creatFileName, creatSuffix);
                if (!string.IsNullOrEmpty(path))
                {
                    _iphone.CopyFileToDevice(sourcePath, path);
                    if (_iphone.ItemExists(path))
                    {
                        this.SuccessCount++;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// The name is passed through CorrectStringTool.CorrectFileName, and a GUID is used if that
        /// leaves nothing. Separators become '/' for the device path. If the path is taken, the
        /// name is retried as name(1), name(2) and so on: with song.mp3 and song(1).mp3 both
        /// present, the result is song(2).mp3. The numbered retries are built from the corrected
        /// name, not the original fileName.
        /// </summary>
        string CreatFilePath(IPhone phone, string fatherFolderPath, string fileName, string suffix)
        {
            if (phone == null)
            {
                return "";
            }
            string creatFileStr = CorrectStringTool.CorrectFileName(fileName);
            if (string.IsNullOrEmpty(creatFileStr))
            {
                creatFileStr = Guid.NewGuid().ToString();
            }
            string devicePath = Path.Combine(fatherFolderPath, creatFileStr + suffix);
            devicePath = devicePath.Replace("\\", "/");
            int index = 1;
            string baseFileStr = creatFileStr;
            while (true)
            {
                if (!phone.ItemExists(devicePath))
                {
                    break;
                }
                creatFileStr = baseFileStr + "(" + index + ")";
                devicePath = Path.Combine(fatherFolderPath, creatFileStr + suffix);
                devicePath = devicePath.Replace("\\", "/");
                index++;
            }
            return devicePath;
        }

        /// <summary>
        /// The reported percentage is accumulated bytes over _totalSize: 50 of 200 copied bytes
        /// reports 25.
        /// </summary>
        void IPhoneObject_FileCopyProgress(long fileLength, long bytesCopied, int byteCopy)
        {
            _copyedSize += byteCopy;
            this.OnTransferProgressEvent((double)_copyedSize / _totalSize * 100);
        }

        /// <summary>
        /// 导入多媒体文件，同步的方式导入
        /// </summary>
        /// <param name="data"></param>
        public void ImportMedia(object data)
        {
            // The source device may be absent, as for media coming from a computer or another
            // platform. In that case the single-device constructors below are used.
            IPod iPodSource = CIPodManager.getInstance().GetCIPodByKey(_sourceNumber);
            IPod iPodTarget = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            SyncModel refmodel = null;
            if (data is SyncModel syncModel)
            {
                refmodel = syncModel;
                if (refmodel.NewTracks is System.Collections.Generic.List<NewTrack> newTracks)
                {
                    // The three track sources are added together on top of any existing
                    // _totalSize. Playlists are summed across every track in every list.
                    _totalSize += newTracks.Sum(p => p.fileSize);
                }
                if (refmodel.Tracks is System.Collections.Generic.List<Track> tracks)
                {
                    _totalSize += tracks.Sum(p => p.FileSize.ByteCount);
                }
                if (refmodel.Playlist is Dictionary<string, List<NewTrack>> ps)
                {
                    _totalSize += ps.Sum(p => p.Value.Sum(q => q.fileSize));
                }
            }
            else
            {
                // Anything other than a SyncModel ends the transfer at once, with an error
                // followed by an unsuccessful completion.
                OnTransferErrorEvent(ErrorCode.OperationErrorCode.IOS_Transfer_Sync_DataTypeError);
                OnTransferCompleteEvent(false);
                return;
            }
            WriteInfo($"sync total size: {UnitTool.GetFileSizeString((long)_totalSize, 2)}");
            OnTransferStartEvent();
            // The target's sync support decides between AirSync and FileImporter. Both are created
            // with SyncCtrType.RemoveNone and are used through the same AbstractProgress events.
#if MISSING_MEDIA_SYNC
            if (CheckDeviceIsSupportSync(_targetNumber))
            {
                if (iPodSource == null)
                {
                    _airSync = new AirSync(iPodTarget, SyncCtrType.RemoveNone, refmodel);
                }
                else
                {
                    _airSync = new AirSync(iPodSource, iPodTarget, SyncCtrType.RemoveNone, refmodel);
                }
            }
            else
            {
                if (iPodSource == null)
                {
                    _airSync = new FileImporter(iPodTarget, SyncCtrType.RemoveNone, refmodel);
                }
                else
                {
                    _airSync = new FileImporter(iPodSource, iPodTarget, SyncCtrType.RemoveNone, refmodel);
                }
            }
#else
            // The media sync itself (AirSync through the device's sync host, FileImporter below
            // iOS 5) is not in the code base: the import ends as one whose sync does not start.
            OnTransferCompleteEvent(false);
            return;
#endif
            // The handlers must be attached before startProgress so that no early progress or
            // error is missed.
            _airSync.ProgressValueEvent += _airSync_ProgressValueEvent;
            _airSync.SyncCigErrorMsgEvent += _airSync_SyncCigErrorMsgEvent;
            _airSync.FileProgressMessageEvent += _airSync_FileProgressMessageEvent;
            _airSync.FileErrorMessageEvent += _airSync_FileErrorMessageEvent;
            _airSync.ProgressFileNameEvent += _airSync_ProgressFileNameEvent;
            _airSync.TrackCreateCompletedEvent += _airSync_TrackCreateCompletedEvent;
            _airSync.FileProgressCompleteEvent += _airSync_FileProgressCompleteEvent;
            // A false start completes the transfer as failed. Otherwise, completion is signalled
            // later by FileProgressCompleteEvent.
            if (!_airSync.startProgress())
            {
                OnTransferCompleteEvent(false);
            }
        }

        /// <summary>
        /// This detaches the progress, error, message, file-name and completion handlers, then
        /// reports success. It is the only path by which a started media import reports completion.
        /// </summary>
        private void _airSync_FileProgressCompleteEvent(string messID, params object[] parms)
        {
            _airSync.ProgressValueEvent -= _airSync_ProgressValueEvent;
            _airSync.SyncCigErrorMsgEvent -= _airSync_SyncCigErrorMsgEvent;
            _airSync.FileProgressMessageEvent -= _airSync_FileProgressMessageEvent;
            _airSync.FileErrorMessageEvent -= _airSync_FileErrorMessageEvent;
            _airSync.ProgressFileNameEvent -= _airSync_ProgressFileNameEvent;
            _airSync.FileProgressCompleteEvent -= _airSync_FileProgressCompleteEvent;
            OnTransferCompleteEvent(true);
        }

        private void _airSync_TrackCreateCompletedEvent(object completeObj)
        {
            // Each track the importer finishes creating counts as one transferred item.
            this.SuccessCount++;
        }

        private void _airSync_ProgressFileNameEvent(string fileName)
        {
            OnTransferFileNameEvent(fileName);
        }

        private void _airSync_FileErrorMessageEvent(string messID, params object[] parms)
        {
            // Only the first parameter is forwarded, as a string, so the importer must pass at
            // least one argument.
            this.OnTransferStepFileTipEvent(messID, parms[0]?.ToString());
        }

        private void _airSync_FileProgressMessageEvent(string messID, params object[] parms)
        {
            this.OnTransferStepTipEvent(messID);
        }

        /// <summary>
        /// -2 and -1 map to specific parameter errors. Every other code falls back to the generic
        /// import failure.
        /// </summary>
        private void _airSync_SyncCigErrorMsgEvent(int errorCode)
        {
            ErrorCode.OperationErrorCode error = ErrorCode.OperationErrorCode.IOS_Transfer_Sync_Import_Failed;
            switch (errorCode)
            {
                case -2:
                    error = ErrorCode.OperationErrorCode.IOS_Transfer_Sync_Android_ParamError;
                    break;
                case -1:
                    error = ErrorCode.OperationErrorCode.IOS_Transfer_Sync_ParamError;
                    break;
            }
            Trace.TraceError($"sync error code: {errorCode}");
            OnTransferErrorEvent(error);
        }

        /// <summary>
        /// This accumulates the importer's byte deltas and reports their share of _totalSize, times
        /// 100 and rounded to two decimals: 30 of 120 bytes reports 25.
        /// </summary>
        void _airSync_ProgressValueEvent(long transVal)
        {
            _copyedSize += transVal;
            Console.WriteLine(string.Format("Coyed: {0}, current:{1}, total: {2}", _copyedSize, transVal, _totalSize));
            this.OnTransferProgressEvent(System.Math.Round((_copyedSize / _totalSize * 100), 2));
        }

        public void ImportApp(object data)
        {
        }

        /// <summary>
        /// Skipping cancels a running media sync. If no media import was started, _airSync is null
        /// and nothing happens.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            if (handle.IsSkip)
            {
                _airSync?.SyncCancel();
            }
        }

        public override void OnThreadPaused()
        {
        }

        public void ImportCallHistory(object data)
        {
        }

        public void ImportMessage(object data)
        {
        }
    }
}
