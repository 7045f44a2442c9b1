/*
 * Builds download lists for the whole photo library and the whole video library of one account,
 * and exports a chosen list to a dated cache folder. GetAllPhotoData logs in, loads the albums,
 * reads the records of the all-photos and video albums, and turns them into item models with
 * names, sizes and links. Each converted list is stored as one object in both CachePhotoVMs and
 * downloadPhotoinfoDic, so links refreshed in the cache during an export reach items taken from
 * downloadPhotoinfoDic. Exports log failures and skips through ResultDataManager and retry once
 * when a link has expired.
 */
using calriVio.Core.iCloud.CloudDataManage;
using calriVio.Core.iCloud.Models;
using calriVio.Core.iCloudManage.Models;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.TimeStamp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace calriVio.Core.iCloud.QureyData
{
    public class iCloudAllPhotos : ThreadControl
    {
        /// <summary>
        /// Converted item lists keyed by album KeyName; UpdateDownloadUrl finds items here by
        /// record name to refresh their links.
        /// </summary>
        private Dictionary<string, List<iCloudPhotoItemModel>> CachePhotoVMs = new Dictionary<string, List<iCloudPhotoItemModel>>();
        protected int _totalCount = 0;
        protected int _successCount = 0;

        private iCloudPhoto iCloudPhoto;
        /// <summary>
        /// downloadNum and progressCache are reset at the start of each export. They count handled photos
        /// and give each one 100 progress units.
        /// </summary>
        private int downloadNum = 0;
        private double progressCache = 0;
        public event Action<double> CloudDownloadProgressEvent = a => { };
        public event Action<string> CloneSyncFileNameChangedEvent = a => { };
        public event Action<double> TransferProgressEvent = a => { };
        /// <summary>
        /// Public result of GetAllPhotoData, keyed by album. A value is null when that album
        /// returned no records.
        /// </summary>
        public Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>> downloadPhotoinfoDic = new Dictionary<AlbumPhoto, List<iCloudPhotoItemModel>>();
        public void GetAllPhotoData(string appleID)
        {
            // Both dictionaries are cleared first, so the Add calls below do not meet a key from
            // an earlier run.
            InitionData();
            iCloudPhoto = new iCloudPhoto(appleID);
            // Without a login nothing is loaded, and downloadPhotoinfoDic stays empty after the
            // clear.
            if(!iCloudPhoto.IscheckedLogin())
            {
                return;
            }
            // Configuration is set up before the albums load, and AlbumPhotoDic is read only after
            // LoadPhotoAlbumData.
            iCloudPhoto.initionConfig();
            iCloudPhoto.LoadPhotoAlbumData();
            if (iCloudPhoto.AlbumPhotoDic == null)
                return;

            GetTransPhoto(false);
        }

        private void GetTransPhoto(bool isdownload = false)
        {
            //download all photos
            if (iCloudPhoto.AlbumPhotoDic.ContainsKey(AlbumType.Photo))
            {
                // The album key is compared in lower case, so any casing of allphotos matches; the
                // video album below is picked the same way.
                AlbumPhoto allPhotosAlbum = iCloudPhoto.AlbumPhotoDic[AlbumType.Photo].FirstOrDefault(J => J.KeyName.ToLower() == "allphotos");
                this._totalCount = allPhotosAlbum.AlbumCount;
                List<PhotoRecordModel> allPhotosRecords = GetTransPhotoData(allPhotosAlbum, AlbumType.Photo);

                List<iCloudPhotoItemModel> DownloadAlbumPhoto = CommonPhotoVoluation(allPhotosAlbum, allPhotosRecords, AlbumType.Photo);
                downloadPhotoinfoDic.Add(allPhotosAlbum, DownloadAlbumPhoto);
            }

            //download all videos
            if (iCloudPhoto.AlbumPhotoDic.ContainsKey(AlbumType.PhotoVedio))
            {
                AlbumPhoto allVideosAlbum = iCloudPhoto.AlbumPhotoDic[AlbumType.PhotoVedio].FirstOrDefault(J => J.KeyName.ToLower() == "video");
                this._totalCount = allVideosAlbum.AlbumCount;
                List<PhotoRecordModel> allVideosRecords = GetTransPhotoData(allVideosAlbum, AlbumType.PhotoVedio);
                List<iCloudPhotoItemModel> DownloadAlbumPhoto = CommonPhotoVoluation(allVideosAlbum, allVideosRecords, AlbumType.PhotoVedio);
                downloadPhotoinfoDic.Add(allVideosAlbum, DownloadAlbumPhoto);
            }
        }

        private List<PhotoRecordModel> GetTransPhotoData(AlbumPhoto albumPhoto, AlbumType albumType)
        {
            if (this.iCloudPhoto == null)
            {
                return null;
            }

            if (albumPhoto == null)
            {
                return null;
            }

            List<PhotoRecordModel> photoRecords = new List<PhotoRecordModel>();

            switch (albumType)
            {
                case AlbumType.Photo:
                    int tempNum = 0;
                    // Photos are queried with the album's own query name and type, asking for as
                    // many records as the album count.
                    photoRecords = this.iCloudPhoto.ReadPhotosData(albumPhoto.AlbumCount, albumPhoto.QueryName, albumPhoto.QueryType, 0, ref tempNum, null);
                    break;
                case AlbumType.PhotoVedio:
                    string recordName = albumPhoto.RecordName;
                    if (string.IsNullOrEmpty(recordName))
                    {
                        return null;
                    }

                    // Videos use a fixed smart-album query. Its type is the second colon-separated
                    // part of RecordName, upper-cased; for example, a RecordName of a:b gives the
                    // type B.
                    string[] items = recordName.Split(new[] { ':' });
                    if (items != null && items.Length != 0)
                    {
                        string queryType = items[1].ToUpper();
                        int resultNum = 0;
                        photoRecords = this.iCloudPhoto.ReadPhotosData(albumPhoto.AlbumCount, "CPLAssetAndMasterInSmartAlbumByAssetDate", queryType, 0, ref resultNum, null);
                    }
                    break;
            }

            return photoRecords;
        }

        private List<iCloudPhotoItemModel> CommonPhotoVoluation(AlbumPhoto albumPhotoVM, List<PhotoRecordModel> photoRecords, AlbumType albumType)
        {
            List<iCloudPhotoItemModel> tempPhotoVM = new List<iCloudPhotoItemModel>();
            // Returns null, not an empty list, when there are no records. In that case
            // CachePhotoVMs keeps whatever it held for this album.
            if (photoRecords == null || photoRecords.Count == 0)
            {
                return null;
            }

            foreach (var item in photoRecords)
            {
                iCloudPhotoItemModel photoItem = new iCloudPhotoItemModel(item);
                if (photoItem != null)
                {
                    //get datetime
                    try
                    {
                        if (item.created != null && item.created.timestamp > 0)
                        {
                            //1970年以毫秒数计算时间，还原为真实时间就需要进除1000
                            photoItem.DateTimeSpan = item.created.timestamp;
                            // The division is written back into the record itself. DateTimeSpan
                            // keeps the millisecond value, so 1500000000000 stays there while the
                            // record holds 1500000000.
                            item.created.timestamp = item.created.timestamp / 1000;
                            var dt = TimeStampConverter.GetDateTimeFromTimeStamp1970(item.created.timestamp, 0L);
                            photoItem.CreateDateTime = dt;
                            photoItem.CreateDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                    catch (Exception e)
                    {
                        // A conversion failure is only traced. The dates stay unset and the item
                        // is still added.
                        Trace.TraceError(string.Format("Message:{0},Stack:{1}", e.Message, e.StackTrace));
                    }


                    var masterRecord = item.MasterRecordItem;
                    // A full-size JPEG on the asset record is copied onto the master record, so
                    // the reads below only look at master fields.
                    if (item.fields.resJPEGFullRes != null && item.fields.resJPEGFullRes.value != null)
                    {
                        masterRecord.fields.resJPEGFullRes = item.fields.resJPEGFullRes;
                        masterRecord.fields.resJPEGFullHeight = item.fields.resJPEGFullHeight;
                        masterRecord.fields.resJPEGFullWidth = item.fields.resJPEGFullWidth;
                    }
                    var masterRecordFields = masterRecord?.fields;
                    if (masterRecordFields != null)
                    {
                        if (masterRecordFields.resOriginalFileType != null && masterRecordFields.resOriginalFileType.value != null)
                        {
                            string fileType = masterRecordFields.resOriginalFileType.value;

                            // Movie masters are dropped only for the Photo album type, and a
                            // dropped record never reaches the cache.
                            if (!string.IsNullOrEmpty(fileType) && fileType.Contains("movie") && albumType == AlbumType.Photo)//photo避免出现重复视频
                                continue;
                        }

                        photoItem.OrgWidth = masterRecordFields.resOriginalWidth != null ? masterRecordFields.resOriginalWidth.value : 0;
                        photoItem.OrgHeigth = masterRecordFields.resOriginalHeight != null ? masterRecordFields.resOriginalHeight.value : 0;

                        string fileName = masterRecordFields.filenameEnc != null ? masterRecordFields.filenameEnc.value : "";
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            // filenameEnc is Base64 of UTF-8 text. FullName keeps the corrected
                            // name with its extension and FileName drops it; for example,
                            // IMG_1.HEIC gives FileName IMG_1.
                            byte[] bytes = Convert.FromBase64String(fileName);
                            string result = Encoding.UTF8.GetString(bytes);
                            if (!string.IsNullOrEmpty(result))
                            {
                                result = CorrectStringTool.CorrectFileName(result);
                                photoItem.FullName = result;
                                photoItem.FileName = System.IO.Path.GetFileNameWithoutExtension(result);
                            }
                            else
                            {
                                // When the name decodes to empty, FileName falls back to the
                                // millisecond timestamp, or 0 without a creation time. With no
                                // filenameEnc at all, FileName stays unset.
                                photoItem.FileName = photoItem.DateTimeSpan.ToString();
                            }
                        }

                        if (masterRecordFields.resOriginalRes != null && masterRecordFields.resOriginalRes.value != null)
                        {
                            // Original and full-size JPEG links are filled independently, so an
                            // item may have either, both or neither.
                            photoItem.OriginalDownloadURL = masterRecordFields.resOriginalRes.value.downloadURL;
                            photoItem.FileSize = masterRecordFields.resOriginalRes.value.size;
                        }

                        if (masterRecordFields.resJPEGFullRes != null && masterRecordFields.resJPEGFullRes.value != null)
                        {
                            photoItem.FullDownloadURL = masterRecordFields.resJPEGFullRes.value.downloadURL;
                            photoItem.FullFileSize = masterRecordFields.resJPEGFullRes.value.size;
                        }

                    }

                    tempPhotoVM.Add(photoItem);
                }
            }

            // This same list object is returned and also stored in downloadPhotoinfoDic, replacing
            // any earlier list under this key.
            if (CachePhotoVMs.ContainsKey(albumPhotoVM.KeyName))
            {
                CachePhotoVMs[albumPhotoVM.KeyName] = tempPhotoVM;
            }
            else
                CachePhotoVMs.Add(albumPhotoVM.KeyName, tempPhotoVM);

            return tempPhotoVM;
        }

        public void ExportDataToPC(AlbumPhoto albumPhoto, List<iCloudPhotoItemModel> photoList)
        {
            string _selectedFilePath = ApplicationTool.GetApplicationCachePath();
            if (string.IsNullOrEmpty(_selectedFilePath))
            {
                return;
            }

            // Exports go to the cache path, then iCloud, then a folder named by today's date in
            // yyyyMMdd form. Nothing is exported when the cache path is empty.
            _selectedFilePath = Path.Combine(_selectedFilePath, "iCloud", DateTime.Now.ToString("yyyyMMdd"));
            _selectedFilePath = FolderTool.GetAvailablePath(_selectedFilePath, true);

            if (!File.Exists(_selectedFilePath))
            {
                Directory.CreateDirectory(_selectedFilePath);
            }

            OnCommandExportPhotoMethod(albumPhoto, photoList, _selectedFilePath);
        }

        private void OnCommandExportPhotoMethod(AlbumPhoto albumPhotoVM, List<iCloudPhotoItemModel> exportPhotos, string exportPath)
        {
            _successCount = 0;
            downloadNum = 0;
            progressCache = 0;
            if (exportPhotos == null || exportPhotos.Count == 0)
            {
                return;
            }
            this._totalCount = exportPhotos.Count;


            Trace.TraceInformation(string.Format("Transfer iCloud {0} - {1} to pc start!", albumPhotoVM.AlbumName, albumPhotoVM.RecordName));

            if (exportPhotos != null && exportPhotos.Count() > 0)
            {
                foreach (var photo in exportPhotos)
                {
                    if (IsSkip)
                    {
                        // downloadNum counts photos already handled, whether they succeeded or
                        // failed. Every photo from that index on is recorded as skipped, and then
                        // the method returns.
                        for (int i = downloadNum; i < exportPhotos.Count; i++)
                        {
                            ResultDataManager.Instance.Record(TransmissionType.ExportToPC, EnumTransferResult.Skip, exportPhotos[i].FullName);
                        }
                        return;
                    }

                   
                    string fileName = "";
                    string exportExtension = "";

                    if (!string.IsNullOrEmpty(photo.FullName))
                    {
                        // The base name comes from the corrected name, but the extension comes
                        // from the raw FullName. A missing extension becomes .jpg, and a missing
                        // name becomes the millisecond timestamp plus .jpg.
                        fileName = CorrectStringTool.CorrectFileName(photo.FullName);
                        fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                        exportExtension = System.IO.Path.GetExtension(photo.FullName);
                        if (string.IsNullOrEmpty(exportExtension))
                        {
                            exportExtension = ".jpg";
                        }
                    }
                    else
                    {
                        fileName = photo.DateTimeSpan.ToString();
                        exportExtension = ".jpg";
                    }


                    string filePath = FileTool.GetAvailableFilePath(System.IO.Path.Combine(exportPath, fileName + exportExtension));

                    bool timeExpire = false;
                    string errMessage = "";
                    bool downloadResult = iCloudPhoto.DonwloadPhotoToLoaction(filePath, photo.FullDownloadURL, photo.FullFileSize, ref timeExpire, ref errMessage);
                    if (!downloadResult)
                    {
                        // A retry happens only when the download reports expiry and the link's own
                        // timestamp confirms it.
                        if (timeExpire && Utility.iCloudDataReqHostProvider.IsTimeStampExpire(photo.FullDownloadURL))
                        {
                            //update all photos url
                            Trace.TraceInformation("This url has expired.");
                            AlbumPhoto tempAlbum = albumPhotoVM;
                            if (tempAlbum != null)
                            {
                                int resultNum = 0;
                                // The album is re-read with the failing photo passed along, and
                                // the fresh links replace those in CachePhotoVMs. photo sees the
                                // new FullDownloadURL only when it is the same object held in that
                                // cache, as with lists from downloadPhotoinfoDic.
                                List<PhotoRecordModel> tempPhotoReocrds;
                                string[] recordItems = string.IsNullOrEmpty(tempAlbum.RecordName) ? new string[0] : tempAlbum.RecordName.Split(new[] { ':' });
                                if (iCloudPhoto.AlbumPhotoDic != null && iCloudPhoto.AlbumPhotoDic.ContainsKey(AlbumType.PhotoVedio) && iCloudPhoto.AlbumPhotoDic[AlbumType.PhotoVedio].Contains(tempAlbum) && recordItems.Length > 1)
                                {
                                    tempPhotoReocrds = iCloudPhoto.ReadPhotosData(tempAlbum.AlbumCount, "CPLAssetAndMasterInSmartAlbumByAssetDate", recordItems[1].ToUpper(), 0, ref resultNum, photo);
                                }
                                else
                                {
                                    tempPhotoReocrds = iCloudPhoto.ReadPhotosData(tempAlbum.AlbumCount, tempAlbum.QueryName, tempAlbum.QueryType, 0, ref resultNum, photo);
                                }
                                UpdateDownloadUrl(tempAlbum.KeyName, CachePhotoVMs, tempPhotoReocrds);
                                // The single retry runs only when TryDeleteFile returns true,
                                // which it does unless deleting throws.
                                bool result1 = TryDeleteFile(filePath);
                                if (result1)
                                {
                                    downloadResult = iCloudPhoto.DonwloadPhotoToLoaction(filePath, photo.FullDownloadURL, photo.FullFileSize, ref timeExpire, ref errMessage);
                                }
                            }


                        }
                    }

                    if (downloadResult)
                    {
                        photo.FilePath = filePath;
                        photo.IsDownloadSuccess = true;
                        _successCount++;
                        Console.WriteLine("successful" + _successCount.ToString());
                    }
                    else
                    {
                        // Failures carry the last error message from the download call.
                        ResultDataManager.Instance.Record(TransmissionType.ExportToPC, EnumTransferResult.Failed, photo.FullName, errMessage);
                    }

                    // Each handled photo, whether it succeeded or not, adds a full 100 units to
                    // the progress base.
                    progressCache += 100;
                    downloadNum++;

                }
            }
        }

        /// <summary>
        /// Refreshes links in one album's cached items from newly read records, matched by record
        /// name. Records without a cached match are ignored. Nothing happens when the album is not
        /// cached or either list is empty.
        /// </summary>
        public void UpdateDownloadUrl(string albumName, Dictionary<string, List<iCloudPhotoItemModel>> cachePhotos, List<PhotoRecordModel> newPhotoRecords)
        {
            List<iCloudPhotoItemModel> currCachePhotos = null;
            if (cachePhotos.ContainsKey(albumName))
            {
                currCachePhotos = cachePhotos[albumName];
            }

            if (currCachePhotos != null && currCachePhotos.Count > 0 && newPhotoRecords != null && newPhotoRecords.Count > 0)
            {
                foreach (var item in newPhotoRecords)
                {
                    var photoItem = currCachePhotos.Find(P => P.RecordName == item.recordName);

                    if (photoItem != null)
                    {
                        // The cached request offset is carried into the new record before that
                        // record replaces the item's PhotoRecord.
                        item.RequestOffset = photoItem.RequestOffset;
                        photoItem.PhotoRecord = item;

                        var masterRecord = item.MasterRecordItem;
                        // Applies the same master-record merge as CommonPhotoVoluation, so
                        // refreshed links are read from the same fields.
                        if (item.fields.resJPEGFullRes != null && item.fields.resJPEGFullRes.value != null)
                        {
                            masterRecord.fields.resJPEGFullRes = item.fields.resJPEGFullRes;
                            masterRecord.fields.resJPEGFullHeight = item.fields.resJPEGFullHeight;
                            masterRecord.fields.resJPEGFullWidth = item.fields.resJPEGFullWidth;
                        }
                        var masterRecordFields = masterRecord?.fields;
                        if (masterRecordFields != null)
                        {
                            if (masterRecordFields.resOriginalRes != null && masterRecordFields.resOriginalRes.value != null)
                            {
                                photoItem.OriginalDownloadURL = masterRecordFields.resOriginalRes.value.downloadURL;
                                photoItem.FileSize = masterRecordFields.resOriginalRes.value.size;
                            }

                            if (masterRecordFields.resJPEGFullRes != null && masterRecordFields.resJPEGFullRes.value != null)
                            {
                                photoItem.FullDownloadURL = masterRecordFields.resJPEGFullRes.value.downloadURL;
                                photoItem.FullFileSize = masterRecordFields.resJPEGFullRes.value.size;
                            }

                        }
                    }
                }
            }
        }

        private void CloudClient_CloudPhotoProgressEvent(double Percentage)
        {
            double downloadPercentage = 0;
            if (downloadNum > 0)
            {
                downloadPercentage = progressCache + Percentage;
            }
            else
                downloadPercentage = Percentage;
            // Gives a fraction, not a percent. Example: with _totalCount 50 and three photos done,
            // 40 percent into the fourth gives (300 + 40) / 5000 = 0.068.
            double totalDownLoadProgress = downloadPercentage / (_totalCount * 100);
            OnTransferProgressEvent(totalDownLoadProgress);
        }
        public void OnTransferProgressEvent(double progresss)
        {
            if (TransferProgressEvent !=null)
            {
                TransferProgressEvent(progresss);
            }
        }
        private void CloudBaseVM_TransferProgressEvent(double Progress)
        {
            CloudDownloadProgressEvent?.Invoke(Progress);
        }
        private void CloudBaseVM_TransferFileInfoEvent(string FileName)
        {
            CloneSyncFileNameChangedEvent?.Invoke(FileName);
        }

        private void InitionData()
        {
            // Runs only at the start of GetAllPhotoData, right before both collections are
            // rebuilt.
            CachePhotoVMs.Clear();
            downloadPhotoinfoDic.Clear();
        }

        /// <summary>
        /// 强制删除文件夹
        /// </summary>
        /// <param name="filePath">文件夹路径</param>
        /// <returns></returns>
        private bool TryDeleteFile(string filePath)
        {
            // A directory at the path is deleted with all its contents. The method returns true
            // when none exists or the delete succeeds, and false only when it throws, which is
            // traced rather than rethrown.
            bool success = true;

            try
            {
                if (System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.Delete(filePath, true);
                }
            }
            catch (Exception exce)
            {
                success = false;
                Trace.TraceInformation(string.Format("delete [{0}] failed.", filePath));
                Trace.TraceInformation("StackTrace:" + exce.StackTrace);
                Trace.TraceInformation("Message:" + exce.Message);
            }

            return success;
        }

        public override void OnThreadPaused()
        {
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }
    }
}
