/*
 * Deletes photos from one album, deletes whole albums, or applies an album rename on the device,
 * as a background procedure. The constructor picks the mode, InitProcedure opens a sync session
 * and checks the input, and DoProcedure records the pending change in the shared PhotoOperateInfo
 * instance. DoProcedure then hands the work to an AirSync run of type DelFile. When that run
 * reports it has finished, OnSyncFinishedEvent clears the shared instance, detaches the handlers
 * and raises completion. AirSync progress, error and per-file deletion events are forwarded
 * through this procedure's own events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.iPhoneData.Parsers.Photo;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using calriVio.Core.iPhoneData.Transfer.MediaTrans.ToIPod;
using calriVio.Core.iPhoneDataParsers.Photo;
using calriVio.Core.Sync.Enum;
using calriVio.Core.Sync.Model;

namespace calriVio.Core.iPhoneData.Transfer.MediaOperate
{
    public class DeletePhotos : AbstractProcedure
    {
        private IPod _ipod;
        //相片Key列表
        private List<int> _photoList;
        //相册列表
        private List<NewPhotoAlbum> _albumList;
        //相册Key
        private int _albumKey;
        private AirSync _airSync;
        private PhotoManage _photoManager;
        /// <summary>
        /// Set once by the constructor, this selects the branch in both InitProcedure and
        /// DoProcedure.
        /// </summary>
        private DelPhotoType _delType;
        private PhotoDataAccess _photoDataAccess;

        /// <summary>
        /// 删除相册
        /// </summary>
        /// <param name="ipod"></param>
        /// <param name="photoAccess"></param>
        /// <param name="albumList"></param>
        /// <param name="isRename"></param>
        public DeletePhotos(IPod ipod, PhotoDataAccess photoAccess, List<NewPhotoAlbum> albumList, bool isRename = false)
        {
            _ipod = ipod;
            _albumList = albumList;           
            _photoDataAccess = photoAccess;
            // isRename selects RenameAlbums, which keeps the album list but registers no photos
            // later on.
            _delType = isRename ? DelPhotoType.RenameAlbums : DelPhotoType.Albums;
        }

        /// <summary>
        /// 删除相片
        /// </summary>
        /// <param name="ipod"></param>
        /// <param name="photoAccess"></param>
        /// <param name="albumKey"></param>
        /// <param name="PhotoList"></param>
        public DeletePhotos(IPod ipod, PhotoDataAccess photoAccess, int albumKey, List<int> PhotoList)
        {
            _ipod = ipod;
            _albumKey = albumKey;
            _photoDataAccess = photoAccess;
            _photoList = PhotoList;
            _delType = DelPhotoType.Photos;
        }
     
     
        protected override bool InitProcedure()
        {
            bool isNotNull = false;
            System.Diagnostics.Trace.TraceInformation(string.Format("-------------------Start Airsync Delete {0}------------------", _delType.ToString()));
            OnProcedureMessageEvent("Preparing Data...", null);
            if (_ipod != null)
            {
                _ipod.StartSync();
            }
            else
            {
                OnProcedureCompeleteEvent("MSG_COM_Detect_Data");
                return false;
            }
            // Returning false stops StartProcedure from starting the worker, so neither
            // DoProcedure nor any completion event follows. Empty album or photo lists also set
            // threadBreak.
            switch (_delType)
            {
                case DelPhotoType.Albums:
                case DelPhotoType.RenameAlbums:
                    if (_albumList == null || _albumList.Count() == 0)
                    {
                        System.Diagnostics.Trace.TraceInformation("Delete Albums Is Null");
                        threadBreak = true;
                        isNotNull = false;
                    }
                    else
                    {
                        isNotNull = true;
                    }
                    break;
                case DelPhotoType.Photos:
                    // The album key is tested before the photo list, so key 0 always fails, even
                    // with photos given.
                    if (_albumKey == 0)
                    {
                        System.Diagnostics.Trace.TraceInformation("Lost Delete Photo Album.");
                        isNotNull = false;
                    }
                    else if (_photoList == null || _photoList.Count() == 0)
                    {
                        System.Diagnostics.Trace.TraceInformation("Delete Photos Is Null");
                        threadBreak = true;
                        isNotNull = false;
                    }
                    else isNotNull = true;
                    break;
                default:
                    isNotNull = false;
                    break;
            }


            return isNotNull;
        }

        protected override void DoProcedure()
        {

            OnProcedureMessageEvent("Deleting...", null);
            // The instance is shared with the sync. Clearing it first drops anything left over
            // from an earlier operation.
            var photoOption = PhotoOperateInfo.getInstence();
            //还原
            photoOption.ReleaseData();
            //对要删除的操作 暂时放置在缓存中  
            switch (_delType)
            {
                case DelPhotoType.Photos:
                    photoOption.AlbumKey = _albumKey;
                    photoOption.IsDelAlbum = false;
                    photoOption.IsRenameAlbum = false;
                    foreach (var photo in _photoList)
                    {
                        photoOption.AddRemovePhotos(photo, _albumKey);
                    }
                    break;
                case DelPhotoType.Albums:
                    photoOption.IsDelAlbum = true;
                    photoOption.IsRenameAlbum = false;
                    foreach (var item in _albumList)
                    {
                        // Each album's photo keys are loaded by key and album type. A null result
                        // becomes an empty list, so AddRemovePhotos is still called for that
                        // album.
                        var photoKeys = _photoDataAccess.GetPhotoKeysByAlbum(item.Key, item.AlbumType);
                        if (photoKeys == null) photoKeys = new List<int>();
                        photoOption.AddRemovePhotos(photoKeys, item.Key);
                    }                  
                    break;
                case DelPhotoType.RenameAlbums:
                    // A rename registers no photos; only the flag tells the sync what to do.
                    photoOption.IsDelAlbum = false;
                    photoOption.IsRenameAlbum = true;
                    break;
                default:
                    break;
            }
            
            if (!threadBreak)
            {             

                // Rename mode starts the sync at once and subscribes only the finished handler, so
                // no progress or per-file events are forwarded in this mode.
                if (_delType == DelPhotoType.RenameAlbums)
                {
                    SyncModel model = new SyncModel { DataType = SyncDataType.Photo };                              _airSync = new AirSync(_ipod, SyncCtrType.DelFile, model);
                    _airSync.SyncFinishedEvent += OnSyncFinishedEvent;
                    if (_airSync.PrepareData())
                    {
                        _airSync.StartTransfer();
                    }
                    else
                    {
                        System.Diagnostics.Trace.TraceInformation("RenameAlbums: AirSync Prepare Data Is Error.");
                        OnSyncFinishedEvent();
                    }
                }
                else
                {
                    // Delete modes first ask the shared instance which albums it now holds for
                    // removal. When there are none, the sync is skipped and OnSyncFinishedEvent is
                    // called directly so that completion is still raised.
                    List<int> albumList = photoOption.GetRemoveAlbums();
                    if (albumList != null && albumList.Count > 0)
                    {
                        SyncModel model = new SyncModel { DataType = SyncDataType.Photo };
                        _airSync = new AirSync(_ipod, SyncCtrType.DelFile, model);
                        _airSync.FileErrorMessageEvent += airSync_FileErrorMessageEvent;
                        _airSync.FileProgressMessageEvent += airSync_FileProgressMessageEvent;
                        _airSync.SyncFinishedEvent += OnSyncFinishedEvent;
                        _airSync.DeleteFileEvent += airSync_DeleteFileEvent;
                        // If PrepareData fails, the failure is traced, StartTransfer is not
                        // called and OnSyncFinishedEvent is called directly.
                        if (_airSync.PrepareData())
                        {
                            _airSync.StartTransfer();
                        }
                        else
                        {
                            System.Diagnostics.Trace.TraceInformation("AirSync Prepare Data Is Error.");
                            OnSyncFinishedEvent();
                        }
                    }
                    else
                    {
                        System.Diagnostics.Trace.TraceInformation("AirSync Prepare Data Is Error, Get delete remove item failed!");
                        OnSyncFinishedEvent();
                    }
                }
            }
            else
            {
                OnProcedureCompeleteEvent("MSG_COM_Completed");
            }
        }

        protected override void CancelProcedure()
        {
        }
        #region AirSync Event Handlers

        /// <summary>
        /// A file was deleted by airsync.
        /// </summary>
        private void airSync_DeleteFileEvent(string assetId)
        {
            // Passes the asset id of each file the sync deletes to ProcedureDeleteFileEvent
            // subscribers.
            OnProcedureDeleteFileEvent(assetId);
        }

        private void airSync_FileProgressMessageEvent(string messID, params object[] parms)
        {
            OnProcedureMessageEvent(messID,parms);
        }

        /// <summary>
        /// Error messages from the sync are forwarded as progress messages, not through the error
        /// event.
        /// </summary>
        private void airSync_FileErrorMessageEvent(string messID, params object[] parms)
        {
            OnProcedureMessageEvent(messID, parms);
        }
        #endregion

        #region Approach Cooperate
        /// <summary>
        /// Finished Airsync.
        /// </summary>
        private void OnSyncFinishedEvent()
        {
            // Clearing the shared instance here keeps a finished operation's data out of the next
            // one. Removing a handler that was never added, as on the rename path, has no effect.
            PhotoOperateInfo.getInstence().ReleaseData();
            if (_airSync != null)
            {
                _airSync.DeleteFileEvent -= airSync_DeleteFileEvent;
                _airSync.FileErrorMessageEvent -= airSync_FileErrorMessageEvent;
                _airSync.FileProgressMessageEvent -= airSync_FileProgressMessageEvent;
                _airSync.SyncFinishedEvent -= OnSyncFinishedEvent;
            }
            OnProcedureCompeleteEvent("MSG_COM_Completed");
            System.Diagnostics.Trace.TraceInformation(string.Format("-------------------End Airsync Delete {0}------------------", _delType.ToString()));
        }
        #endregion

      
    }
    
    }
