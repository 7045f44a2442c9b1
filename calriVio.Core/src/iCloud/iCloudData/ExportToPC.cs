/*
 * Copies the photos of one cloud album into a dated folder under the application cache, one file
 * per item, and reports through its events: start, current file name, running success count,
 * per-file errors, cancel, and a final completion with the count and whether the loop reached its
 * end. When a download fails because its link has expired, it re-reads the album's records,
 * rewrites the links in downloadPhotoinfoDic through UpdateDownloadUrl and retries that file once.
 * CreteUniversalPhoto later turns the downloaded items into UniversalPhotoAlbum groups.
 * DownloadAttmentData separately fetches a note's attachments and previews into a temporary cache
 * folder.
 */
using calriVio.Core.iCloud.CloudDataManage;
using calriVio.Core.iCloud.Models;
using calriVio.Core.iCloud.QureyData;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloudManage.Models;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using Shared.BasicData;
using Shared.BasicData.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace calriVio.Core.iCloud.iCloudData
{
    public class ExportToPC : ThreadControl
    {
        #region PhotoExportToPC

        private ThreadControl _threadControl;

        /// <summary>
        /// Every event starts with an empty handler, so raising one works even with no subscribers.
        /// </summary>
        public event Action DownloadStartEvent = () => { };
        public event Action<string> DownloadFilenameEvent = (a) => { };
        //导出照片进度事件
        public event Action<double> DownloadProgressEvent = (a) => { };
        //导出照片报错事件
        public event Action<string, string> DownloadErrorEvent = (a, j) => { };

        //导出照片完成事件
        public event Action<double, bool> DownloadCompleteEvent = (a, j) => { };

        public event Action DownloadCancelEvent = () => { };

        private iCloudPhoto iCloudPhoto;

        private string _appleID;

        /// <summary>
        /// Album-to-items cache that UpdateDownloadUrl rewrites after a link expires; the retry
        /// only sees the refreshed URL when the item being downloaded is the same object held in
        /// this cache.
        /// </summary>
        public Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>> downloadPhotoinfoDic = new Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>>();

        //定义变量
        private double progressCache = 0;

        /// <summary>
        /// Count of successful files on this instance; it is raised as the progress value, so
        /// progress is a count, not a percentage.
        /// </summary>
        private double _successCount;

        /// <summary>
        /// Number of items already handled by the loop; on cancel, every item from this index
        /// onward is recorded as cancelled.
        /// </summary>
        private int downloadNum;

        #endregion

        public ExportToPC(string AppleID)
        {
            _appleID = AppleID;
            iCloudPhoto = new iCloudPhoto(AppleID);
        }

        public void ExportDataToPC(AlbumPhoto albumPhoto, List<iCloudPhotoItemModel> photoList)
        {
            String DatapcPath = ApplicationTool.GetApplicationCachePath();

            if (string.IsNullOrEmpty(DatapcPath))
            {
                return;
            }
            // The target folder is the cache root, then iCloud, then today's date in yyyyMMdd
            // form, then the album's KeyName; GetAvailablePath's result becomes the final folder.
            DatapcPath = Path.Combine(DatapcPath, "iCloud", DateTime.Now.ToString("yyyyMMdd"), albumPhoto.KeyName);
            DatapcPath = FolderTool.GetAvailablePath(DatapcPath, true);
            if (!File.Exists(DatapcPath))
            {
                Directory.CreateDirectory(DatapcPath);
            }

            OnCommandExportPhotoMethod(albumPhoto, photoList, DatapcPath);
        }

        /// <summary>
        /// Downloads exportPhotos one at a time into exportPath. A null or empty list returns
        /// before any event is raised; otherwise DownloadCompleteEvent is always raised exactly
        /// once, from the finally block.
        /// </summary>
        private void OnCommandExportPhotoMethod(AlbumPhoto albumPhotoVM, List<iCloudPhotoItemModel> exportPhotos, string exportPath)
        {
            if (exportPhotos == null || exportPhotos.Count == 0)
            {
                return;
            }
            Trace.TraceInformation(string.Format("Transfer iCloud {0} - {1} to pc start!", albumPhotoVM.AlbumName, albumPhotoVM.RecordName));
            if (exportPhotos != null && exportPhotos.Count() > 0)
            {
                bool isSucess = false;
                string currenfileName = "";
                DownloadStartEvent?.Invoke();
                downloadNum = 0;
                try
                {
                    // 针对每张照片进行下载并存储
                    foreach (var item in exportPhotos)
                    {
                        currenfileName = item.FileName;
                        //用户取消下载
                        if (IsSkip)
                        {
                            // IsSkip is checked before each file. Every item from downloadNum to
                            // the end is recorded as Cancel, and then the loop ends normally, so
                            // completion still reports success.
                            for (int i = downloadNum; i < exportPhotos.Count; i++)
                            {
                                ResultDataManager.Instance.Record(TransmissionType.iCloud, EnumTransferResult.Cancel, exportPhotos[i].FullName);
                            }
                            DownloadCancelEvent?.Invoke();
                            break;
                        }

                        string photoname = "";
                        string ext = "";
                        if (!string.IsNullOrEmpty(item.FullName))
                        {
                            // The base name comes from the corrected FullName, while the extension
                            // comes from the raw FullName and defaults to .jpg. For names the
                            // correction leaves unchanged, "IMG_0001.HEIC" gives IMG_0001 + .HEIC
                            // and "IMG_0002" gives IMG_0002 + .jpg.
                            photoname = CorrectStringTool.CorrectFileName(item.FullName);
                            photoname = Path.GetFileNameWithoutExtension(photoname);
                            ext = Path.GetExtension(item.FullName);
                            if (String.IsNullOrEmpty(ext))
                            {
                                ext = ".jpg";
                            }
                        }
                        else
                        {
                            // Items without a FullName are named from DateTimeSpan and always
                            // saved as .jpg.
                            photoname = item.DateTimeSpan.ToString();
                            ext = ".jpg";
                        }

                        DownloadFilenameEvent?.Invoke(item.FileName);
                        // GetAvailableFilePath's result is the one path that both the first
                        // download and the retry write to.
                        var photoPath = FileTool.GetAvailableFilePath(Path.Combine(exportPath, photoname + ext));

                        var isTimeStampExpire = false;
                        var downerror = "";
                        // Downloads FullDownloadURL with FullFileSize. The out flag tells whether the
                        // failure looked like an expired link, and downerror carries the message
                        // used for reporting.
                        var datadeWnSucc = iCloudPhoto.DonwloadPhotoToLoaction(photoPath, item.FullDownloadURL, item.FullFileSize, out isTimeStampExpire, out downerror);
                        if (!datadeWnSucc)
                        {
                            // A retry needs both the download's own expiry flag and the provider's
                            // check of the URL; any other failure goes straight to the failure
                            // branch.
                            if (isTimeStampExpire && iCloudDataReqHostProvider.IsTimeStampExpire(item.FullDownloadURL))
                            {
                                Trace.TraceInformation("This url has expired.");
                                var albumVm = albumPhotoVM;
                                if (albumVm != null)
                                {
                                    // Re-reads the album's photo records from offset 0, passing
                                    // the current item, and merges the result into
                                    // downloadPhotoinfoDic by AlbumName.
                                    var newPhotoRecords = iCloudPhoto.ReadPhotosData(albumVm.AlbumCount, albumVm.QueryName, albumVm.QueryType, 0, out int iCloudPhotoCout, item);
                                    UpdateDownloadUrl(albumVm.AlbumName, downloadPhotoinfoDic, newPhotoRecords);

                                    // The retry happens exactly once, and only after the partial
                                    // file is removed; if deletion fails, the item stays failed.
                                    // The retry reads item.FullDownloadURL again, which holds the
                                    // new link only when UpdateDownloadUrl updated this same item.
                                    if (TryDeleteFile(photoPath))
                                    {
                                        datadeWnSucc = iCloudPhoto.DonwloadPhotoToLoaction(photoPath, item.FullDownloadURL, item.FullFileSize, out isTimeStampExpire, out downerror);
                                    }
                                }
                            }
                        }
                        if (datadeWnSucc)
                        {
                            Console.WriteLine("DownLoad photo " + item.FileName + " to PC Successfully");
                            Trace.TraceInformation("DownLoad photo " + item.FileName + " to PC Successfully");
                            // FilePath and IsDownloadSuccess are the values CreteUniversalPhoto
                            // depends on later.
                            item.FilePath = photoPath;
                            item.IsDownloadSuccess = true;
                            _successCount += 1;
                            if (_successCount >= 100)
                            {
                                Console.WriteLine(_successCount);
                            }
                            Console.WriteLine("========================");
                            Console.WriteLine(_successCount);
                            Console.WriteLine("========================");
                            DownloadProgressEvent?.Invoke(_successCount);
                            Console.WriteLine("successful" + _successCount);
                        }
                        else
                        {
                            Console.WriteLine("DownLoad photo " + item.FileName + " to PC Failed");
                            Trace.TraceWarning("DownLoad photo " + item.FileName + " to PC Failed: " + downerror);

                            // DownloadErrorEvent fires only when the download returned a message;
                            // the result store records the failure either way, with the message
                            // when there is one.
                            if (!string.IsNullOrEmpty(downerror))
                            {
                                DownloadErrorEvent?.Invoke(item.FileName, downerror);
                                ResultDataManager.Instance.Record(TransmissionType.iCloud, EnumTransferResult.Fail, item.FullName, downerror);
                            }
                            else
                            {
                                ResultDataManager.Instance.Record(TransmissionType.iCloud, EnumTransferResult.Fail, item.FullName);
                            }
                        }

                        progressCache += 100;
                        // Advanced for every processed item, success or failure, so the cancel
                        // branch knows where the unprocessed tail starts.
                        downloadNum++;
                    }
                    
                    isSucess = true;
                }
                catch (Exception ex)
                {
                    // Any exception stops the whole loop. The remaining items are neither
                    // downloaded nor recorded, and only the file in progress is reported.
                    isSucess = false;
                    DownloadErrorEvent?.Invoke(currenfileName, ex.Message);
                }
                finally
                {
                    // Reports the success count and whether the loop finished without an
                    // exception; a cancelled run still reports true.
                    DownloadCompleteEvent?.Invoke(_successCount, isSucess);
                }
            }
        }

        /// <summary>
        /// Finds the first cached album whose AlbumName equals albumName. For each new record whose
        /// recordName matches a cached item, it replaces that item's record and download URLs.
        /// Nothing changes when either list is null or empty, or when no album matches.
        /// </summary>
        public void UpdateDownloadUrl(string albumName, Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>> cachePhotos, List<PhotoRecordModel> newPhotoRecords)
        {
            List<iCloudPhotoItemModel> photoItems = null;
            if (cachePhotos.Keys.Where(j => j.AlbumName == albumName).Count() > 0)
            {
                photoItems = cachePhotos.Where(j => { return j.Key.AlbumName == albumName; }).FirstOrDefault().Value;
            }

            if (photoItems != null && photoItems.Count > 0 && newPhotoRecords!=null && newPhotoRecords.Count>0)
            {
                foreach (var item in newPhotoRecords)
                {
                    var tmpPhotoItem = photoItems.Find(P => { return P.RecordName == item.recordName; });
                    if (tmpPhotoItem != null)
                    {
                        // The old RequestOffset is carried onto the new record before the record
                        // replaces the item's PhotoRecord.
                        item.RequestOffset = tmpPhotoItem.RequestOffset;
                        tmpPhotoItem.PhotoRecord = item;

                        var masterRecordModel = item.MasterRecordItem;
                        // A full-size JPEG resource on the photo record overrides the master
                        // record's resource, along with its width and height, so the URL read
                        // below comes from the newer record.
                        if (masterRecordModel != null && item.fields.resJPEGFullRes != null && item.fields.resJPEGFullRes.value != null)
                        {
                            masterRecordModel.fields.resJPEGFullRes = item.fields.resJPEGFullRes;
                            masterRecordModel.fields.resJPEGFullHeight = item.fields.resJPEGFullHeight;
                            masterRecordModel.fields.resJPEGFullWidth = item.fields.resJPEGFullWidth;
                        }

                        // URLs and sizes are taken only from the master record, so an item whose
                        // new record has no master keeps its old URLs. Each resource is copied
                        // only when present, so a missing original leaves OriginalDownloadURL and
                        // FileSize as they were.
                        var corrected_fields = masterRecordModel?.fields;
                        if (corrected_fields != null)
                        {
                            if (corrected_fields.resOriginalRes != null && corrected_fields.resOriginalRes.value != null)
                            {
                                tmpPhotoItem.OriginalDownloadURL = corrected_fields.resOriginalRes.value.downloadURL;
                                tmpPhotoItem.FileSize = corrected_fields.resOriginalRes.value.size;
                            }
                            if (corrected_fields.resJPEGFullRes != null && corrected_fields.resJPEGFullRes.value != null)
                            {
                                tmpPhotoItem.FullDownloadURL = corrected_fields.resJPEGFullRes.value.downloadURL;
                                tmpPhotoItem.FullFileSize = corrected_fields.resJPEGFullRes.value.size;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one UniversalPhotoAlbum per album with a non-null item list, titled by KeyName.
        /// It returns null for null input, and also as soon as any item was not downloaded, so a
        /// single failed file discards every album.
        /// </summary>
        public List<UniversalPhotoAlbum> CreteUniversalPhoto(Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>> keyValues)
        {
            List<UniversalPhotoAlbum> albums = new List<UniversalPhotoAlbum>();
            string key = "";
            if (keyValues == null)
            {
                return null;
            }

            foreach (var item in keyValues)
            {
                key = item.Key.KeyName;
                var items = item.Value;
                if (items != null)
                {
                    UniversalPhotoAlbum photoGroup = new UniversalPhotoAlbum();
                    photoGroup.Title = key;
                    photoGroup.Photos = new List<UniversalPhoto>();
                    foreach (var ite in items)
                    {
                        if (!ite.IsDownloadSuccess)
                        {
                            return null;
                        }
                        UniversalPhoto photo = new UniversalPhoto();
                        photo.DisplayName = ite.FileName;
                        photo.Path = ite.FilePath;
                        photo.FileName = ite.FileName;
                        photo.Extension = !string.IsNullOrEmpty(ite.FileExtension) ? ite.FileExtension : System.IO.Path.GetExtension(ite.FilePath);
                        photo.Size = ite.FileSize;
                        photo.FileType = key == "Video" ? UniversalFileType.Video : UniversalFileType.Photo;
                        // RelativePath joins KeyName, FileName and the saved file's extension:
                        // KeyName Camera, FileName IMG_1 and FilePath ...\IMG_1.jpg give
                        // Camera//IMG_1.jpg.
                        photo.RelativePath = key + "//" + ite.FileName + Path.GetExtension(ite.FilePath);
                        // The original-resolution URL is exposed here, not the full-size JPEG URL
                        // that was used for the download.
                        photo.DownloadURL = ite.OriginalDownloadURL;
                        photoGroup.Photos.Add(photo);
                    }
                    albums.Add(photoGroup);
                }
            }
            return albums;
        }

        #region 下载备忘录附件

        /// <summary>
        /// Fetches each attachment of a note once, storing the original media and every preview
        /// image in the cache and writing their local paths back onto the records.
        /// </summary>
        public void DownloadAttmentData(NoteInfo note)
        {
            // && binds tighter than ||, so the body runs for a locked note not yet marked
            // IsGetLockAttachInfo, or for any note with attachments. Setting the flag means a
            // locked note with no attachments passes this check only once.
            if (note.IsLock && !note.IsGetLockAttachInfo || (note.Attachments != null && note.Attachments.Count > 0))
            {
                note.IsGetLockAttachInfo = true;
                var attachs = note.Attachments;

                if (attachs == null)
                {
                    return;
                }
                foreach (var attach in attachs)
                {
                    if (attach.AttachmentRecordData != null && !attach.IsDownloadAttachment)
                    {
                        // The flag is set before downloading, so an attachment whose download
                        // throws is not tried again on a later call.
                        attach.IsDownloadAttachment = true;
                        foreach (var attachrecord in attach.AttachmentRecordData)
                        {
                            if (attachrecord.AttachmentFieldData != null)
                            {
                                var fields = attachrecord.AttachmentFieldData;
                                if (fields.Meida != null)
                                {
                                    // Only records whose fields carry Meida are downloaded; the
                                    // original bytes reach LocalPath through AddAttachTempCache.
                                    var deBytes = iCloudDataReqHostProvider.GetRequestiCloudData(_appleID, attachrecord.OrignalUrl);
                                    attachrecord.LocalPath = AddAttachTempCache(attachrecord.AttachmentFieldData, deBytes, 0);

                                    var previewDatas = attachrecord.AttachmentFieldData.PreviewImageData?.PreImgValueData;
                                    if (previewDatas != null && previewDatas.Count > 0)
                                    {
                                        foreach(var itempre in previewDatas)
                                        {
                                            if(itempre!=null)
                                            {
                                                deBytes = iCloudDataReqHostProvider.GetRequestiCloudData(_appleID, itempre.DownloadURL);
                                                // Each non-null preview image gets its own download
                                                // and its own cache file.
                                                itempre.LocalPath = AddAttachTempCache(attachrecord.AttachmentFieldData, deBytes, 0);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Writes deBytes to a new GUID-named file under cache/iCloud/NoteAttach and returns its
        /// path. When fileds has fewer than idx + 1 preview entries, it writes nothing and returns
        /// an empty string, so attachments without previews get no LocalPath.
        /// </summary>
        private string AddAttachTempCache(AttachmentFields fileds, byte[] deBytes, int idx = 0)
        {
            var localpath = "";
            var previewImgDatas = fileds?.PreviewImageData?.PreImgValueData;

            if (previewImgDatas == null || previewImgDatas.Count <= idx)
            {
                return localpath;
            }

            var previewImg = previewImgDatas[idx];

            localpath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "iCloud", "NoteAttach");
            if (!Directory.Exists(localpath))
            {
                Directory.CreateDirectory(localpath);
            }
            localpath = Path.Combine(localpath, Guid.NewGuid().ToString());
            if (deBytes != null)
            {
                File.WriteAllBytes(localpath, deBytes);

                if (File.Exists(localpath))
                {
                    return localpath;
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Deletes a directory recursively or a file, and treats a path that does not exist as
        /// success. Any exception is traced and yields false, which makes the expired-link retry
        /// skip that file.
        /// </summary>
        private bool TryDeleteFile(string filePath)
        {
            var result = true;
            try
            {
                if (Directory.Exists(filePath))
                {
                    Directory.Delete(filePath, true);
                }
                else if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                result = false;
                Trace.TraceInformation(string.Format("delete [{0}] failed.", filePath));
                Trace.TraceInformation("StackTrace:" + ex.StackTrace);
                Trace.TraceInformation("Message:" + ex.Message);
            }

            return result;
        }


        /// <summary>
        /// 线程暂停
        /// </summary>
        public override void OnThreadPaused()
        {
        }

        //线程取消
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            if (_threadControl != null)
            {
                _threadControl.SkipThread(handle, null);
            }
        }

    }
}
