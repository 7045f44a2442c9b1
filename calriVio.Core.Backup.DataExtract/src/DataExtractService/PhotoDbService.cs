/*
 * Builds photo lists and albums from the photo database behind _photo, matched either to a backup
 * manifest or to a connected device's file system. QueryAllPhotos does the core work. It loads the
 * camera-roll manifest entries into ManifestDatas, walks the assets that are neither trashed nor
 * hidden, and binds each one to its backed-up file and, when edited, to its edited rendition.
 * QueryCameraRoll, QueryPhotoLibray and QueryAlbums each call it first and then filter or group
 * its result, so ManifestDatas is rebuilt on every query before the matching helpers read it.
 * Backup mode relies on the three-argument constructor, the only place the manifest getter and
 * decrypt callback are stored.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Db.iOSDeviceDbService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using calriVio.Core.iPhoneData;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;
using calriVio.DB.iOSModel.PhotoModel;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class PhotoDbService
    {
        /// <summary>
        /// When true, MathManifest may fall back to manifest entries whose path contains
        /// "Thumbnail" if no other entry matches.
        /// </summary>
        private bool isReadThumbImage;
        public PhotoDbService(IPhoto photo, IPod pod)
        {
            _photo = photo;
            _ipod = pod;
        }

        /// <summary>
        /// Camera-roll manifest entries of the current query; QueryAllPhotos replaces the list each
        /// time, and MathManifest and MatchAdjustPhoto read it.
        /// </summary>
        private List<ManifestDataModel> ManifestDatas = new List<ManifestDataModel>();

        private IPhoto _photo;

        private IPod _ipod;

        public List<PhotoModel> QueryCameraRoll()
        {
            // Keeps only non-library photos; stays null when there is no photo database.
            return QueryAllPhotos()?.FindAll(p => !p.IsLibrary);
        }

        public List<PhotoModel> QueryAllPhotos()
        {
            if (_photo == null)
            {
                System.Diagnostics.Trace.TraceError("----Query Photo _photo is Null----");
                return null;
            }
            // Passes null as the filter expression, then keeps only the group whose FileDomain is
            // "CameraRollDomain".
            List<ManifestDataModel> allManifest = getManifest?.Invoke(null);
            var groupManifest = allManifest?.GroupBy(p => p.FileDomain);
            var manifestGroup = groupManifest?.FirstOrDefault(p => p.Key.Equals("CameraRollDomain"));
            // Keeps entries with FileType 1; a missing domain gives null here, which the next
            // check turns into an empty list.
            ManifestDatas = manifestGroup?.ToList().FindAll(p => p.FileType == 1);
            if (ManifestDatas == null)
            {
                ManifestDatas =  new List<ManifestDataModel>();
            }
            // Only without a device: if no FileType 1 entry exists, any entry of the domain whose
            // backup file is on disk is accepted instead.
            if (ManifestDatas.Count == 0 && _ipod == null)
            {
                ManifestDatas = manifestGroup?.ToList().FindAll(p => File.Exists(p.FileBackUpPath)) ?? new List<ManifestDataModel>();
            }
            var list = new List<PhotoModel>();
            // Because assets with either flag equal to 1 never reach the list, the albums built
            // from it later lack them too.
            var assets = _photo.GetZASSETS().Where(p => p.ZTRASHEDSTATE != 1 && p.ZHIDDEN != 1); //去掉最近删除和隐藏文件
            var _zAssets = _photo.GetZ_Assets();//ZASSET和Z_ASSETS对照表
            var adjustsSummaryAsset = _photo.GetZASSETATTRIBUTES();//ZADDITIONALATTRIBUTES表
            var albums = _photo.GetZGENERICALBUMS();//ZGENERICALBUM表
            var albums_list = _photo.GetZ_ALBUMLISTS();//ALBUMLIST表
            foreach (var asset in assets)
            {
                PhotoModel model = new PhotoModel();
                // Zpk is the key QueryAlbums uses to find each album's photos through the join
                // table.
                model.Zpk = (int)asset.Z_PK;
                int hasAdjust = (int)(asset.ZHASADJUSTMENTS ?? 0);
                // For example, ZDIRECTORY "DCIM/100APPLE" and ZFILENAME "IMG_0001.JPG" give
                // "/DCIM/100APPLE/IMG_0001.JPG". MathManifest looks for this string inside
                // manifest file paths.
                model.Path = "/" + asset.ZDIRECTORY + "/" + asset.ZFILENAME;
                // A null ZSAVEDASSETTYPE counts as 0, so only a value of exactly 256 marks a
                // library photo.
                model.IsLibrary = asset.ZSAVEDASSETTYPE.GetValueOrDefault().Equals(256L);
                model.IsBurst = !string.IsNullOrEmpty(asset.ZAVALANCHEUUID);
                // With an empty manifest list, as in device mode, no matching or dropping happens
                // and every asset is kept.
                if (ManifestDatas.Any())
                {
                    //匹配ManifestData中的原始图
                    MathManifest(model);
                    //如果不是库文件并且不存在就过滤掉
                    if (!model.IsLibrary && string.IsNullOrEmpty(model.BackupPath))
                    {
                        continue;
                    }
                }
                // May overwrite the Path and BackupPath that MathManifest just set, pointing them
                // at the edited rendition.
                if (hasAdjust > 0)
                {
                    //匹配ManifestData中的编辑版本
                    MatchAdjustPhoto(asset, model);
                }
                model.PhotoKind = (int)(asset.ZKINDSUBTYPE ?? 0);
                // Any nonzero ZKIND counts as video.
                model.IsVideo = Convert.ToBoolean(asset.ZKIND ?? 0);
                model.CreatTime = asset.ZDATECREATED ?? 0;
                model.ModifyTime = asset.ZMODIFICATIONDATE ?? 0;
                // Uses ZORIGINALFILESIZE from the attribute row whose ZASSET equals the asset key.
                // This overwrites any size MatchAdjustPhoto set.
                model.FileSize = adjustsSummaryAsset.Find(p => p.ZASSET.Equals(asset.Z_PK))?.ZORIGINALFILESIZE ?? 0;
                model.Name = asset.ZFILENAME;
                list.Add(model);
            }

            // Second pass: non-library photos take the size of their backup file on disk,
            // replacing the database size, while library photos and photos without a backup
            // path keep the database value.
            foreach (PhotoModel photo in list)
            {
                if (photo.IsLibrary || string.IsNullOrEmpty(photo.BackupPath))
                {
                    continue;
                }

                photo.FileSize = FileTool.GetFileSize(photo.BackupPath);
            }

            return list;
        }

        /// <summary>
        /// 依据Path匹配相应的编辑版本的地址
        /// </summary>
        private void MatchAdjustPhoto(ZASSETModel asset, PhotoModel model)
        {
            string path;
            // Backslashes are turned into forward slashes so the result can be joined into
            // manifest-style paths.
            string fileName = CorrectStringTool.TryGetFilePathWithoutExtension(model.Path).Replace("\\", "/");
            // Backup mode tries three candidates in order, moving on whenever there is no entry or
            // its backup file is missing: FullSizeRender.jpg, then FullSizeRender.heic, then the
            // PhotoData/Metadata copy of the original.
            if (ManifestDatas != null && ManifestDatas.Any())
            {
                path = "PhotoData/Mutations/" + fileName + "/Adjustments/FullSizeRender.jpg";
                var target = ManifestDatas.FirstOrDefault(p => path.Equals(p.FilePath));

                //如果没有匹配到，就尝试匹配FullSizeRender.heic
                if (target == null || (target != null && !File.Exists(target.FileBackUpPath)))
                {
                    path = "PhotoData/Mutations/" + fileName + "/Adjustments/FullSizeRender.heic";
                    target = ManifestDatas.FirstOrDefault(p => path.Equals(p.FilePath));
                }

                //如果没有匹配到，就尝试匹配原始图
                if (target == null || (target != null && !File.Exists(target.FileBackUpPath)))
                {
                    path = "PhotoData/Metadata/" + model.Path;
                    target = ManifestDatas.FirstOrDefault(p => path.Equals(p.FilePath));
                }
                // The model changes only on a hit. On a miss, Path and BackupPath keep the values
                // MathManifest gave them.
                if (target != null && File.Exists(target.FileBackUpPath))
                {
                    model.FileSize = target.FileSize;
                    model.Path = path;
                    // BackupPath becomes whatever the decrypt callback returns for the chosen
                    // record.
                    model.BackupPath = _decryptFileCallBack.Invoke(target?.MbFileRecord);
                }
            }
            else if (_ipod != null)
            {
                // Device mode checks the same three candidates in the same order with FileExists
                // on the device.
                path = "PhotoData/Mutations" + fileName + "/Adjustments/FullSizeRender.jpg";
                if (!_ipod.FileSystem.FileExists(path))
                {
                    path = "PhotoData/Mutations" + fileName + "/Adjustments/FullSizeRender.heic";
                }

                if (!_ipod.FileSystem.FileExists(path))
                {
                    path = "PhotoData/Metadata/" + model.Path;
                }

                // Only Path and FileSize are updated here; BackupPath is left as it was.
                if (_ipod.FileSystem.FileExists(path))
                {
                    model.FileSize = _ipod.FileSystem.GetFileLength(path);
                    model.Path = path;
                }
            }
        }

        /// <summary>
        /// 匹配Manifest表，将新的BackupPath赋值到Model
        /// </summary>
        private void MathManifest(PhotoModel model)
        {
            // If several entries contain the path, the first in list order wins.
            ManifestDataModel manifestData =
                ManifestDatas.FirstOrDefault(p => p.FilePath.Contains(model.Path) && !p.FilePath.Contains("Thumbnail"));

            if (manifestData == null && isReadThumbImage)
            {
                manifestData = ManifestDatas.FirstOrDefault(p => p.FilePath.Contains(model.Path));
            }

            if (manifestData == null)
            {
                // An unmatched model keeps an empty BackupPath, and QueryAllPhotos then drops it
                // unless it is a library photo.
                return;
            }
            model.BackupPath = _decryptFileCallBack.Invoke(manifestData.MbFileRecord);
        }

        private Func<MBFileRecord, string> _decryptFileCallBack;

        /// <summary>
        /// Backup-mode constructor: it chains to the device constructor with no device and then
        /// stores the manifest getter and decrypt callback.
        /// </summary>
        public PhotoDbService(IPhoto photo, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest, Func<MBFileRecord, string> decryptFileCallBack)
            : this(photo, null)
        {
            _decryptFileCallBack = decryptFileCallBack;
            this.getManifest = getManifest;
        }
        private Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        public List<PhotoModel> QueryPhotoLibray(string photoLibraryPath = "")
        {
            List<PhotoModel> result = null;
            // Library photos come from the full query, so this is null when there is no photo
            // database.
            var manifestList = QueryAllPhotos();
            if (manifestList != null)
            {
                result = manifestList?.FindAll(I => I.IsLibrary);
                if (!string.IsNullOrEmpty(photoLibraryPath) && Directory.Exists(photoLibraryPath))
                {
                    string[] files = Directory.GetFiles(photoLibraryPath);
                    foreach (string file in files)
                    {
                        // Each file is paired with the first library photo whose Name ends its
                        // path. On a hit the photo takes the local file as BackupPath and its
                        // name, and files without a match are ignored.
                        var model = result.FirstOrDefault(p => file.EndsWith(p.Name));
                        if (model != null)
                        {
                            model.BackupPath = file;
                            model.Name = Path.GetFileName(file);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 查询Photo Album
        /// </summary>
        /// <param name="photoLibraryPath">photoLibray目录，如果为空则不查询LibrayPhoto</param>
        /// <returns></returns>
        public List<PhotoAlbumModel> QueryAlbums(string photoLibraryPath = "")
        {
            var albumList = new List<PhotoAlbumModel>();
            var photoList = QueryAllPhotos();
            if (photoList == null)
            {
                return null;
            }
            var libaryPhotoList = photoList?.FindAll(I => I.IsLibrary);
            var photoKeys = new List<long>();
            if (!string.IsNullOrEmpty(photoLibraryPath) && Directory.Exists(photoLibraryPath))
            {
                string[] files = Directory.GetFiles(photoLibraryPath);
                foreach (string file in files)
                {
                    var model = libaryPhotoList.FirstOrDefault(p => file.EndsWith(p.Name));
                    if (model != null)
                    {
                        model.BackupPath = file;
                    }
                }
            }

            // With a library directory, only photos that have a backup path are used. Without one,
            // every photo is used, including library photos with no file.
            var realList = photoList.FindAll(p => !string.IsNullOrEmpty(p.BackupPath));
            if (string.IsNullOrEmpty(photoLibraryPath))
            {
                realList = photoList;
            }
            var assetAttributes = _photo.GetZASSETATTRIBUTES();//attributes
            var layAlbums = _photo.GetZGENERICALBUMS();
            // Only albums whose ZKIND is 2 or 1550 become albums.
            IEnumerable<ZGENERICALBUMModel> albums = _photo.GetZGENERICALBUMS()
                .Where(p => p.ZKIND == 2 || p.ZKIND == 1550); //相簿
            // Join rows limited to the selected albums and grouped by album key; Z_3ASSETS holds
            // each row's asset key.
            var ASSET_ALBUM = _photo.GetZ_Assets().Where(p => albums.Select(q => q.Z_PK).ToList().Contains(p.Z_26ALBUMS)).GroupBy(p => p.Z_26ALBUMS);//ZASSET和ZGENERICALBUM对照表
            var albums_list = _photo.GetZ_ALBUMLISTS();
            // A catch-all album with ID -1 and an empty title. It holds realList itself, not a
            // copy, so the removal below also shrinks realList. That removal must therefore run
            // after every album and the burst album have filtered it.
            var photoAlbum = new PhotoAlbumModel();
            photoAlbum.AlbumID = -1;
            photoAlbum.Title = "";
            photoAlbum.PhotoList = realList;
            foreach (var album in albums)
            {
                var albumPhotos = new PhotoAlbumModel();
                albumPhotos.AlbumID = (int)album.Z_PK;
                albumPhotos.Title = album.ZTITLE;
                //查找相应关系，获取assets的ID列表
                var keyList = ASSET_ALBUM
                    .FirstOrDefault(p => p.Key.Equals(album.Z_PK))?.Select(p => p.Z_3ASSETS);
                // Albums without join rows are skipped. An album whose keys match no kept photo is
                // still added, with an empty list.
                if (keyList != null)
                {
                    photoKeys.AddRange(keyList);//去除相册中的照片
                    albumPhotos.PhotoList = realList.FindAll(q => keyList.Contains(q.Zpk));
                    albumList.Add(albumPhotos);
                }
            }
            //burst相册
            var burstAlbum = GetBurstAlbum(realList, photoKeys);
            if (burstAlbum != null)
            {
                albumList.Add(burstAlbum);
            }

            if (photoKeys.Any())
            {
                photoAlbum.PhotoList.RemoveAll(p => photoKeys.Contains(p.Zpk));
            }
            //相簿的添加到其他照片中要加判断，如果里面只有隐藏和已删除的相片在恢复时这个相册中就会没有内容，导致报错
            if (photoAlbum.PhotoList.Any())
            {
                albumList.Add(photoAlbum);
            }
            return albumList;
        }

        /// <summary>
        /// 获取Burst相簿
        /// </summary>
        private PhotoAlbumModel GetBurstAlbum(List<PhotoModel> list, List<long> inAlbumKeys)
        {
            PhotoAlbumModel result = null;
            // Returns null for an empty list or when no non-library burst photo exists. Otherwise
            // it also adds the burst keys to the caller's inAlbumKeys.
            if (list.Any())
            {
                var burstList = list.FindAll(p => !p.IsLibrary && p.IsBurst);
                if (burstList.Any())
                {
                    result = new PhotoAlbumModel();
                    result.PhotoList = burstList;
                    result.Title = "Bursts";
                    inAlbumKeys.AddRange(burstList.Select(p => (long)p.Zpk));
                }
            }

            return result;
        }
    }
}
