/*
 * Collects pending photo operations for the next sync in one shared instance. These are the photos
 * to add, grouped by target album; photo ids to delete, grouped by album key; a pending album
 * rename; and the album last added to for each device. Callers fill it through AddSyncPhotos,
 * AddRemovePhotos, SetRenameAlbum and the flag properties, and read it back through the Get
 * methods and properties. ReleaseData resets only the delete and rename state; queued additions,
 * album details and remembered default albums stay until they are overwritten.
 */
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.iPhoneData.Parsers.Photo
{
    public class PhotoOperateInfo
    {
        /// <summary>
        /// 是否创建相册
        /// </summary>
        private bool _isCreateAlbums = false;
        /// <summary>
        /// Last album added to, keyed by device serial number, or by "DefKey" when no key is given;
        /// GetDefAlbumKey reads it.
        /// </summary>
        private Dictionary<string, int> _defAddAlbumKeyDic = new Dictionary<string, int>();
        /// <summary>
        /// 是否删除相册
        /// </summary>
        private bool _isDelAlbum = false;

        /// <summary>
        /// Reset to 0 by ReleaseData.
        /// </summary>
        private int _albumKey = 0;

        private string _albumName = "";

        /// <summary>
        /// 添加时，需要添加的照片
        /// </summary>
        private List<PhotoSyncModel> _syncPhotoList = new List<PhotoSyncModel>();

        /// <summary>
        /// 相册名下的相册详情
        /// </summary>
        private Dictionary<string,String[]> _albumDictionary = new Dictionary<string, string[]>();

        /// <summary>
        /// 删除相册下或iphone photo底下的照片
        /// key - 相册Key， value - 照片Id
        /// </summary>
        private Dictionary<int, List<int>> removePhotos = new Dictionary<int, List<int>>();

        /// <summary>
        /// 是否创建相册
        /// </summary>
        /// <value>true:是, false:否</value>
        public bool IsCreateAlbums
        {
            get
            {
                return _isCreateAlbums;
            }
            set
            {
                _isCreateAlbums = value;
            }
        }
        /// <summary>
        /// 是否使用当前相册（使用导入时的当前相册）
        /// </summary>
        public bool IsUseCurrentAlbum { get; set; }

        /// <summary>
        /// 是否删除相册
        /// </summary>
        /// <value>true: Yes, false: No</value>
        public bool IsDelAlbum
        {
            get
            {
                return _isDelAlbum;
            }
            set
            {
                _isDelAlbum = value;
            }
        }
        /// <summary>
        /// 照片相册key
        /// </summary>
        public int AlbumKey
        {
            get { return _albumKey; }
            set { _albumKey = value; }
        }

        /// <summary>
        /// 相册名
        /// </summary>
        public string AlbumName
        {
            get { return _albumName; }
            set { _albumName = value; }
        }
        /// <summary>
        /// 需要添加的照片
        /// </summary>
        public List<PhotoSyncModel> SyncPhotoList
        {
            get { return _syncPhotoList; }
            set { _syncPhotoList = value; }
        }
        /// <summary>
        /// 根据相册名获取相册详情
        /// </summary>
        public Dictionary<string,string[]> AlbumDictionary
        {
            get {
                return _albumDictionary;
            }
            set {
                _albumDictionary = value;
            }
        }
        //单例
        private static PhotoOperateInfo _instence;

        //单例方法
        public static PhotoOperateInfo getInstence()
        {
            if (_instence == null)
            {
                _instence = new PhotoOperateInfo();

                return _instence;
            }
            return _instence;

        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="albumKey"></param>
        /// <param name="albumName"></param>
        /// <param name="photoItem"></param>
        public void AddSyncPhotos(int albumKey, string albumName, PhotoModel photoItem)
        {
            // An empty name is replaced by the builder's default album name only when
            // SyncPhotoPlistBuilder._isCreateDefaultAlbum is set; otherwise the photo is grouped
            // under the empty name.
            if (String.IsNullOrEmpty(albumName) && SyncPhotoPlistBuilder._isCreateDefaultAlbum)
            {

                albumName = SyncPhotoPlistBuilder._defaultAlbumName;
            }
            // Photos are grouped by the exact AlbumKey and AlbumName pair. Two adds to key 3 named
            // "Trip" share one PhotoSyncModel, while key 3 under another name gets its own; the
            // same photo added twice is listed twice.
            PhotoSyncModel photosyncmodel = _syncPhotoList.Find(s => s.AlbumKey == albumKey && s.AlbumName == albumName);

            if (photosyncmodel == null)
            {
                PhotoSyncModel photosynlist = new PhotoSyncModel();
                photosynlist.AlbumKey = albumKey;
                photosynlist.AlbumName = albumName;
                photosynlist.PhotoLists.Add(photoItem);
                _syncPhotoList.Add(photosynlist);
            }
            else
            {
                photosyncmodel.PhotoLists.Add(photoItem);
            }
        }

        public PhotoModel GetPhotoItem(string AssetID)
        {
            PhotoModel photomodel = null;
            // Searches the groups in insertion order and returns the first photo whose AssetId
            // matches exactly, or null when none does.
            foreach (var item in _syncPhotoList)
            {
                photomodel = item.PhotoLists.Find(p => p.AssetId == AssetID);

                if(photomodel != null)
                {
                    break;
                }
            }
            return photomodel;
        }

        /// <summary>
        /// 保存最后一次添加到的相册
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetDefAlbumKey(string key, int value)
        {
            // A null key is stored under "DefKey"; a later add for the same key overwrites the
            // album recorded before.
            key = key??"DefKey";
            if (_defAddAlbumKeyDic.ContainsKey(key))
            {
                _defAddAlbumKeyDic[key] = value;
            }
            else
            {
                _defAddAlbumKeyDic.Add(key, value);
            }
        }
        /// <summary>
        /// 获取最后一次添加到的相册Key
        /// </summary>
        /// <param name="_currentIpod"></param>
        /// <returns></returns>
        public int GetDefAlbumKey(IPod _currentIpod)
        {
            // -1000 is returned when the device, its DeviceInfo or its serial is missing, or when
            // no album was recorded for that serial.
            int defAlbumKey = -1000;
            var key = _currentIpod?.DeviceInfo != null ? _currentIpod.DeviceInfo.SerialNumber : "";
            if (!String.IsNullOrEmpty(key) && _defAddAlbumKeyDic.ContainsKey(key))
            {
                defAlbumKey = _defAddAlbumKeyDic[key];
            }
            return defAlbumKey;
        }

        /// <summary>
        /// 添加删除照片
        /// </summary>
        public void AddRemovePhotos(int PhotoId, int AlbumKey)
        {
            // Ids are grouped per album key and duplicates are not filtered, so the same id can
            // appear more than once.
            if (removePhotos.ContainsKey(AlbumKey))
            {
                removePhotos[AlbumKey].Add(PhotoId);
            }
            else
            {
                List<int> list = new List<int>();
                list.Add(PhotoId);
                removePhotos.Add(AlbumKey, list);
            }
        }
        public void AddRemovePhotos(List<int> Photos, int AlbumKey)
        {
            if (removePhotos.ContainsKey(AlbumKey))
            {
                removePhotos[AlbumKey].AddRange(Photos);
            }
            else
            {
                List<int> list = new List<int>();
                list.AddRange(Photos);
                removePhotos.Add(AlbumKey, list);
            }
        }
        /// <summary>
        /// 获取删除相册
        /// </summary>
        /// <returns></returns>
        public List<int> GetRemoveAlbums()
        {
            if (removePhotos == null)
            {
                return null;
            }
            // A new list holding every album key that has photos queued for removal.
            return removePhotos.Keys.ToList<int>();
        }
        /// <summary>
        /// 获取删除照片
        /// // 相册内删除照片或者PhotoLibary中删除照片其实都是删除照片，并不是从相册中删除照片
        /// </summary>
        /// <returns></returns>
        public List<int> GetRemovePhotoList()
        {
            // Flattens all groups into one new list; an id queued under two albums appears twice.
            List<int> photolists = new List<int>();
            foreach (KeyValuePair<int, List<int>> dic in removePhotos)
            {
                photolists.AddRange(dic.Value);
            }
            return photolists;
        }
        /// <summary>
        /// 获取删除相册下的照片
        /// </summary>
        /// <param name="AlbumKey"></param>
        /// <returns></returns>
        public List<int> GetAlbumRemovePhotos(int AlbumKey)
        {
            // Returns the stored list itself, so changes made by the caller alter the queue;
            // returns null when nothing is queued for that album.
            if (removePhotos.ContainsKey(AlbumKey))
            {
                return removePhotos[AlbumKey];
            }
            return null;

        }

        /// <summary>
        /// Clears the delete queue and the delete and rename flags, and sets AlbumKey to 0. The
        /// sync-photo list, album details, IsCreateAlbums, the remembered default albums and the
        /// rename key and name are kept.
        /// </summary>
        public void ReleaseData()
        {
            //重命名状态设置为否，handle重命名相册后应马上设置为否
            IsDelAlbum = false;
            AlbumKey = 0;
            if (removePhotos != null)
            {
                removePhotos.Clear();
            }
            IsRenameAlbum = false;
        }
        /// <summary>
        /// 是否重命名相册
        /// </summary>
        public bool IsRenameAlbum { get; set; } = false;
        /// <summary>
        /// 重命名的相册Key
        /// </summary>
        public int RenameAlbumKey
        {
            get { return _renameAlbumKey; }
        }
        /// <summary>
        /// 重命名后的名字
        /// </summary>
        public string AlbumNewName
        {
            get { return _albumNewName; }
        }
        /// <summary>
        /// 设置需要更新的相册的KEY和相册的新名字
        /// </summary>
        /// <param name="albumKey"></param>
        /// <param name="newName"></param>
        public void SetRenameAlbum(int albumKey, string newName)
        {
            // Sets only the key and the new name; IsRenameAlbum has to be set separately, and both
            // values survive ReleaseData.
            _renameAlbumKey = albumKey;
            _albumNewName = newName;

        }
        private int _renameAlbumKey = 0;
        private string _albumNewName = "";
    }
}
