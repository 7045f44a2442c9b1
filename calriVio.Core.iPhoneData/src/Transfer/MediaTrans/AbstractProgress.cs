/*
 * Serves as the shared base for device transfer jobs. A caller runs startProgress, which calls the
 * subclass's PrepareData and then, unless the job was cancelled meanwhile, StartTransfer, both on
 * the calling thread. Every failure path ends in EndSync, which stops CalculateTimer and ends the
 * device sync. Subclasses report through the protected On raisers and feed sizes through the
 * CalculateFileSize overloads and OnFileCopyProgress, while the timer handler turns CopidByte into
 * TransferRate. Cancelling only sets threadBreak, which running work must poll, and Dispose ends
 * the sync before clearing the device reference, type dictionary, wait handle and timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using calriVio.Utilities;
using calriVio.Core.iPhoneData.Exceptions;
using calriVio.Utilities.PTApplication;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public abstract class AbstractProgress : IDisposable
    {
        /// <summary>
        /// When left at None, startProgress refreshes the device's free space after PrepareData
        /// succeeds; cleanup resets it to None.
        /// </summary>
        public SyncCtrType CtrType = SyncCtrType.None;
        /// <summary>
        /// Holds each media category touched by the job once, keyed by the enum name as filled in
        /// by CheckImportFileType; cleared on dispose.
        /// </summary>
        public Dictionary<String, Parsers.iTunesDB.MediaType> OperateTypeDict = new Dictionary<string, Parsers.iTunesDB.MediaType>();

        /// <summary>
        /// Starts unsignalled; as an AutoResetEvent, each Set releases one waiting thread and then
        /// resets itself.
        /// </summary>
        public AutoResetEvent detailCollectedEvent = new AutoResetEvent(false);

        public bool IsDo = true;
        
        public delegate void ProgressThreadHanlder();

        public delegate void FileProgressMessageHandler(String messID, params object[] parms);
        public event FileProgressMessageHandler FileProgressMessageEvent;

        public delegate void FileErrorMessageHandler(String messID, params object[] parms);
        public event FileErrorMessageHandler FileErrorMessageEvent;

        public delegate void SyncCigErrorMsgHandler(int errorCode);
        public event SyncCigErrorMsgHandler SyncCigErrorMsgEvent;

        public delegate void InputPassCodeMessageHandler(IPod ipod);
        public event InputPassCodeMessageHandler InputPassCodeMessageEvent;

        public delegate void FileTotalProgressMessageHandler(String messID, params object[] parms);
        public event FileTotalProgressMessageHandler FileTotalProgressMessageEvent;

        public delegate void FileProgressCompleteHandle(String messID, params object[] parms);
        public event FileProgressCompleteHandle FileProgressCompleteEvent;

        public delegate void StartProgressHandler();
        public event StartProgressHandler StartProgressEvent;

        public delegate void ProgressValueHandler(long transVal);
        public event ProgressValueHandler ProgressValueEvent;

        public delegate void ProgressFileNameHandler(String fileName);
        public event ProgressFileNameHandler ProgressFileNameEvent;

        public delegate void CancelSyncHandler();
        public event CancelSyncHandler CancelSyncEvent;

        public delegate void TrackCreateCompletedHandler(object completeObj);
        public event TrackCreateCompletedHandler TrackCreateCompletedEvent;

        public delegate void TrackFileIsExistHandler(bool IsExist,int TrackId);
        public event TrackFileIsExistHandler TrackFileIsExistEvent;

        public delegate void CurrentTransferTypeHandler(String typeName);
        public event CurrentTransferTypeHandler CurrentTransferTypeEvent;

        public delegate void TransferFileCountHandler(double transCount);
        public event TransferFileCountHandler TransferFileCountEvent;

        public delegate void DeleteFileHandler(string assetId);
        public event DeleteFileHandler DeleteFileEvent;

        /// <summary>
        /// While true, SyncCancel does nothing and returns false.
        /// </summary>
        internal bool _isWaitDeviceSyncComplete = false;
        public IPod currPod;
        protected string SourceIdentify;
        protected string DesIdentify;
        /// <summary>
        /// Set by startProgress to the thread that runs the job.
        /// </summary>
        protected Thread threadHandle;
        protected SoftwareInfo software;
        /// <summary>
        /// Runs first in startProgress; returning false ends the job with a completion event
        /// instead of a transfer.
        /// </summary>
        public abstract bool PrepareData();
        public abstract void StartTransfer();

        /// <summary>
        /// Stopped by EndSync, then disposed and nulled by CleanTransferData;
        /// CalculateTimer_Elapsed has the signature of its Elapsed handler.
        /// </summary>
        public System.Timers.Timer CalculateTimer;
        /// <summary>
        /// Running sum of every size passed to CalculateFileSize; OnFileCopyProgress divides it by
        /// TransferRate to estimate TotalTime.
        /// </summary>
        protected long transTotalSize;
        protected long currentFileSize;
        protected long currentFileCopidSize;
        /// <summary>
        /// Bytes copied so far across files, accumulated by OnFileCopyProgress and divided by
        /// TakeTime to get TransferRate.
        /// </summary>
        protected long CopidByte;
        protected double TakeTime;
        protected long TotalTime;
        protected double TransferRate;
        protected double CurrentItem;
        protected double TotalItem;
        /// <summary>
        /// Set by SyncCancel, CancelTransfer and OnSyncCancelled; startProgress reads it through
        /// ThreadBreak to skip StartTransfer.
        /// </summary>
        protected bool threadBreak;
        public bool ThreadBreak
        {
            get { return this.threadBreak; }
        }

        /// <summary>
        /// Asks the device to refresh its available-space figure; a null currPod is skipped.
        /// </summary>
        private void RefreshDeviceCapacity()
        {
            if (currPod != null)
            {
                currPod.RefreshTotalDataAvailable();
            }
        }

        /// <summary>
        /// Each tick first computes the rate from the time counted so far and then adds 0.01 to
        /// TakeTime, so the first tick always yields 0. Example: CopidByte 5,000,000 with TakeTime
        /// 2.0 gives a TransferRate of 2,500,000 bytes per TakeTime unit.
        /// </summary>
        protected void CalculateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (TakeTime > 0)
            {
                TransferRate = CopidByte / TakeTime;
            }
            else
            {
                TransferRate = 0;
            }
            TakeTime = TakeTime + 0.01;
        }

        /// <summary>
        /// A missing path leaves both totals untouched. An existing file whose length cannot be
        /// read is counted as 0 bytes and still becomes the current file.
        /// </summary>
        protected void CalculateFileSize(string path)
        {
            long fileSize = 0;
            if (File.Exists(path))
            {
                try
                {
                    fileSize = new FileInfo(path).Length;
                }
                catch
                {
                    fileSize = 0;
                }
                
                this.currentFileSize = fileSize;
                this.transTotalSize = this.transTotalSize + this.currentFileSize;
            }
        }

        /// <summary>
        /// Unlike the path overload, these always count the given size, with no existence check.
        /// </summary>
        protected void CalculateFileSize(long fileSize)
        {
            this.currentFileSize = fileSize;
            this.transTotalSize = this.transTotalSize + this.currentFileSize;
        }
        protected void CalculateFileSize(uint fileSize)
        {
            this.currentFileSize = fileSize;
            this.transTotalSize = this.transTotalSize + this.currentFileSize;
        }

        /// <summary>
        /// Maps the raw type number onto MediaType and answers from the matching device capability
        /// flag; unknown numbers return false. VideoPodcast needs both podcast and video support.
        /// For the iTunesU kinds both branches test IsSupportiTunesU, so IsVideo does not change
        /// the answer. currPod and its DeviceInfo must be set before calling.
        /// </summary>
        protected bool CheckSupportMediaType(int MediaTypeInt, bool IsVideo)
        {
            switch ((calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType)MediaTypeInt)
            {
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.AudioAndVideo:
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Audio:
                    if (currPod.DeviceInfo.IsSupportMusic)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Video:
                    if (currPod.DeviceInfo.IsSupportMovie)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Podcast:
                    if (currPod.DeviceInfo.IsSupportiPodcast)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.VideoPodcast:
                    if (currPod.DeviceInfo.IsSupportiPodcast && currPod.DeviceInfo.IsSupportVideo)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Audiobook:
                    if (currPod.DeviceInfo.IsSupportAudioBook)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.MusicVideo:
                    if (currPod.DeviceInfo.IsSupportMV)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.TVShow:
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.TVAndMusic:
                    if (currPod.DeviceInfo.IsSupportTVShow)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Ringtone:
                        if (currPod.DeviceInfo.IsSupportRingtone)
                        return true;
                    return false;
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.iTunesUGroup:
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.iTunesU:
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.iTunesUVideo:
                        if (IsVideo)
                        {
                            if (currPod.DeviceInfo.IsSupportiTunesU)
                                return true;
                                 return false;
                        }
                        else
                        {
                            if (currPod.DeviceInfo.IsSupportiTunesU)
                                return true;
                            return false;
                        }
                      
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.Books:
                case calriVio.Core.iPhoneData.Parsers.iTunesDB.MediaType.PDFBooks:

                    if (currPod.DeviceInfo.IsSupportIBook)
                        return true;
                    return false;

                default: return false;
            }
        }

        /// <summary>
        /// Called on every end path, possibly more than once for one job. A null timer or device is
        /// skipped, and the result is always true.
        /// </summary>
        public virtual bool EndSync()
        {
            if (this.CalculateTimer != null)
            {
                this.CalculateTimer.Stop();
            }
            if (currPod != null)
            {
                currPod.EndSync();
            }
            return true;
        }

        /// <summary>
        /// Sets threadBreak before closing the device sync, so work that polls it can stop. It
        /// detaches handlers through CleanRegisterEvent only when a device is attached, then
        /// finishes with EndSync. While _isWaitDeviceSyncComplete is true it returns false without
        /// acting.
        /// </summary>
        public virtual bool SyncCancel()
        {
            if (_isWaitDeviceSyncComplete == false)
            {
                System.Diagnostics.Trace.TraceInformation("SyncCancel method.");
                this.threadBreak = true;
                if (currPod != null)
                {
                    currPod.CloseSync();
                    CleanRegisterEvent();
                }
                return this.EndSync();
            }
            return false;
        }

        /// <summary>
        /// Only raises the flag; the device sync and timer keep running until the job ends on its
        /// own.
        /// </summary>
        public void CancelTransfer()
        {
            this.threadBreak = true;
        }

        /// <summary>
        /// Tries Path.GetFileName, then FileInfo.Name, then the title, and finally a fixed
        /// placeholder; any exception from the path calls counts as an empty name. Example: a path
        /// ending in a separator yields an empty name, so the title is returned if one is given.
        /// </summary>
        public String GetFileName(String LocalPath, String title)
        {
            String fileName = "";
            try { fileName = Path.GetFileName(LocalPath); }
            catch { fileName = ""; }
            if (string.IsNullOrEmpty(fileName))
            {
                try { fileName = new System.IO.FileInfo(LocalPath).Name; }
                catch { fileName = ""; }
            }
            if (String.IsNullOrEmpty(fileName) && String.IsNullOrEmpty(title))
                fileName = "Unkown Name";
            else if (String.IsNullOrEmpty(fileName))
                fileName = title;
            return fileName;
        }

        /// <summary>
        /// Records one category per kind of item being imported and never adds a key twice.
        /// PDFBooks is filed under Books, Photo and PhotoVideo under their own names, and every
        /// kind not listed falls to the default branch.
        /// </summary>
        public void CheckImportFileType(Parsers.iTunesDB.MediaType mediaType,string fileFormat="")
        {
            switch (mediaType)
            {
                case Parsers.iTunesDB.MediaType.Ringtone:
                    {
                        if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.Ringtone.ToString()))
                        {
                            this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.Ringtone.ToString(), Parsers.iTunesDB.MediaType.Ringtone); 
                        }
                        break;
                    }
                case Parsers.iTunesDB.MediaType.VoiceMemo:
                    {
                         if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.VoiceMemo .ToString()))
                        {
                            this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.VoiceMemo .ToString(), Parsers.iTunesDB.MediaType.VoiceMemo); 
                        }
                         break;
                    }
                case Parsers.iTunesDB.MediaType.Books:
                case Parsers.iTunesDB.MediaType.PDFBooks:
                    {
                        if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.Books.ToString()))
                        {
                            this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.Books.ToString(), Parsers.iTunesDB.MediaType.Books);
                        }
                        break;
                    }
                case Parsers.iTunesDB.MediaType.Photo:
                case Parsers.iTunesDB.MediaType.PhotoVideo:
                    {
                        if (!this.OperateTypeDict.ContainsKey(mediaType.ToString()))
                        {
                            this.OperateTypeDict.Add(mediaType.ToString(), mediaType);
                        }
                        break;
                    }
                case Parsers.iTunesDB.MediaType.App:
                    {
                        if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.App.ToString()))
                        {
                            this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.App.ToString(), Parsers.iTunesDB.MediaType.App);
                        }
                        break;
                    }
                default:
                    {
                        // A video goes under Photo only when the phone imports videos into photos
                        // and the lowercased fileFormat is among its photo video formats. Every
                        // other default case, such as audio or an unmatched video, is filed under
                        // Audio.
                        if (mediaType == Parsers.iTunesDB.MediaType.Video
                            && this.currPod?.iPhoneObject?.IsImportVideoToPhoto == true
                            && this.currPod.iPhoneObject.GetPhotoSupportVideoFormat().FirstOrDefault(p => p == fileFormat.ToLower()) != null)
                        {
                            //add by extension
                            if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.Photo.ToString()))
                            {
                                this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.Photo.ToString(), Parsers.iTunesDB.MediaType.Photo);
                            }
                        }
                        else
                        {
                            if (!this.OperateTypeDict.ContainsKey(Parsers.iTunesDB.MediaType.Audio.ToString()))
                            {
                                this.OperateTypeDict.Add(Parsers.iTunesDB.MediaType.Audio.ToString(), Parsers.iTunesDB.MediaType.Audio);
                            }
                        }
                          
                        break;
                    }
            }
        }

        /// <summary>
        /// Empty hook; SyncCancel calls it when a device is attached, so subclasses can detach
        /// their handlers there.
        /// </summary>
        public virtual void CleanRegisterEvent()
        {

        }

        /// <summary>
        /// Each raiser uses ?.Invoke, so raising an event with no subscribers does nothing.
        /// </summary>
        protected virtual void OnDeleteFileEvent(string assetId)
        {
            DeleteFileEvent?.Invoke(assetId);
        }

        protected virtual void  OnTransferFileCountEvent(double transCount)
        {
            TransferFileCountEvent?.Invoke(transCount);
        }
        protected virtual void OnCurrentTransferTypeEvent(String typeName)
        {
            CurrentTransferTypeEvent?.Invoke(typeName);
        }

        protected virtual void OnStartProgressEvent()
        {
            StartProgressEvent?.Invoke();
        }

        protected virtual void OnProgressValueEvent(long transVal)
        {
            ProgressValueEvent?.Invoke(transVal);
        }

        protected virtual void OnFileErrorMessageEvent(string messID, params object[] parms)
        {
            FileErrorMessageEvent?.Invoke(messID, parms);
        }

        protected virtual void OnSyncCigErrorMsgEvent(int errorCode)
        {
            SyncCigErrorMsgEvent?.Invoke(errorCode);
        }

        protected virtual void OnInputPassCodeMessageEvent(IPod ipod)
        {
            InputPassCodeMessageEvent?.Invoke(ipod);
        }

        protected virtual void OnProgressFileNameEvent(String fileName)
        {
            ProgressFileNameEvent?.Invoke(fileName);
        }

        protected virtual void OnFileProgressMessageEvent(String messID, params object[] parms)
        {
            FileProgressMessageEvent?.Invoke(messID,parms);
        }

        protected virtual void OnFileTotalProgressMessageEvent(String messID, params object[] parms)
        {
            FileTotalProgressMessageEvent?.Invoke(messID, parms);
        }

        /// <summary>  进度结束事件
        /// 
        /// </summary>
        /// <param name="messID"></param>
        /// <param name="closeflag">是否关闭进度窗口</param>
        /// <param name="parms">参数集合（当closeflag为false时是export结果）</param>
        public virtual void OnFileProgressCompleteEvent(String messID, bool closeflag, params object[] parms)
        {
            // Only when someone subscribes does this end the sync, raise the event and force a
            // collection; with no subscriber nothing happens here. Because the delegate takes
            // params object[], subscribers receive a two-element array: closeflag at index 0 and
            // the original parms array at index 1.
            if (FileProgressCompleteEvent != null)
            {
                EndSync();

                this.FileProgressCompleteEvent(messID, closeflag, parms);

                GC.Collect();
            }
        }

        /// <summary>
        /// The flag is set before subscribers are told, so the transfer already sees the cancel
        /// when handlers run.
        /// </summary>
        protected virtual void OnSyncCancelled(object sender, EventArgs e)
        {
            threadBreak = true;

            CancelSyncEvent?.Invoke();
        }

        /// <summary>
        /// Records the current file's totals and adds byteCopy to CopidByte. It estimates TotalTime
        /// as the whole job size over the current rate, rounded down. Example: transTotalSize
        /// 10,000,000 at TransferRate 2,500,000 gives a TotalTime of 4; with no rate yet it stays
        /// 0.
        /// </summary>
        protected virtual void OnFileCopyProgress(long totalsize, long copiedsize, int byteCopy)
        {
            currentFileSize = totalsize;
            currentFileCopidSize = copiedsize;

            if (totalsize > 0)
            {
                double progress = Convert.ToDouble((( copiedsize / (double)totalsize) *100.0));
            }
            CopidByte = CopidByte + byteCopy;

            if (TransferRate > 0)
            {
                TotalTime = long.Parse(Math.Floor(transTotalSize / TransferRate).ToString());
            }
            else
            {
                TotalTime = 0;
            }
        }

        protected virtual void OnTrackCreateCompletedEvent(object completedObject)
        {
            if (TrackCreateCompletedEvent != null)
            {
                TrackCreateCompletedEvent.Invoke(completedObject);
            }
        }

        protected virtual void OnTrackFileIsExistEvent(bool IsExist, int TrackId)
        {
            if (TrackFileIsExistEvent != null)
            {
                TrackFileIsExistEvent.Invoke(IsExist, TrackId);
            }
        }

        /// <summary>
        /// Delegates to OnDispose so subclasses can extend cleanup.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
            // EndSync must run before CleanTransferData, which nulls currPod and the timer that
            // EndSync uses.
            EndSync();

            CleanTransferData();
        }

        /// <summary>
        /// clean object property
        /// </summary>
        private void CleanTransferData()
        {
            // Transfer sizes, rate counters and threadBreak are not reset here.
            CtrType = SyncCtrType.None;
            currPod = null;
            SourceIdentify = null;
            DesIdentify = null;
            this.OperateTypeDict.Clear();
            if (detailCollectedEvent != null)
            {
                detailCollectedEvent.Dispose();
            }
            if (CalculateTimer != null)
            {
                CalculateTimer.Dispose();
                CalculateTimer = null;
            }
            
            GC.Collect();
        }

        /// <summary>
        /// Runs the job synchronously on the caller's thread and returns true only when
        /// StartTransfer returns without throwing. If PrepareData fails, the completion event is
        /// raised with closeflag false and no results. If the job was cancelled during PrepareData,
        /// StartTransfer is skipped and false is returned with no completion event. Any exception
        /// is logged to Trace, ends the sync and yields false.
        /// </summary>
        public virtual bool startProgress()
        {
            bool result = false;
            threadHandle = System.Threading.Thread.CurrentThread;

            try
            {
                if (PrepareData())
                {
                    if (CtrType == SyncCtrType.None)
                    {
                        RefreshDeviceCapacity();
                    }

                    if (!ThreadBreak)
                    {
                        StartTransfer();
                        result = true;
                    }
                    else
                    {
                        EndSync();
                    }
                }
                else
                {
                    result = false;
                    OnFileProgressCompleteEvent("MSG_COM_Transfer_Completed", false, null);
                    EndSync();
                    System.Diagnostics.Trace.TraceError("Prepare Data is Error. StackTrace: AbstractProgress.");
                }
            }
            catch (BaseCalrivioTransLibException ex)
            {
                result = false;
                System.Diagnostics.Trace.TraceError(string.Format("BaseCalrivioTransLibException StackTrace:{0} \r\n Message:{1}", ex.StackTrace, ex.Message));
                EndSync();
            }
            catch (Exception ex)
            {
                result = false;
                System.Diagnostics.Trace.TraceError(string.Format("Exception StackTrace:{0} \r\n Message:{1}",ex.StackTrace,ex.Message));
                EndSync();
            }
            return result;
        }

        /// <summary>
        /// Returns the sum of every size passed to CalculateFileSize for this job.
        /// </summary>
        public long GetTransferTotalSize()
        {
            return transTotalSize;
        }
    }
}
