/*
 * Builds the updates list of the photo sync property list from two sources: the device's
 * PhotoLibrary.plist.lastsynced, copied into a local temp folder, and the device photo SQLite
 * database. CreatePlistHeadAndContent is the entry point. When the last-synced file holds an
 * updates list, UpdatePlistData edits it in place to drop removed albums and assets, rename an
 * album or append new assets; otherwise GetPhotoPlistDate rebuilds every asset and album entry
 * from the database. New assets come from the PhotoOperateInfo singleton and get sequential hex
 * UUIDs seeded from the value GetMaxZ_PKUUID finds. The SQLite connection is a shared field that
 * each phase opens with ConnectionDB and closes with CloseDB.
 */
using calriVio.Core.iPhoneData.Parsers.Photo;
using calriVio.Core.iPhoneData.Util;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using calriVio.Core.Sync.Model.SyncPlist;
using calriVio.Core.iPhoneData.Photo;
using calriVio.Utilities.Converts;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync
{
    /// <summary>
    /// The mode is read from PhotoOperateInfo once, in the constructor, and ReleaseData sets
    /// uuidList and RemoveAlbums to null at the end of CreatePlistHeadAndContent, so an instance
    /// serves one build; a later call would meet those lists as null.
    /// </summary>
    public class SyncPhotoPlistBuilder
    {
        private IPod _ipod;
        /// <summary>
        /// Every query method reads this field and expects it open. ConnectionDB replaces it with a
        /// new connection and CloseDB closes and disposes it, so queries must run between those two
        /// calls.
        /// </summary>
        protected SQLiteConnection _photoDataBaseConnection;
        /// <summary>
        /// Asset table named in the queries that take a table name; the constructor switches it to
        /// ZASSET for major version 14 and above. The pre-7 query branches name ZGENERICASSET
        /// directly instead.
        /// </summary>
        private string AssetTable = "ZGENERICASSET";
        #region 同步格式化，UUID赋值
        /// <summary>
        /// Greatest synced ZUUID, set by GetMaxZ_PKUUID as stored text or as an upper-case GUID
        /// string. Its last 12 characters seed new asset UUIDs, so it must be at least 12
        /// characters long when AddImageToDictionary or AddSyncPhotos runs, or Substring throws.
        /// </summary>
        private string _maxPhotoUUID = "";
        /// <summary>
        /// 设备中照片中最大的UUID值
        /// </summary>
        public string MaxPhotoUUID
        {
            get { return _maxPhotoUUID; }
            set { _maxPhotoUUID = value; }
        }
        private List<double> photoTimes = new List<double>();
        /// <summary>
        /// UUIDs already emitted as asset entries by CreatePhotoPlistDict in this build. It removes
        /// repeats across albums and the library, and CreateRandomNumber checks its candidates
        /// against it.
        /// </summary>
        private List<string> uuidList;
        #endregion
        //照片数据库全路径
        private string _photoDBPath = "";
        /// <summary>
        /// 照片数据库全路径
        /// </summary>
        public string PhotoDBPath {
            get { return _photoDBPath; }
            set { _photoDBPath = value; }
        }
        private string _cachesDBPath = "";
        /// <summary>
        /// When set, CreatePlistHeadAndContent copies this path into PhotoDBPath before a full
        /// rebuild, so GetPhotoPlistDate reads this database instead of extracting one from the
        /// device.
        /// </summary>
        public string CachesDBPath {
            get { return _cachesDBPath; }
            set { _cachesDBPath = value; }
        }

        Dictionary<string, string> _libraryDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Filled by QueryPhotoLibraryInfo with each photo UUID mapped to ZDIRECTORY combined with
        /// ZFILENAME; a UUID seen again keeps the later path. Nothing in this class clears it, so
        /// entries add up if the same dictionary is used for several builds.
        /// </summary>
        public Dictionary<string, string> LibraryDictionary {
            get { return _libraryDictionary; }
            set { _libraryDictionary = value; }
        }

        /// <summary>
        /// Mode flags set once by the constructor. An add run leaves all of them false; otherwise
        /// either IsRenameAlbum alone is true, or IsDelete is true with IsDeleteAlbum copied from
        /// PhotoOperateInfo. UpdatePlistData appends new assets only when IsDeleteAlbum,
        /// IsRenameAlbum and IsDelete are all false.
        /// </summary>
        bool IsAdd;
        bool IsDelete;
        bool IsDeleteAlbum;
        bool IsRenameAlbum;
        /// <summary>
        /// True when the device major version is 7 or above; it decides whether asset dictionaries
        /// carry exposureDate, originalFileName, hasVideoComplement and isFavorite.
        /// </summary>
        bool _isHighiOS = false;
        /// <summary>
        /// Database Z_PK keys of albums and photos to drop. They are taken from PhotoOperateInfo
        /// only in delete mode and stay null otherwise, and each use sits behind an IsDelete or
        /// IsDeleteAlbum test.
        /// </summary>
        List<int> RemoveAlbums;
        List<int> RemovePhotos;
        /// <summary>
        /// CreateAlbumDict gives this name to albums that have none. Because _isCreateDefaultAlbum
        /// is false, the default-album lookup and creation in AddImageToDictionary are skipped.
        /// </summary>
        public static readonly string _defaultAlbumName = "From PhoneTrans";
        public static readonly bool _isCreateDefaultAlbum = false;
        /// <summary>
        /// Picks the asset table from the device version, then fixes the mode from the
        /// PhotoOperateInfo singleton. isAdd wins over any pending rename or delete, and a pending
        /// rename wins over delete. Only delete mode copies the album and photo removal lists; the
        /// other modes leave them null.
        /// </summary>
        public SyncPhotoPlistBuilder(IPod ipod, bool isAdd)
        {
            _ipod = ipod;
            IsAdd = isAdd;
            if (ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version).Major >= 14)
            {
                AssetTable = "ZASSET";
            }
            PhotoOperateInfo photoOperate = PhotoOperateInfo.getInstence();
            if (isAdd)
            {
                IsDelete = false;
            }
            else
            {
                if (photoOperate.IsRenameAlbum)
                {
                    IsDelete = false;
                    IsRenameAlbum = true;
                }
                else
                {
                    IsDelete = true;
                    IsDeleteAlbum = photoOperate.IsDelAlbum;
                    RemoveAlbums = photoOperate.GetRemoveAlbums();
                    RemovePhotos = photoOperate.GetRemovePhotoList();
                }
            }
            // Starts empty so that CreatePhotoPlistDict and CreateRandomNumber see only this
            // build's UUIDs; ReleaseData sets it to null afterwards.
            uuidList = new List<string>();
            CheckDeviceIsNewSystem();
        }
        /// <summary>
        /// Sets _isHighiOS from the device major version. Any exception while parsing leaves it
        /// false, so an unreadable version gives the older, smaller asset dictionaries.
        /// </summary>
        void CheckDeviceIsNewSystem()
        {
            try
            {
                if (ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version).Major >= 7)
                {
                    _isHighiOS = true;
                }
                else
                {
                    _isHighiOS = false;
                }
            }
            catch
            {
                _isHighiOS = false;
            }
        }
        /// <summary>
        /// 获取同步图片的UUID
        /// </summary>
        /// <returns></returns>
        string GetPhotoLibraryUUID()
        {
            // Lookup order for the library UUID: libraryUUID from the last-synced plist, then
            // Z_UUID from the database metadata, and finally a new random GUID. The later steps
            // run only when _ipod is set, so with no device the result is the empty string from
            // the first step.
            string UUID = GetPlistPhotoLibraryUUID();
            if (string.IsNullOrEmpty(UUID) && _ipod != null)
            {
                UUID = GetSQliteLibraryUUID();
                if (string.IsNullOrEmpty(UUID))
                {
                    Guid puuid = Guid.NewGuid();
                    UUID = puuid.ToString();
                }
            }
            return UUID;
        }
        /// <summary>
        /// 从Plist中读取同步图库UUID
        /// </summary>
        /// <returns></returns>
        public string GetPlistPhotoLibraryUUID()
        {
            // Copies /Photos/Sync/PhotoLibrary.plist.lastsynced from the device into the session's
            // Photo/Temp folder and returns its libraryUUID. It returns an empty string when the
            // file is absent, the old local copy cannot be removed, the root is not a dictionary
            // or the key is missing; anything thrown is logged and also gives an empty string.
            string UUID = "";
            try
            {
                string deviceFile = "/Photos/Sync/PhotoLibrary.plist.lastsynced";
                string filePath = System.IO.Path.Combine(_ipod.Session.TempFilesPath, "Photo", "Temp");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                filePath = System.IO.Path.Combine(filePath, "PhotoLibrary.plist.lastsynced");
                // The local copy is deleted first so a file left by an earlier run is not read;
                // the steps below run only when FileTool.DeleteFile reports true.
                if (calriVio.Utilities.FileOperation.FileTool.DeleteFile(filePath, null))
                {
                    if (_ipod.FileSystem.FileExists(deviceFile))
                    {
                        _ipod.FileSystem.CopyFileFromDevice(deviceFile, filePath);
                        if (System.IO.File.Exists(filePath))
                        {
                            Dictionary<string, object> rootplist = calriVio.Utilities.Plist.PListReadWrite.readPlist(filePath) as Dictionary<string, object>;
                            if (rootplist != null)
                            {
                                if (rootplist.ContainsKey("libraryUUID"))
                                {
                                    UUID = rootplist["libraryUUID"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetPlistPhotoLibraryUUID Exception:" + ex.ToString());
            }
            return UUID;
        }
        /// <summary>
        /// 从数据库中读取UUID
        /// </summary>
        /// <returns></returns>
        private string GetSQliteLibraryUUID()
        {
            // Reads Z_UUID from the first Z_METADATA row. The finally block closes the connection,
            // so the caller always gets it back closed; errors are logged and give an empty
            // string.
            string UUID = "";

            try
            {
                // The photo database is extracted from the device only when no path is known yet,
                // and the path is kept in the field for the later phases.
                if (string.IsNullOrEmpty(_photoDBPath))
                {
                    ExtractDeviceDBFiles extractor = new ExtractDeviceDBFiles(_ipod, ExtractType.PhotoData);
                    extractor.StartExtract();
                    _photoDBPath = extractor.NativeDbPath;
                }
                if (ConnectionDB(_photoDBPath))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append("SELECT Z_UUID FROM Z_METADATA");
                    using (SQLiteCommand command = new SQLiteCommand(strBuilder.ToString(), _photoDataBaseConnection))
                    {
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                if (reader.Read())
                                {
                                    PhotoAlbumInfo albumItem = new PhotoAlbumInfo();
                                    // A null Z_UUID gives an empty string, which makes
                                    // GetPhotoLibraryUUID fall back to a new GUID.
                                    UUID = reader["Z_UUID"] != DBNull.Value ? reader["Z_UUID"].ToString() : "";
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            finally
            {
                CloseDB();
            }
            return UUID;
        }
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="DataBasePath"></param>
        /// <returns></returns>
        private bool ConnectionDB(string DataBasePath)
        {
            // Opens a new SQLite connection to DataBasePath in the shared field and returns true
            // on success; an empty path returns false without touching the field. When opening
            // fails, the field is disposed and replaced by another connection to the same path,
            // which is opened again, and the method returns true once that Open succeeds. An
            // exception from that second Open leaves this method.
            bool ret = false;
            try
            {
                if (!string.IsNullOrEmpty(DataBasePath))
                {
                    _photoDataBaseConnection = new SQLiteConnection("Data Source=" + DataBasePath + ";Version=3;");
                    _photoDataBaseConnection.Open();
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception e)
            {
                ret = false;
                _photoDataBaseConnection.Dispose();
                _photoDataBaseConnection = new SQLiteConnection("Data Source=" + DataBasePath + ";Version=3;");
                _photoDataBaseConnection.Open();
                ret = true;
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
            }
            return ret;
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        private void CloseDB()
        {
            // Closes and disposes the shared connection unless its state is already Closed. A
            // second call finds it Closed and does nothing; a null field raises an exception that
            // is caught and logged.
            try
            {
                if (_photoDataBaseConnection.State != System.Data.ConnectionState.Closed)
                {
                    _photoDataBaseConnection.Close();
                    _photoDataBaseConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("SnycPhotoPlist CloseDB Exception:" + ex.ToString());
            }
        }
        /// <summary>
        /// 获取设备中照片的UUID中的最大值
        /// </summary>
        private void GetMaxZ_PKUUID()
        {
            try
            {
                // Takes the greatest ZUUID among assets whose ZDIRECTORY contains Sync, compared
                // as SQLite compares the stored values. The connection must already be open;
                // errors are logged and leave MaxPhotoUUID unchanged.
                string sqlText = "SELECT max(ZUUID) FROM "+AssetTable+" WHERE Z_PK in ( SELECT z_pk FROM "+ AssetTable + " WHERE  ZDIRECTORY LIKE '%Sync%')";
                using (SQLiteCommand cmd = new SQLiteCommand(sqlText, _photoDataBaseConnection))
                {
                    object UUIDValue = cmd.ExecuteScalar();
                    // With no matching rows SQLite's max returns NULL, which ExecuteScalar hands
                    // back as DBNull.Value. Its ToString is empty, so that case takes the fixed
                    // default in the else branch.
                    if (UUIDValue != null && !string.IsNullOrEmpty(UUIDValue.ToString()) )
                    {
                        if (UUIDValue is string)
                        {
                            MaxPhotoUUID = UUIDValue.ToString();
                        }
                        else
                        {
                            //如果为byte[]时，则进行转换
                            byte[] byteGuid = UUIDValue as byte[];
                            // A 16-byte blob becomes an upper-case GUID string; new Guid(byte[])
                            // throws for any other length, which is logged and leaves MaxPhotoUUID
                            // as it was. The GUID constructor reads the first three groups
                            // little-endian, so the text does not list the bytes in stored order.
                            if (byteGuid != null && byteGuid.Length != 0)
                            {
                                try
                                {
                                    Guid puuid = new Guid(byteGuid);
                                    MaxPhotoUUID = puuid.ToString().ToUpper();
                                }
                                catch (Exception ex)
                                {
                                    Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                                }
                            }
                        }
                    }else
                    {
                        // Fixed default used when no synced asset exists. Its last 12 characters,
                        // 000000000066, parse as hex 0x66 = 102, so the counter starts at 103 (hex
                        // 67) and the first new asset UUID ends in 68.
                        MaxPhotoUUID = "00000000-0000-0000-0000-000000000066";
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetMaxZ_PKUUID from mediaLibrary! Message:" + ex.Message);
            }
        }

        /// <summary>
        /// Turns each available album model into an Album dictionary and leaves out unavailable
        /// ones. subclass is the AlbumType's GetHashCode, and Enum.GetHashCode hashes the
        /// underlying value, which for an int is the value itself; AddSyncPhotos compares against
        /// the same number. assetUUIDs is a new List&lt;object&gt; copied from Child, so an album
        /// with no photos still gets an empty array.
        /// </summary>
        List<object> CreateAlbumPlist(List<calriVio.Core.Sync.Model.SyncPlist.SyncPhotoAlbumModel> albums)
        {
            List<object> list = new List<object>();

            foreach (var album in albums)
            {
                if (album.IsAvailable)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("albumName", album.AlbumName);
                    dic.Add("itemType", "Album");
                    dic.Add("subclass", album.AlbumType.GetHashCode());
                    dic.Add("uuid", album.AlbumUUID);
                    dic.Add("albumKey", album.AlbumKey);
                    dic.Add("assetUUIDs", album.Child.OfType<object>().ToList());
                    list.Add(dic);
                }
            }
            return list;
        }


        /// <summary>
        /// 查询所有照片相册
        /// </summary>
        /// <returns>相册列表</returns>
        private List<PhotoAlbumInfo> QueryAlbumList()
        {
            var strBuilder = new StringBuilder();
            // Reads only rows with ZKIND 1550 or 1552, in key order; later code treats 1552 as the
            // photo stream album and the other rows as user albums. Null columns become 0 or empty
            // text.
            strBuilder.Append("SELECT Z_PK,ZTITLE,ZUUID,ZKIND FROM ZGENERICALBUM WHERE ZKIND =1550 OR ZKIND = 1552 order by Z_PK asc");
            List<PhotoAlbumInfo> list = new List<PhotoAlbumInfo>();
            using (SQLiteCommand command = new SQLiteCommand(strBuilder.ToString(), _photoDataBaseConnection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        PhotoAlbumInfo albumItem = new PhotoAlbumInfo();
                        albumItem.Zkey = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                        albumItem.AlbumName = reader["ZTITLE"] != DBNull.Value ? reader["ZTITLE"].ToString() : "";
                        // ZUUID can come back as text or as a blob. A 16-byte blob becomes an
                        // upper-case GUID string; a blob of any other length throws in new Guid,
                        // and the catch then sets PhotoUUID to empty.
                        object objguid = reader["ZUUID"] != DBNull.Value ? reader["ZUUID"] : null;
                        if (objguid != null)
                        {
                            try
                            {
                                if (objguid is string)
                                {
                                    albumItem.PhotoUUID = objguid.ToString();
                                }
                                else //如果为byte[]时，则进行转换
                                {
                                    byte[] byteGuid = objguid as byte[];
                                    if (byteGuid != null && byteGuid.Length != 0)
                                    {
                                        Guid uuid = new Guid(byteGuid);
                                        albumItem.PhotoUUID = uuid.ToString().ToUpper();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                albumItem.PhotoUUID = "";
                                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                            }
                        }
                        albumItem.AlbumKIND = reader["ZKIND"] != DBNull.Value ? Convert.ToInt32(reader["ZKIND"]) : 0;
                        list.Add(albumItem);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取照片相册的字典
        /// </summary>
        /// <returns></returns>
        private List<object> GetPhotoPlistDate()
        {
            // Full rebuild. It extracts the photo database when no path is set, then, if the
            // database opens, gathers asset dictionaries for album photos and library photos,
            // builds album models, adds the new sync photos and returns assets followed by albums.
            // If the database does not open, the list comes back empty and
            // CreatePlistHeadAndContent reports failure.
            if (string.IsNullOrEmpty(_photoDBPath))
            {
                ExtractDeviceDBFiles extractor = new ExtractDeviceDBFiles(_ipod, ExtractType.PhotoData);
                extractor.StartExtract();
                _photoDBPath = extractor.NativeDbPath;
                // The extracted path is also recorded on the PhotoUUIDTools singleton.
                PhotoUUIDTools.getInstance().PhotoDBPath = _photoDBPath;
            }

            List<object> dataList = new List<object>();
            List<SyncPhotoAlbumModel> albumList = new List<SyncPhotoAlbumModel>();

            List<object> PhotoStreamList = new List<object>();
            if (ConnectionDB(_photoDBPath))
            {
                // get max uuid value
                GetMaxZ_PKUUID();
                //获取照片相册PK
                List<PhotoAlbumInfo> albumQueryList = QueryAlbumList();
                // The album-based work runs only when at least one album row exists; otherwise
                // albumList stays empty and only the new photos are processed.
                if (albumQueryList != null && albumQueryList.Count > 0)
                {
                    Trace.TraceInformation("Query PhotoDataBase Album");

                    //获取删除的非PS照片
                    if (IsDeleteAlbum)
                    {
                        // Albums queued for deletion are dropped from the in-memory list only, so
                        // they get no album entry and their photos are not gathered below; a row
                        // with key 0 is never removed.
                        foreach (var Album in RemoveAlbums)
                        {
                            var temova = albumQueryList.Find(o => o.Zkey == Album);
                            if (temova != null && temova.Zkey != 0)
                            {
                                albumQueryList.Remove(temova);
                            }
                        }
                    }
                    if (IsRenameAlbum)
                    {
                        PhotoOperateInfo photoOperate = PhotoOperateInfo.getInstence();
                        // The rename changes only the in-memory title, so the album entry written
                        // later carries AlbumNewName.
                        var album = albumQueryList.Find(o => o.Zkey == photoOperate.RenameAlbumKey);
                        if (album != null && album.Zkey != 0)
                        {
                            album.AlbumName = photoOperate.AlbumNewName;
                        }
                    }
                    Dictionary<string, List<PhotoInfo>> albumDicList = new Dictionary<string, List<PhotoInfo>>();
                    // Kind 1552 is left out here because CreateAlbumDictionary fills that album
                    // from every other album plus the library list.
                    List<PhotoAlbumInfo> photoAlbumList = albumQueryList.FindAll(p => p.AlbumKIND != 1552);
                    if (photoAlbumList != null && photoAlbumList.Count > 0)
                    {
                        foreach (PhotoAlbumInfo album in photoAlbumList)
                        {
                            // An empty key query means no join table matched this device version,
                            // and the album stays out of albumDicList. An album whose query
                            // returns no rows is still recorded with an empty list, so
                            // CreateAlbumDictionary emits it without children.
                            string queryKeyString = QueryDevicePhotoKeyList(album.Zkey.ToString());
                            if (!string.IsNullOrEmpty(queryKeyString))
                            {
                                List<PhotoInfo> albumQueryItem = QueryPhotoInfoList(queryKeyString);
                                if (albumQueryItem != null && albumQueryItem.Count > 0)
                                {
                                    albumDicList.Add(album.Zkey.ToString(), albumQueryItem);
                                    //创建相册照片的字典集合
                                    List<object> AlbumImageList = CreatePhotoPlistDict(albumQueryItem);
                                    if (AlbumImageList != null && AlbumImageList.Count > 0)
                                    {
                                        // CreatePhotoPlistDict skips UUIDs already in uuidList, so
                                        // a photo that sits in several albums is emitted only
                                        // once.
                                        PhotoStreamList.AddRange(AlbumImageList);
                                    }
                                }
                                else
                                {
                                    albumQueryItem = new List<PhotoInfo>();
                                    albumDicList.Add(album.Zkey.ToString(), albumQueryItem);
                                }
                            }
                        }
                    }
                    Trace.TraceInformation("Query PhotoDataBase Photo Library");
                    //查询全部照片
                    List<PhotoInfo> psPhotoList = QueryPhotoLibraryInfo();
                    // QueryPhotoLibraryInfo also clears and refills PhotoUUIDTools.PhotoUUID and
                    // fills LibraryDictionary. Its photos follow the album photos in the asset
                    // list, minus any UUID already emitted.
                    if (psPhotoList != null && psPhotoList.Count > 0)
                    {
                        //创建全局照片字典值
                        List<object> globalImageList = CreatePhotoPlistDict(psPhotoList);
                        if (globalImageList != null && globalImageList.Count > 0)
                        {
                            PhotoStreamList.AddRange(globalImageList);
                        }
                    }
                    // CreateAlbumDictionary receives the filtered, possibly renamed album rows,
                    // the per-album photo lists and the library photos.
                    Trace.TraceInformation("Create Album Dictionary");
                    //创建相册的字典值
                    albumList = CreateAlbumDictionary(albumQueryList, albumDicList, psPhotoList);
                }
                // write to get exists photos uuid from database
                PhotoUUIDTools.getInstance().QuickAllPhotosUUIDs(_photoDataBaseConnection,_ipod);
                // QuickAllPhotosUUIDs receives the still-open connection, so it must run before
                // this close; AddImageToDictionary afterwards needs no database.
                CloseDB();
                // New sync photos are inserted at the front of PhotoStreamList and their UUIDs are
                // added to the album models, so this call must come before CreateAlbumPlist.
                AddImageToDictionary(PhotoStreamList, albumList);
                // Final order: new assets, album photo assets, library assets, then one entry per
                // available album.
                dataList.AddRange(PhotoStreamList);
                dataList.AddRange(CreateAlbumPlist(albumList));
            }
            return dataList;

        }
        /// <summary>
        /// 查询设备照片相册中照片的KEY值 并写入到临时文件中
        /// </summary>
        /// <param name="AlbumKey"></param>
        private string QueryDevicePhotoKeyList(string AlbumKey)
        {
            // Builds, but does not run, the SQL that lists the asset keys of one album;
            // QueryPhotoInfoList nests the text inside IN (...). Join table and column names
            // differ by major version. Versions 5, 6 and 7 use fixed names, while 8 and above
            // probe sqlite_master with CheckTableNameisExist and use the first name found. The
            // result is an empty string when no branch appends anything, for example a major
            // version below 5, or 14 and above without a Z_26ASSETS table.
            StringBuilder strBuilder = new StringBuilder();
            Version deviceVersion = ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version);

            if (deviceVersion.Major == 6)
            {
                strBuilder.Append("SELECT Z_14ASSETS FROM Z_8ASSETS WHERE Z_8ALBUMS=");
                strBuilder.Append(AlbumKey);
            }
            else if (deviceVersion.Major == 5)
            {
                strBuilder.Append("SELECT Z_11ASSETS FROM Z_6ASSETS WHERE Z_6ALBUMS=");
                strBuilder.Append(AlbumKey);
            }
            else if (deviceVersion.Major == 7)
            {
                strBuilder.Append("SELECT Z_17ASSETS FROM Z_11ASSETS WHERE Z_11ALBUMS=");
                strBuilder.Append(AlbumKey);
            }

            else if (deviceVersion.Major == 8)
            {
                if (CheckTableNameisExist("Z_17ASSETS"))
                {
                    strBuilder.Append("SELECT Z_24ASSETS FROM Z_17ASSETS WHERE Z_17ALBUMS=");
                }
                else if (CheckTableNameisExist("Z_16ASSETS"))
                {
                    strBuilder.Append("SELECT Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=");
                }
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append(AlbumKey);
                }
            }

            else if (deviceVersion.Major == 9)
            {
                if (CheckTableNameisExist("Z_16ASSETS"))
                {
                    strBuilder.Append("SELECT Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=");
                }
                else if (CheckTableNameisExist("Z_15ASSETS"))
                {
                    strBuilder.Append("SELECT Z_22ASSETS FROM Z_15ASSETS WHERE Z_15ALBUMS=");
                }
                else
                {
                    strBuilder.Append("SELECT Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=");
                }
                strBuilder.Append(AlbumKey);
            }

            else if (deviceVersion.Major >= 10 && deviceVersion.Major < 14)
            {
                // The tables are probed in this order and the first one that exists decides the
                // query.
                if (CheckTableNameisExist("Z_18ASSETS"))
                {
                    strBuilder.Append("SELECT Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
                else if (CheckTableNameisExist("Z_19ASSETS"))
                {
                    strBuilder.Append("SELECT Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
                else if (CheckTableNameisExist("Z_20ASSETS"))
                {
                    strBuilder.Append("SELECT Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
                else if (CheckTableNameisExist("Z_23ASSETS"))
                {
                    strBuilder.Append("SELECT Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
                else if (CheckTableNameisExist("Z_25ASSETS"))
                {
                    strBuilder.Append("select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
                else if (CheckTableNameisExist("Z_26ASSETS"))
                {
                    strBuilder.Append("select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
            }else if(deviceVersion.Major >= 14)
            {
                if (CheckTableNameisExist("Z_26ASSETS"))
                {
                    strBuilder.Append("select Z_3ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=");
                    strBuilder.Append(AlbumKey);
                }
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// 查询照片流相册KEY值
        /// </summary>
        /// <returns></returns>
        private int QueryPsAlbumKey()
        {
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append("SELECT Z_PK FROM ZGENERICALBUM WHERE Z_ENT=(SELECT Z_ENT FROM Z_PRIMARYKEY WHERE Z_NAME ='PhotoStreamAlbum')");
            int PsAlbumKey = 0;
            using (SQLiteCommand command = new SQLiteCommand(strbuilder.ToString(), _photoDataBaseConnection))
            {
                //KEY值可能查询不到
                object key = command.ExecuteScalar();
                PsAlbumKey = key != null ? Convert.ToInt32(key) : 0;
            }
            return PsAlbumKey;
        }
        /// <summary>
        /// 相机胶卷相册KEY值
        /// </summary>
        /// <returns></returns>
        private int QueryCrAlbumKey()
        {
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append("SELECT Z_PK FROM ZGENERICALBUM WHERE ZKIND =1000");
            int PsAlbumKey = 0;
            using (SQLiteCommand command = new SQLiteCommand(strbuilder.ToString(), _photoDataBaseConnection))
            {
                //KEY值可能查询不到
                object key = command.ExecuteScalar();
                PsAlbumKey = key != null ? Convert.ToInt32(key) : 0;
            }
            return PsAlbumKey;
        }
        /// <summary>
        /// 查询照片流照片
        /// </summary>
        /// <returns></returns>
        private List<PhotoInfo> QueryPhotoLibraryInfo()
        {
            // Returns library photos: rows with ZSAVEDASSETTYPE 256 that have a directory and a
            // file name, ordered by ZDATECREATED, leaving out keys listed in RemovePhotos in
            // delete mode. As side effects it rebuilds the shared PhotoUUIDTools.PhotoUUID list
            // and records each photo's relative path in LibraryDictionary. Query errors are
            // logged, and the photos read up to that point are returned.
            bool isHighiOS = false;
            StringBuilder strBuilder = new StringBuilder();
            if (ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version).Major >= 7)
            {
                isHighiOS = true;
            }
            if (isHighiOS)
            {
                // Column order matters: index 2 is ZDATECREATED and index 3 is ZMODIFICATIONDATE,
                // and both are read by position below.
                strBuilder.Append(@"select a.Z_PK,ZUUID,ZDATECREATED,ZMODIFICATIONDATE,ZORIGINALFILENAME,ZFILENAME,ZDIRECTORY 
                                FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED");
            }
            else
            {
                // In the older query index 2 is ZMODIFICATIONDATE, and there is no creation date
                // or original file name.
                strBuilder.Append(@"select a.Z_PK,ZUUID,ZMODIFICATIONDATE,ZFILENAME,ZDIRECTORY 
                                FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED");
            }

            PhotoUUIDTools photoTools = PhotoUUIDTools.getInstance();
            if (photoTools.PhotoUUID != null)
            {
                // The shared UUID list is cleared before the read, so afterwards it holds only the
                // photos this query keeps.
                photoTools.PhotoUUID.Clear();
            }
            List<PhotoInfo> list = new List<PhotoInfo>();
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(strBuilder.ToString(), _photoDataBaseConnection))
                {
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                PhotoInfo photoItem = new PhotoInfo();
                                int photoKey = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                // Rows with a null or zero key are skipped. List<int>.Find returns
                                // 0 when nothing matches, so Find(...) == 0 means the key is not
                                // queued for removal.
                                if (photoKey != 0)
                                {
                                    //判断是否为移除的PS照片
                                    if ((!IsDelete) || (RemovePhotos == null) || (RemovePhotos.Find(p => p == photoKey) == 0))
                                    {
                                        photoItem.PhotoKeys = photoKey;
                                        try
                                        {
                                            object objguid = reader["ZUUID"] != DBNull.Value ? reader["ZUUID"] : null;
                                            if (objguid != null)
                                            {
                                                if (objguid is string)
                                                {
                                                    photoItem.PhotoUUID = objguid.ToString();
                                                }
                                                else
                                                {
                                                    byte[] byteGuid = objguid as byte[];
                                                    if (byteGuid != null && byteGuid.Length != 0)
                                                    {
                                                        Guid uuid = new Guid(byteGuid);
                                                        photoItem.PhotoUUID = uuid.ToString().ToUpper();
                                                    }
                                                }
                                            }
                                            // Find returns null when the UUID is absent, so each
                                            // UUID is added once; a null PhotoUUID also passes
                                            // this test, every time.
                                            if (string.IsNullOrEmpty(photoTools.PhotoUUID.Find(p => p == photoItem.PhotoUUID)))
                                            {
                                                photoTools.PhotoUUID.Add(photoItem.PhotoUUID);
                                            }
                                            if (isHighiOS)
                                            {
                                                // GetDecimal converts the stored date. If it throws,
                                                // the catch below logs the error and the item is
                                                // still added with the fields read so far.
                                                photoItem.CreateDate = reader.GetDecimal(2); //创建日期
                                                photoItem.ModificationDate = reader.GetDecimal(3);
                                                //判断原始文件名是否存在
                                                photoItem.FileName = reader["ZORIGINALFILENAME"] != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : null;
                                            }
                                            else
                                            {
                                                photoItem.ModificationDate = reader.GetDecimal(2);
                                            }

                                            string fileName = reader["ZFILENAME"] != DBNull.Value ? reader["ZFILENAME"].ToString() : null;
                                            string directory = reader["ZDIRECTORY"] != DBNull.Value ? reader["ZDIRECTORY"].ToString() : null;
                                            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(directory))
                                            {
                                                string filePath = Path.Combine(directory, fileName);
                                                // A later row with the same UUID overwrites the
                                                // earlier path. A null PhotoUUID makes ContainsKey
                                                // throw, and the catch logs it.
                                                if (!LibraryDictionary.ContainsKey(photoItem.PhotoUUID))
                                                {
                                                    LibraryDictionary.Add(photoItem.PhotoUUID, filePath);
                                                }
                                                else
                                                {
                                                    LibraryDictionary[photoItem.PhotoUUID] = filePath;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                                        }
                                        list.Add(photoItem);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Trace.TraceInformation(string.Format("Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            return list;
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        private bool CheckTableNameisExist(string tableName)
        {
            // Returns true when sqlite_master lists any schema object, not only a table, with
            // exactly this name; the name is passed as a parameter.
            using (SQLiteCommand command = new SQLiteCommand("select name from sqlite_master where name = @name", _photoDataBaseConnection))
            {
                command.Parameters.AddWithValue("@name", tableName);
                string tablename = "";
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tablename = reader["name"] != DBNull.Value ? reader["name"].ToString() : "";
                    }
                }
                if (!string.IsNullOrEmpty(tablename))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 查询设备中照片Key
        /// </summary>
        /// <param name="QueryTableName"></param>
        /// <param name="WhereName"></param>
        /// <param name="AlbumKey"></param>
        /// <param name="PhotoKeyName"></param>
        /// <returns></returns>
        private List<int> QueryPhotoKeyList(string QueryTableName, string WhereName, string AlbumKey, string PhotoKeyName)
        {

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT * FROM ");
            strBuilder.Append(QueryTableName);
            strBuilder.Append(" WHERE ");
            strBuilder.Append(WhereName);
            strBuilder.Append(" = ");
            strBuilder.Append(AlbumKey);
            string queryText = strBuilder.ToString();
            List<int> list = new List<int>();
            using (SQLiteCommand command = new SQLiteCommand(queryText, _photoDataBaseConnection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            //获取照片的Key值
                            int Photokey = reader[PhotoKeyName] != DBNull.Value ? Convert.ToInt32(reader[PhotoKeyName]) : 0;
                            if (Photokey != 0)
                            {
                                // 如果是删除PS照片，判断除在删除PS照片列表中的其他PS照片
                                if (IsDelete && RemovePhotos != null)
                                {
                                    if (RemovePhotos.Find(p => p == Photokey) == 0)
                                    {
                                        list.Add(Photokey);
                                    }
                                }
                                else
                                {
                                    list.Add(Photokey);
                                }
                            }
                        }
                    }
                    return list;
                }
            }
        }
        /// <summary>
        /// 查询相册图片信息
        /// </summary>
        /// <param name="queryKeySql"></param>
        /// <returns></returns>
        private List<PhotoInfo> QueryPhotoInfoList(string queryKeySql)
        {
            //key 用于获取照片Uuid
            List<PhotoInfo> list = new List<PhotoInfo>();
            bool isHighiOS = false;
            Version deviceVersion = ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version);
            Version targetVersion = new Version("7.0.0");
            // The wider query, with creation date and original file name, is chosen only when the
            // version is strictly greater than 7.0.0.
            if (deviceVersion > targetVersion)
            {
                isHighiOS = true;
            }
            else
            {
                isHighiOS = false;
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Clear();
            if (isHighiOS)
            {
                // queryKeySql from QueryDevicePhotoKeyList becomes the subquery inside IN (...).
                // The inner join with ZADDITIONALASSETATTRIBUTES drops assets that have no
                // attributes row.
                strBuilder.Append("SELECT a.Z_PK,ZUUID,ZDATECREATED,ZMODIFICATIONDATE,ZORIGINALFILENAME FROM " + AssetTable + " as a,ZADDITIONALASSETATTRIBUTES as b WHERE a.Z_PK in (");
                strBuilder.Append(queryKeySql);
                strBuilder.Append(") and a.ZADDITIONALATTRIBUTES=b.Z_PK");
            }
            else
            {
                strBuilder.Append("SELECT Z_PK,ZUUID,ZMODIFICATIONDATE FROM ZGENERICASSET WHERE Z_PK in (");
                strBuilder.Append(queryKeySql);
                strBuilder.Append(")");
            }
            //该查询正常情况下附件表和图片表总有一条数据，为保险起见处理为maybe
            using (SQLiteCommand command = new SQLiteCommand(strBuilder.ToString(), _photoDataBaseConnection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {

                    //判断是否删除PS中照片
                    while (reader.Read())
                    {
                        int Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                        // Keeps rows whose key is not in RemovePhotos: Find returns 0 when there
                        // is no match, so an absent key passes. A null Z_PK becomes 0 and is kept.
                        if ((!IsDelete) || (RemovePhotos == null) || RemovePhotos.Find(p => p == Z_PK) <= 0)
                        {
                            PhotoInfo item = new PhotoInfo();
                            item.PhotoKeys = Z_PK;
                            try
                            {
                                object objguid = reader["ZUUID"] != DBNull.Value ? reader["ZUUID"] : null;
                                if (objguid != null)
                                {
                                    if (objguid is string)
                                    {
                                        item.PhotoUUID = objguid.ToString();
                                    }
                                    else //如果为byte[]时，则进行转换
                                    {
                                        byte[] byteGuid = objguid as byte[];
                                        if (byteGuid != null && byteGuid.Length != 0)
                                        {
                                            Guid uuid = new Guid(byteGuid);
                                            item.PhotoUUID = uuid.ToString().ToUpper();
                                        }
                                    }
                                }
                                if (isHighiOS)
                                {
                                    item.CreateDate = reader.GetDecimal(2); //创建日期
                                    item.ModificationDate = reader.GetDecimal(3);
                                    item.FileName = reader["ZORIGINALFILENAME"] != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : null;
                                }
                                else
                                {
                                    item.ModificationDate = reader.GetDecimal(2);
                                }

                            }
                            catch (Exception ex)
                            {
                                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                            }
                            // Items are added even when reading a field failed, so entries may
                            // lack a UUID or dates.
                            list.Add(item);
                        }
                    }
                    return list;
                }
            }
        }
        /// <summary>
        /// 创建同步所需要的plist
        /// </summary>
        /// <param name="sourcePlistPath">源sqlite库中Photo.sqlite中Backup文件路径</param>
        /// <returns></returns>
        public bool CreatePlistHeadAndContent(string sourcePlistPath)
        {
            // Entry point. If the device's last-synced plist has an updates list, UpdatePlistData
            // edits that list and the whole root is written to sourcePlistPath, keeping its other
            // keys; if the database cannot be opened, the list is written unchanged. Otherwise a
            // new root is written with libraryKind Folder, libraryUUID and a rebuilt updates list.
            // Returns false when no library UUID is found, the rebuild yields nothing or writing
            // throws. ReleaseData runs on both paths.
            bool ret = false;

            Dictionary<string, object> localRootDict = ReadPhotoLibraryLastPlist();
            List<object> localUpdates = null;
            if (localRootDict != null && localRootDict.ContainsKey("updates"))
            {
                localUpdates = localRootDict["updates"] as List<object>;
            }

            if (localUpdates != null)
            {
                Trace.TraceInformation("CreatePlistHeadAndContent By Plist Create");
                if (localUpdates != null)
                {
                    // update local plist
                    UpdatePlistData(localUpdates);
                    // write plist from memory
                    PListReadWrite.WritePlist(localRootDict, sourcePlistPath);
                    ret = true;
                }
                ReleaseData();
            }
            else
            {
                Dictionary<string, object> rootDictionary = new Dictionary<string, object>();
                rootDictionary.Add("libraryKind", "Folder");
                string libraryUUID = GetPhotoLibraryUUID();
                if (!string.IsNullOrEmpty(libraryUUID))
                {
                    rootDictionary.Add("libraryUUID", libraryUUID);
                    // A caches database, when given, is used for the rebuild in place of any
                    // extracted photo database.
                    if (!string.IsNullOrEmpty(CachesDBPath))
                    {
                        //有cachesDb时优先使用cachesDb
                        PhotoDBPath = CachesDBPath;
                    }
                    List<object> dataList = null;
                    // An exception from GetPhotoPlistDate is logged after the connection is closed
                    // and is then handled like an empty result.
                    try
                    {
                        dataList = GetPhotoPlistDate();
                    }
                    catch (Exception ex)
                    {
                        //可能数据库没有打开，导致GetPhotoPlistDate()报错
                        CloseDB();
                        Trace.TraceInformation("CreatePlistHeadAndContent GetPhotoPlistDate Exception:" + ex.ToString());
                    }
                    if (dataList == null || dataList.Count == 0)
                    {
                        Trace.TraceInformation("Updates Data Is Null.");
                        ret = false;
                    }
                    else
                    {
                        try
                        {
                            rootDictionary.Add("updates", dataList);
                            // The plist is first written to a GUID-named file in the target's
                            // folder, then copied to sourcePlistPath, and the temporary file is
                            // deleted.
                            string plistSourcePath = System.IO.Path.Combine(Directory.GetParent(sourcePlistPath).FullName, Guid.NewGuid().ToString());
                            PListReadWrite.WritePlist(rootDictionary, plistSourcePath);
                            if (File.Exists(sourcePlistPath))//否则覆盖原来的文件
                            {
                                if (new FileInfo(sourcePlistPath).CreationTime < DateTime.Now)//否则覆盖原来的文件
                                {
                                    File.Copy(plistSourcePath, sourcePlistPath, true);
                                }
                            }
                            else
                            {
                                File.Copy(plistSourcePath, sourcePlistPath);
                            }
                            File.Delete(plistSourcePath);
                            ret = true;
                            if (dataList != null)
                            {
                                dataList.Clear();
                            }
                            if (rootDictionary != null)
                            {
                                rootDictionary.Clear();
                                rootDictionary = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            ret = false;
                            Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                        }
                    }
                }
                else
                {
                    ret = false;
                    Trace.TraceInformation("Create Plist Dictionary Failed, LibraryUUID is null.");
                }
                // Runs after every outcome of the rebuild path and leaves uuidList, RemoveAlbums
                // and photoTimes null.
                ReleaseData();
            }
            return ret;
        }
        /// <summary>
        /// 释放数据
        /// </summary>
        void ReleaseData()
        {
            // Clears the per-build lists and sets them to null; RemovePhotos is left as it is.
            if (uuidList != null)
            {
                uuidList.Clear();
                uuidList = null;
            }

            if (RemoveAlbums != null)
            {
                RemoveAlbums.Clear();
                RemoveAlbums = null;
            }

            if (photoTimes != null)
            {
                photoTimes.Clear();
                photoTimes = null;
            }
        }

        /// <summary>
        /// 添加照片到集合
        /// </summary>
        /// <param name="PhotosData"></param>
        /// <param name="existsAlbums"></param>
        void AddImageToDictionary(List<object> PhotosData, List<SyncPhotoAlbumModel> existsAlbums)
        {
            // Adds one asset dictionary per photo in PhotoOperateInfo.SyncPhotoList to the front
            // of PhotosData. The photo's new UUID is stored as its AssetId, added to the photo
            // stream album's Child and added to the user album named by the photo's group. Returns
            // at once when there is nothing to sync. Expects MaxPhotoUUID to be at least 12
            // characters.
            PhotoOperateInfo photoOperate = PhotoOperateInfo.getInstence();
            if (photoOperate.SyncPhotoList == null || photoOperate.SyncPhotoList.Count == 0)
            {
                Trace.TraceWarning("there is no photo need to create sync plist");
                return;
            }
            string photoUUID = "";
            string albumUUID = "";
            string maxphotoUUID = "";
            // The last 12 characters are parsed as hex; for example, a value ending in
            // 000000000066 gives 0x66 = 102. More than eight significant hex digits overflow
            // Int32, and in that case the start comes from CreateRandomNumber.
            string maxNumberString = MaxPhotoUUID.Substring(MaxPhotoUUID.Length - 12, 12);
            if (!string.IsNullOrEmpty(maxNumberString))
            {
                int intNumber = 0;
                try
                {
                    intNumber = Convert.ToInt32(maxNumberString, 16);
                }
                catch
                {
                    CreateRandomNumber(uuidList, ref intNumber);
                }
                // The counter starts one above the maximum and is kept as upper-case hex without
                // padding: 102 + 1 = 103, written 67.
                intNumber++;
                maxphotoUUID = intNumber.ToString("X");
            }
            // Adjusts CreateDateTime on the shared photo models before any timestamp is taken from
            // them below.
            DetectionPhotoTime(photoOperate.SyncPhotoList);
            bool isVideo = false;
            List<string> _supportVideoFormat = null;
            // Video flags are set only when the device object allows importing videos to photos
            // and supplies its format list.
            if (_ipod?.iPhoneObject?.IsImportVideoToPhoto == true)
            {
                isVideo = true;
                _supportVideoFormat = _ipod.iPhoneObject.GetPhotoSupportVideoFormat();
            }
            for (int i = 0; i < photoOperate.SyncPhotoList.Count; i++)
            {
                var itemPhoto = photoOperate.SyncPhotoList[i];
                if (itemPhoto?.PhotoLists == null)
                {
                    continue;
                }
                for (int j = 0; j < itemPhoto.PhotoLists.Count; j++)
                {
                    PhotoModel photoItem = itemPhoto.PhotoLists[j];
                    if (photoItem == null)
                    {
                        continue;
                    }
                    bool isVideoItem = false;
                    // albumUUID is taken from the counter before it advances and photoUUID after,
                    // and the counter then advances once more. From a counter at 67 the album
                    // candidate ends in 67 and the photo ends in 68; the next photo continues from 69.
                    albumUUID = CreatePhotoUUID(maxphotoUUID);
                    maxphotoUUID = CreateNewUUID(maxphotoUUID);
                    photoUUID = CreatePhotoUUID(maxphotoUUID);
                    maxphotoUUID = CreateNewUUID(maxphotoUUID);
                    //create photostream dict
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("caption", "");
                    string fileExte = System.IO.Path.GetExtension(photoItem.FileName);
                    if (string.IsNullOrEmpty(fileExte))
                    {
                        fileExte = System.IO.Path.GetExtension(photoItem.PhotoPath);
                    }
                    if (isVideo && _supportVideoFormat != null)
                    {
                        // The lower-cased extension, with the leading dot that Path.GetExtension
                        // returns, is matched against the device's list; the file name is tried
                        // first, then the photo path.
                        isVideoItem = _supportVideoFormat.FirstOrDefault(p => p == fileExte?.ToLower()) != null;
                    }
                    dict.Add("isVideo", isVideoItem);
                    dict.Add("itemType", "Asset");
                    dict.Add("latitude", Double.PositiveInfinity);
                    dict.Add("longitude", Double.PositiveInfinity);
                    // Device offset in seconds, which GetTimeStampFromDate subtracts from each
                    // timestamp.
                    long timeZone = _ipod.DeviceInfo.TimeZoneOffsetFromUTC;
                    try
                    {
                        string fileNamet = photoItem.FileName;
                        if (string.IsNullOrEmpty(fileNamet))
                        {
                            fileNamet = System.IO.Path.GetFileName(photoItem.PhotoPath);
                        }
                        if (!string.IsNullOrEmpty(fileNamet))
                        {
                            dict.Add("originalFileName", fileNamet);
                        }
                        // Both dates come from CreateDateTime, so modificationDate and
                        // exposureDate are equal for new photos.
                        DateTime modifyDate = photoItem.CreateDateTime;
                        DateTime createDate = photoItem.CreateDateTime;
                        if (_isHighiOS)
                        {
                            double modificationDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                            dict.Add("modificationDate", modificationDateStamp);
                            double createDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                            dict.Add("exposureDate", createDateStamp);
                            dict.Add("hasVideoComplement", false);
                            dict.Add("isFavorite", false);
                        }
                        else
                        {
                            double modificationDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                            dict.Add("modificationDate", modificationDateStamp);
                        }
                    }
                    catch
                    {
                        // If anything above throws, the entry is given a modificationDate from the
                        // current time.
                        DateTime nowDate = DateTime.Now;
                        double modificationDateStamp = GetTimeStampFromDate(nowDate, timeZone);
                        dict.Add("modificationDate", modificationDateStamp);
                    }
                    dict.Add("uuid", photoUUID);
                    // Inserting at index 0 puts new assets ahead of existing ones in reverse
                    // order: photos A then B give [B, A, ...].
                    PhotosData.Insert(0, dict);
                    photoItem.AssetId = photoUUID;
                    // Every new photo joins the MyPhotoStreamAlbum model, which is built from a
                    // kind 1552 album row, when that model exists.
                    existsAlbums.Find(p => p.AlbumType == AlbumType.MyPhotoStreamAlbum)?.Child.Add(photoUUID);
                    if (!string.IsNullOrEmpty(itemPhoto.AlbumName))
                    {
                        // Only user albums with exactly the same name match. When none matches, a
                        // new UserAlbum carrying albumUUID and the photo's UUID is appended;
                        // otherwise the photo's UUID is added to the found album. A group with no
                        // AlbumName joins only the photo stream album.
                        SyncPhotoAlbumModel album = existsAlbums.FirstOrDefault(p => p.AlbumType == AlbumType.UserAlbum && p.AlbumName == itemPhoto.AlbumName);
                        if (_isCreateDefaultAlbum && album == null)
                        {
                            album = existsAlbums.FirstOrDefault(p => p.AlbumType == AlbumType.UserAlbum && p.AlbumName == _defaultAlbumName);
                        }
                        if (album == null)
                        {
                            bool IsCurrAdd = true;
                            SyncPhotoAlbumModel itemAlbum = new SyncPhotoAlbumModel();
                            if (string.IsNullOrEmpty(itemPhoto.AlbumName))
                            {
                                if (_isCreateDefaultAlbum)
                                {
                                    itemAlbum.AlbumName = _defaultAlbumName;
                                }
                                else
                                {
                                    IsCurrAdd = false;
                                }
                            }
                            else
                            {
                                itemAlbum.AlbumName = itemPhoto.AlbumName;
                            }
                            itemAlbum.AlbumType = AlbumType.UserAlbum;
                            itemAlbum.AlbumUUID = albumUUID;
                            itemAlbum.Child.Add(photoUUID);
                            if (IsCurrAdd)
                            {
                                existsAlbums.Add(itemAlbum);
                            }
                        }
                        else
                        {
                            album.Child.Add(photoUUID);
                        }
                    }
                }
            }
        }
        double GetPhotoTimes(DateTime dt, long TimeZone, bool firstAddMinutes)
        {
            double modificationDate = 0;
            if (firstAddMinutes)
            {
                DateTime date = dt.AddMilliseconds(500);
                modificationDate = GetTimeStampFromDate(date, TimeZone);
            }
            else
            {
                modificationDate = GetTimeStampFromDate(dt, TimeZone);
            }
            double value = photoTimes.Find(p => p == modificationDate);
            if (value > 0)
            {
                DateTime dates = dt.AddMilliseconds(500);
                double newDate = GetTimeStampFromDate(dates, TimeZone);
                while (true)
                {
                    value = photoTimes.Find(p => p == newDate);
                    if (value <= 0)
                    {
                        break;
                    }
                    dates = dates.AddMilliseconds(500);
                    newDate = GetTimeStampFromDate(dates, TimeZone);
                }
                photoTimes.Add(newDate);
                return newDate;
            }
            else
            {
                photoTimes.Add(modificationDate);
                return modificationDate;
            }

        }
        /// <summary>
        /// 检测图片时间重复问题
        /// </summary>
        /// <param name="photoSyncs"></param>
        public void DetectionPhotoTime(List<PhotoSyncModel> photoSyncs)
        {
            Console.WriteLine("Start ModifiedPhotoTime:{0}", DateTime.Now);
            // Flattens the photos of every sync group into one list sorted by CreateDateTime and
            // lets ModifyDuplicateValue shift times that are close together. The models are the
            // same objects held in the groups, so the shifted times are what AddImageToDictionary
            // and AddSyncPhotos read. Every group must have a non-null PhotoLists here.
            var listAll = new List<PhotoModel>();
            foreach (var item in photoSyncs)
            {
                foreach (var itemPhoto in item.PhotoLists)
                {
                    listAll.Add(itemPhoto);
                }
            }
            // List.Sort is not stable, so photos with equal times may come out in any order.
            listAll.Sort((PhotoModel p1, PhotoModel p2) =>
            {
                return p1.CreateDateTime.CompareTo(p2.CreateDateTime);
            });
            ModifyDuplicateValue(listAll);
            Console.WriteLine("End ModifiedPhotoTime:{0}", DateTime.Now);
        }

        /// <summary>
        /// Walks the sorted list and, for each photo, moves the following photos that lie at its
        /// time or less than one second after it to whole seconds after it. Example with T,
        /// T+0.3s, T+0.6s, T+5s: the second becomes T+1s and the third T+2s; the fourth ends the
        /// run and is used as the next base.
        /// </summary>
        private void ModifyDuplicateValue(IList<PhotoModel> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var currentModel = list[i];
                int seconds = 1;
                bool alreadCompared = false;
                //记录当前时间节点
                DateTime currentTimeNode = currentModel.CreateDateTime;
                // From index 2 on, a photo at or before its predecessor, which earlier shifts can
                // cause, is based at one second after the predecessor; it takes that time itself
                // only when its run ends at a later photo. Index 1 is never compared with index 0
                // because of i > 1.
                if (i > 1 && currentModel.CreateDateTime <= list[i - 1].CreateDateTime)
                {
                    alreadCompared = true;
                    currentTimeNode = list[i - 1].CreateDateTime.AddSeconds(1);
                }
                for (int j = i + 1; j < list.Count; j++)
                {
                    var nextModel = list[j];
                    // The window test always uses the current photo's own time, not its base, and
                    // a photo at exactly the same time also counts.
                    if (VerifyPhotoTimeSpan(currentModel.CreateDateTime, nextModel.CreateDateTime))
                    {
                        nextModel.CreateDateTime = currentTimeNode.AddSeconds(seconds); // 加秒
                        seconds = seconds + 1;
                    }
                    else
                    {
                        if (alreadCompared)
                        {
                            currentModel.CreateDateTime = currentTimeNode;
                        }
                        // After a run of shifted photos, i moves to just before the photo that
                        // ended the run, so the loop's i++ makes that photo the next base.
                        if (j > i + 1)
                        {
                            i = j - 1;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True only when d2 equals d1 or is later by less than a second: 10:00:00.000 and
        /// 10:00:00.400 give true, while an earlier d2 or a gap of 1.0 s or more give false.
        /// </summary>
        private bool VerifyPhotoTimeSpan(DateTime d1, DateTime d2)
        {
            bool isDuplicate = false;
            if (d2 >= d1)
            {
                if ((d2 - d1).TotalSeconds < 1)
                {
                    isDuplicate = true;
                }
            }
            return isDuplicate;
        }

        double GetPhotoTimes(double modificationDate, bool firstAddMinutes)
        {
            double value = photoTimes.Find(p => p == modificationDate);
            photoTimes.Add(modificationDate);
            return modificationDate;
        }
        /// <summary>
        /// 将时间转为毫秒
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public double GetTimeStampFromDate(DateTime date, long timeOffset)
        {
            // Seconds from 1904-01-01 00:00 to date, computed from raw ticks so DateTimeKind is
            // ignored, minus timeOffset, rounded to a whole number. Example: 1904-01-01 00:01:00.5
            // with offset 0 gives 60.5, which Math.Round's default round-to-even turns into 60;
            // with offset 3600 it gives -3539.5, which rounds to -3540.
            DateTime startTime = new DateTime(1904, 1, 1, 0, 0, 0);
            TimeSpan sp = new TimeSpan(date.Ticks - startTime.Ticks);
            return Math.Round(sp.TotalSeconds - timeOffset, 0);
        }
        /// <summary>
        /// 创建图片相关状态属性列表
        /// </summary>
        /// <returns></returns>
        private List<object> CreatePhotoPlistDict(List<PhotoInfo> PhotoInfoList)
        {
            // Builds one Asset dictionary for each photo whose UUID is not yet in uuidList and
            // records the UUID there, so a photo found in several albums and in the library yields
            // one entry per build. The long cast cuts dates to whole numbers before the constant
            // 3061152000 is added: a stored 100.9 becomes 100 + 3061152000 = 3061152100. A failure
            // on one photo is logged and the rest continue.
            List<object> list = new List<object>();
            foreach (var item in PhotoInfoList)
            {
                try
                {
                    // Find returns null for an absent UUID; a null PhotoUUID also passes this
                    // test, so such photos are emitted every time.
                    if (string.IsNullOrEmpty(uuidList.Find(u => u == item.PhotoUUID)))
                    {
                        Dictionary<string, object> dict = new Dictionary<string, object>();
                        dict.Add("itemType", "Asset");
                        dict.Add("caption", "");
                        if (_isHighiOS)
                        {
                            dict.Add("modificationDate", (long)item.ModificationDate + 3061152000);
                            dict.Add("originalFileName", item.FileName);
                            dict.Add("exposureDate", (long)item.CreateDate + 3061152000);
                            dict.Add("hasVideoComplement", false);
                            dict.Add("isFavorite", false);
                        }
                        else
                        {
                            dict.Add("modificationDate", (long)item.ModificationDate + 3061152000);
                        }
                        dict.Add("isVideo", false);
                        dict.Add("latitude", Double.PositiveInfinity);
                        dict.Add("longitude", Double.PositiveInfinity);

                        dict.Add("uuid", item.PhotoUUID);
                        uuidList.Add(item.PhotoUUID);
                        list.Add(dict);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
            }
            return list;
        }

        /// <summary>
        /// Makes one album model per album row except kind 2. Kind 1552 becomes the photo stream
        /// album with a fixed name and UUID, and its children are the library photos followed by
        /// the photos of every other album in the dictionary. Other rows become user albums with
        /// their own UUID, name and photos. GetPhotoUUID removes repeated child UUIDs. Returns an
        /// empty list when there are no rows or no photo dictionary.
        /// </summary>
        private List<calriVio.Core.Sync.Model.SyncPlist.SyncPhotoAlbumModel> CreateAlbumDictionary(List<PhotoAlbumInfo> PhotoAlbumList,
                    Dictionary<string, List<PhotoInfo>> PhotoInfoDic, List<PhotoInfo> PsList)
        {
            var albums = new List<calriVio.Core.Sync.Model.SyncPlist.SyncPhotoAlbumModel>();
            if (PhotoAlbumList != null && PhotoAlbumList.Count > 0 && PhotoInfoDic != null)
            {
                foreach (var item in PhotoAlbumList)
                {
                    if (item.AlbumKIND != 2)
                    {
                        calriVio.Core.Sync.Model.SyncPlist.SyncPhotoAlbumModel itemAlbum = new calriVio.Core.Sync.Model.SyncPlist.SyncPhotoAlbumModel();
                        itemAlbum.AlbumKey = item.Zkey;
                        //新增列表
                        List<PhotoInfo> tempList = new List<PhotoInfo>();
                        if (item.AlbumKIND == 1552)
                        {
                            itemAlbum.AlbumType = AlbumType.MyPhotoStreamAlbum;
                            itemAlbum.AlbumName = "My Pictures";
                            itemAlbum.AlbumUUID = "00000000-0000-0000-0000-000000000064";

                            if (PsList != null && PsList.Count > 0)
                            {
                                tempList.AddRange(PsList);
                            }
                            //遍历图片相册，添加所有图片到PS流相册中
                            var traOtherAlbum = PhotoAlbumList.FindAll(p => p.Zkey != item.Zkey);
                            if (traOtherAlbum != null && traOtherAlbum.Count > 0)
                            {
                                foreach (var tempalbum in traOtherAlbum)
                                {
                                    string tempalbumkey = tempalbum.Zkey.ToString();
                                    if (PhotoInfoDic.ContainsKey(tempalbumkey))
                                    {
                                        tempList.AddRange(PhotoInfoDic[tempalbumkey]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            itemAlbum.AlbumType = AlbumType.UserAlbum;
                            itemAlbum.AlbumUUID = item.PhotoUUID;
                            itemAlbum.AlbumName = item.AlbumName;
                            string albumKeyItem = item.Zkey.ToString();
                            if (PhotoInfoDic.ContainsKey(albumKeyItem))
                            {
                                tempList.AddRange(PhotoInfoDic[albumKeyItem]);
                            }
                        }
                        if (tempList != null && tempList.Count > 0)
                        {
                            itemAlbum.Child.AddRange(GetPhotoUUID(tempList));
                        }

                        albums.Add(itemAlbum);
                    }
                }
            }
            return albums;
        }

        /// <summary>
        /// 获取图片的UUID集合
        /// </summary>
        /// <param name="PhotoInfoList"></param>
        /// <returns></returns>
        private List<string> GetPhotoUUID(List<PhotoInfo> PhotoInfoList)
        {
            // Returns the UUIDs in first-seen order without repeats, so photos with A, B, A, C
            // give A, B, C; each check scans the list built so far.
            List<string> list = new List<string>();
            for (int i = 0; i < PhotoInfoList.Count; i++)
            {
                if (list.Find(p => p.Equals(PhotoInfoList[i].PhotoUUID)) == null)
                {
                    list.Add(PhotoInfoList[i].PhotoUUID);
                }
            }
            return list;
        }
        /// <summary>
        /// 创建随机数
        /// </summary>
        /// <param name="uuidList"></param>
        /// <param name="uuidnum"></param>
        private void CreateRandomNumber(List<string> uuidList, ref int uuidnum)
        {
            // Fallback start for when the tail of MaxPhotoUUID will not parse. It draws a number
            // from 20000 to 89999, prefixes seven zeros and reads the text as hex: 54321 gives
            // 000000054321 = 0x54321 = 344865. If an entry in uuidList already contains that text,
            // it recurses with a fresh draw, and each call creates a new Random.
            Random random = new Random();
            int number = random.Next(20000, 90000);
            string RandomNumber = "0000000" + number.ToString();
            if (string.IsNullOrEmpty(uuidList.Find(u => u.Contains(RandomNumber))))
            {
                uuidnum = Convert.ToInt32(RandomNumber, 16);
            }
            else
            {
                CreateRandomNumber(uuidList, ref uuidnum);
            }
        }
        /// <summary>
        /// uuid的最大值增len
        /// </summary>
        /// <param name="MaxUUID"></param>
        /// <returns></returns>
        private string CreateNewUUID(string MaxUUID)
        {
            // Parses the hex counter, adds one and returns upper-case hex without padding, so FF
            // becomes 100.
            int intMaxUUID = Convert.ToInt32(MaxUUID, 16);
            intMaxUUID++;
            string StringNextPhotoUUID = intMaxUUID.ToString("X");
            return StringNextPhotoUUID;
        }
        /// <summary>
        /// 生成图片的UUID
        /// </summary>
        /// <param name="MaxUUID"></param>
        /// <returns></returns>
        private string CreatePhotoUUID(string MaxUUID)
        {
            // Right-aligns the hex counter in the all-zero template by dropping as many trailing
            // characters as the counter has: 1F gives 00000000-0000-0000-0000-00000000001F. An
            // Int32 counter has at most eight hex digits, so only the last group changes.
            string UUID = "00000000-0000-0000-0000-000000000000";
            UUID = UUID.Substring(0, UUID.Length - MaxUUID.Length);
            UUID += MaxUUID;
            return UUID;
        }
        /// <summary>
        /// 创建相册的Header信息
        /// </summary>
        /// <param name="albumName"></param>
        /// <returns></returns>
        private Dictionary<string, object> CreateAlbumDict(string albumName)
        {
            // Template for an album entry added during an update: subclass 1, empty uuid and
            // albumKey 0, with an empty name replaced by the default album name. AddSyncPhotos
            // sets uuid and assetUUIDs afterwards.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(albumName))
            {
                albumName = _defaultAlbumName;
            }
            dict.Add("albumName", albumName);
            dict.Add("itemType", "Album");
            dict.Add("subclass", 1);
            dict.Add("uuid", "");
            dict.Add("albumKey", 0);
            return dict;
        }

        /// <summary>
        /// 以Plist为基准刷新数据
        /// </summary>
        /// <param name="UpdatesData"></param>
        private void UpdatePlistData(List<object> UpdatesData)
        {
            // Edits the last-synced updates list in place from the database state. Album entries
            // are removed when their uuid equals the UUID of an album queued for deletion, and
            // renamed when their name equals the database title of the rename target. Asset
            // entries are removed when their uuid belongs to a photo queued for deletion, and an
            // add run appends new sync photos. The list is rebuilt as assets followed by albums,
            // so items of any other itemType are dropped. Nothing changes when the database cannot
            // be opened.
            if (UpdatesData != null)
            {
                PhotoOperateInfo photoOperate = PhotoOperateInfo.getInstence();
                //get photo database
                if (string.IsNullOrEmpty(_photoDBPath))
                {
                    ExtractDeviceDBFiles extractor = new ExtractDeviceDBFiles(_ipod, ExtractType.PhotoData);
                    extractor.StartExtract();
                    _photoDBPath = extractor.NativeDbPath;
                    PhotoUUIDTools.getInstance().PhotoDBPath = _photoDBPath;
                }
                if (ConnectionDB(_photoDBPath))
                {
                    // AddSyncPhotos needs MaxPhotoUUID. psPhotoList holds only photos queued for
                    // deletion and is empty outside delete mode.
                    GetMaxZ_PKUUID();
                    //获取相册列表
                    List<PhotoAlbumInfo> albumList = QueryAlbumList();
                    //获取流相册 删除的流照片
                    List<PhotoInfo> psPhotoList = QueryDelPhotoLibraryInfo();
                    // The rename target comes from the database, so the matching below uses the
                    // album's current title rather than a uuid.
                    PhotoAlbumInfo album = albumList.Find(o => o.Zkey == photoOperate.RenameAlbumKey);
                    //移除的数据集合
                    List<Dictionary<string, object>> removes = new List<Dictionary<string, object>>();
                    List<Dictionary<string, object>> removesPhotos = new List<Dictionary<string, object>>();
                    List<Dictionary<string, object>> album_list = new List<Dictionary<string, object>>();
                    List<Dictionary<string, object>> asset_list = new List<Dictionary<string, object>>();
                    Dictionary<string, object> sdk_aseets = null;
                    foreach (var obj in UpdatesData)
                    {
                        Dictionary<string, object> data = obj as Dictionary<string, object>;
                        if (data.ContainsKey("itemType"))
                        {
                            if (data["itemType"]?.ToString() == "Album")
                            {
                                album_list.Add(data);
                                // The album with subclass 5 is remembered, and removed asset UUIDs
                                // are also taken out of its assetUUIDs; if several albums have
                                // subclass 5, the last one seen is used.
                                if (data.ContainsKey("subclass") && Convert.ToInt32(data["subclass"]) == 5)
                                {
                                    sdk_aseets = data;
                                }

                                // Albums are matched by UUID: each queued key is looked up among
                                // the database rows, and that row's UUID is compared with this
                                // entry's uuid.
                                if (IsDeleteAlbum)
                                {
                                    foreach (var item in RemoveAlbums)
                                    {
                                        var album_to_remove = albumList.Find(o => o.Zkey == item);
                                        if (album_to_remove != null)
                                        {
                                            if (data.ContainsKey("uuid"))
                                            {
                                                if (album_to_remove.PhotoUUID == data["uuid"]?.ToString())
                                                {
                                                    removes.Add(data);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Every Album entry whose name equals the old title gets
                                // AlbumNewName, so albums sharing that title are all renamed.
                                if (IsRenameAlbum)
                                {
                                    if (album != null && album.Zkey != 0)
                                    {
                                        if (data.ContainsKey("albumName"))
                                        {
                                            if (data["albumName"]?.ToString() == album.AlbumName)
                                            {
                                                data["albumName"] = photoOperate.AlbumNewName;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        if (data.ContainsKey("itemType"))
                        {
                            if (data["itemType"]?.ToString() == "Asset")
                            {
                                asset_list.Add(data);
                                // In delete mode an asset is queued for removal when its uuid
                                // equals a removed photo's UUID; the removals are applied after
                                // the loop.
                                if (IsDelete && RemovePhotos != null)
                                {
                                    foreach (var photo in psPhotoList)
                                    {
                                        if (data.ContainsKey("uuid"))
                                        {
                                            if (photo.PhotoUUID == data["uuid"]?.ToString())
                                            {
                                                removesPhotos.Add(data);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // The connection is not needed after this point, because AddSyncPhotos works
                    // only on the dictionaries.
                    CloseDB();

                    if (removes.Count > 0)
                    {
                        foreach (var remove in removes)
                        {
                            album_list.Remove(remove);
                        }
                    }

                    if (removesPhotos.Count > 0)
                    {
                        foreach (var remove in removesPhotos)
                        {
                            asset_list.Remove(remove);
                            if (sdk_aseets != null)
                            {
                                if (remove.ContainsKey("uuid") && sdk_aseets.ContainsKey("assetUUIDs"))
                                {
                                    List<object> assets = sdk_aseets["assetUUIDs"] as List<object>;
                                    if (assets != null)
                                    {
                                        // List<object>.Remove uses Equals, which for strings
                                        // compares text, so the uuid object matches the equal
                                        // string in assetUUIDs.
                                        assets.Remove(remove["uuid"]);
                                    }
                                }
                            }
                        }
                    }
                    // New photos are appended only in a plain add run; delete and rename runs only
                    // edit the existing entries.
                    if (!IsDeleteAlbum && !IsRenameAlbum && !IsDelete)
                    {
                        AddSyncPhotos(asset_list, album_list);
                    }
                    // The dictionaries are moved by reference, so the edits made above and in
                    // AddSyncPhotos are what get written.
                    UpdatesData.Clear();
                    UpdatesData.AddRange(asset_list);
                    UpdatesData.AddRange(album_list);
                }

            }
        }

        /// <summary>
        /// 添加增量数据
        /// </summary>
        /// <param name="PhotosData"></param>
        /// <param name="albumList"></param>
        void AddSyncPhotos(List<Dictionary<string, object>> PhotosData, List<Dictionary<string, object>> albumList)
        {
            // Creates assets the same way as AddImageToDictionary but works on plist dictionaries.
            // Each new photo gets the next UUID and an Asset entry at the front of PhotosData, and
            // its UUID is added to the assetUUIDs of the matching named album and of the photo
            // stream album. A named album that is missing is created with CreateAlbumDict and
            // given albumUUID.
            PhotoOperateInfo photoOperate = PhotoOperateInfo.getInstence();
            if (photoOperate.SyncPhotoList == null || photoOperate.SyncPhotoList.Count == 0)
            {
                return;
            }
            string photoUUID = "";
            string albumUUID = "";
            string maxphotoUUID = "";
            // Seeded the same way as in AddImageToDictionary: the last 12 characters of
            // MaxPhotoUUID are read as hex, a random start is used on overflow, and then one is
            // added.
            string maxNumberString = MaxPhotoUUID.Substring(MaxPhotoUUID.Length - 12, 12);
            if (!string.IsNullOrEmpty(maxNumberString))
            {
                int intNumber = 0;
                try
                {
                    intNumber = Convert.ToInt32(maxNumberString, 16);
                }
                catch
                {
                    CreateRandomNumber(uuidList, ref intNumber);
                }
                intNumber++;
                maxphotoUUID = intNumber.ToString("X");
            }
            DetectionPhotoTime(photoOperate.SyncPhotoList);
            bool isVideo = false;
            List<string> _supportVideoFormat = null;
            if (_ipod?.iPhoneObject?.IsImportVideoToPhoto == true)
            {
                isVideo = true;
                _supportVideoFormat = _ipod.iPhoneObject.GetPhotoSupportVideoFormat();
            }
            //PS照片流相册
            Dictionary<string, object> PsStream = albumList.Find(p =>
            {
                // The photo stream entry is the one whose subclass equals the MyPhotoStreamAlbum
                // value; when none exists, new photos go only into named albums.
                if (p.ContainsKey("subclass"))
                {
                    if (Convert.ToInt32(p["subclass"]) == (int)AlbumType.MyPhotoStreamAlbum)
                    {
                        return true;
                    }
                }
                return false;
            });
            bool isSupportedVideo = false;
            for (int i = 0; i < photoOperate.SyncPhotoList.Count; i++)
            {
                PhotoSyncModel itemPhoto = photoOperate.SyncPhotoList[i];
                if (itemPhoto != null)
                {
                    int count = itemPhoto.PhotoLists == null ? 0 : itemPhoto.PhotoLists.Count;
                    // albumUUID is fixed once per group, from the counter before that group's
                    // photos advance it: a counter at 67 gives an album ending in 67 and photos
                    // ending in 68, 69 and so on. Later groups first move the counter past the
                    // previous group's last photo.
                    if (i > 0)
                    {
                        maxphotoUUID = CreateNewUUID(maxphotoUUID);
                    }
                    albumUUID = CreatePhotoUUID(maxphotoUUID);
                    for (int j = 0; j < count; j++)
                    {
                        isSupportedVideo = false;
                        PhotoModel photoItem = itemPhoto.PhotoLists[j];
                        if (photoItem != null)
                        {
                            maxphotoUUID = CreateNewUUID(maxphotoUUID);
                            photoUUID = CreatePhotoUUID(maxphotoUUID);
                            //create photostream dict
                            Dictionary<string, object> dict = new Dictionary<string, object>();
                            dict.Add("caption", "");
                            string fileExte = System.IO.Path.GetExtension(photoItem.FileName);
                            if (string.IsNullOrEmpty(fileExte))
                            {
                                fileExte = System.IO.Path.GetExtension(photoItem.PhotoPath);
                            }
                            if (isVideo && _supportVideoFormat != null)
                            {
                                isSupportedVideo = _supportVideoFormat.FirstOrDefault(p => p == fileExte?.ToLower()) != null;
                            }
                            dict.Add("isVideo", isSupportedVideo);
                            dict.Add("itemType", "Asset");
                            dict.Add("latitude", Double.PositiveInfinity);
                            dict.Add("longitude", Double.PositiveInfinity);
                            long timeZone = _ipod.DeviceInfo.TimeZoneOffsetFromUTC;
                            try
                            {
                                // Path.GetFileName strips any folder from FileName, and PhotoPath
                                // is used when FileName yields nothing.
                                string fileName = System.IO.Path.GetFileName(photoItem.FileName);
                                if (string.IsNullOrEmpty(fileName))
                                {
                                    fileName = System.IO.Path.GetFileName(photoItem.PhotoPath);
                                }
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    dict.Add("originalFileName", fileName);
                                }
                                DateTime modifyDate = photoItem.CreateDateTime;
                                DateTime createDate = photoItem.CreateDateTime;
                                if (_isHighiOS)
                                {
                                    double modificationDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                                    dict.Add("modificationDate", modificationDateStamp);
                                    double createDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                                    dict.Add("exposureDate", createDateStamp);
                                    dict.Add("hasVideoComplement", false);
                                    dict.Add("isFavorite", false);
                                }
                                else
                                {
                                    double modificationDateStamp = GetTimeStampFromDate(modifyDate, timeZone);
                                    dict.Add("modificationDate", modificationDateStamp);
                                }
                            }
                            catch
                            {
                                DateTime nowDate = DateTime.Now;
                                double modificationDateStamp = GetTimeStampFromDate(nowDate, timeZone);
                                dict.Add("modificationDate", modificationDateStamp);
                            }
                            dict.Add("uuid", photoUUID);
                            PhotosData.Insert(0, dict);

                            photoItem.AssetId = photoUUID;
                            // A named album matches only when its albumName equals the group's
                            // name, or the default album name when the group has none, and its
                            // subclass is not the photo stream value; entries without a subclass
                            // never match.
                            var album = albumList.Find(p =>
                            {
                                if (p.ContainsKey("albumName"))
                                {
                                    if (p["albumName"]?.ToString() == (string.IsNullOrEmpty(itemPhoto.AlbumName) ? _defaultAlbumName : itemPhoto.AlbumName))
                                    {
                                        if (p.ContainsKey("subclass"))
                                        {
                                            if (Convert.ToInt32(p["subclass"]) != (int)AlbumType.MyPhotoStreamAlbum)
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                                return false;
                            });

                            if (album == null)
                            {
                                // The new album dictionary is added to albumList, so later photos
                                // with the same album name find it.
                                album = CreateAlbumDict(itemPhoto.AlbumName);
                                album["uuid"] = albumUUID;
                                albumList.Add(album);
                            }
                            if (album != null)
                            {
                                // assetUUIDs is created when the entry has none; an existing value
                                // that is not a List<object> is left as it is and the UUID is not
                                // recorded.
                                if (album.ContainsKey("assetUUIDs"))
                                {
                                    List<object> assets = album["assetUUIDs"] as List<object>;
                                    if (assets != null)
                                    {
                                        assets.Add(photoUUID);
                                    }
                                }
                                else
                                {
                                    List<object> assets = new List<object>();
                                    assets.Add(photoUUID);
                                    album.Add("assetUUIDs", assets);
                                }
                            }
                            if (PsStream != null)
                            {
                                if (PsStream.ContainsKey("assetUUIDs"))
                                {
                                    List<object> assets = PsStream["assetUUIDs"] as List<object>;
                                    if (assets != null)
                                    {
                                        assets.Add(photoUUID);
                                    }
                                }
                                else
                                {
                                    List<object> assets = new List<object>();
                                    assets.Add(photoUUID);
                                    PsStream.Add("assetUUIDs", assets);
                                }
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询照片流照片
        /// </summary>
        /// <returns></returns>
        List<PhotoInfo> QueryDelPhotoLibraryInfo()
        {
            // Runs the same library query as QueryPhotoLibraryInfo but keeps only photos whose key
            // is in RemovePhotos, and only in delete mode; otherwise it returns an empty list. It
            // clears the shared PhotoUUIDTools.PhotoUUID list and refills it with the kept UUIDs,
            // and it leaves LibraryDictionary untouched.
            bool isHighiOS = false;
            StringBuilder strBuilder = new StringBuilder();
            if (ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version).Major >= 7)
            {
                isHighiOS = true;
            }
            if (isHighiOS)
            {
                strBuilder.Append(@"select a.Z_PK,ZUUID,ZDATECREATED,ZMODIFICATIONDATE,ZORIGINALFILENAME,ZFILENAME,ZDIRECTORY 
                                FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED");
            }
            else
            {
                strBuilder.Append(@"select a.Z_PK,ZUUID,ZMODIFICATIONDATE,ZFILENAME,ZDIRECTORY 
                                FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED");
            }

            PhotoUUIDTools photoTools = PhotoUUIDTools.getInstance();
            if (photoTools.PhotoUUID != null)
            {
                photoTools.PhotoUUID.Clear();
            }
            List<PhotoInfo> list = new List<PhotoInfo>();
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(strBuilder.ToString(), _photoDataBaseConnection))
                {
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                PhotoInfo photoItem = new PhotoInfo();
                                int photoKey = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                if (photoKey != 0)
                                {
                                    //判断是否为移除的PS照片
                                    if (IsDelete && RemovePhotos != null)
                                    {
                                        // Find returns 0 when the key is absent, so != 0 means the
                                        // key is queued for removal.
                                        if (RemovePhotos.Find(p => p == photoKey) != 0)
                                        {
                                            photoItem.PhotoKeys = photoKey;
                                            try
                                            {
                                                object objguid = reader["ZUUID"] != DBNull.Value ? reader["ZUUID"] : null;
                                                if (objguid != null)
                                                {
                                                    if (objguid is string)
                                                    {
                                                        photoItem.PhotoUUID = objguid.ToString();
                                                    }
                                                    else
                                                    {
                                                        byte[] byteGuid = objguid as byte[];
                                                        if (byteGuid != null && byteGuid.Length != 0)
                                                        {
                                                            Guid uuid = new Guid(byteGuid);
                                                            photoItem.PhotoUUID = uuid.ToString().ToUpper();
                                                        }
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(photoTools.PhotoUUID.Find(p => p == photoItem.PhotoUUID)))
                                                {
                                                    photoTools.PhotoUUID.Add(photoItem.PhotoUUID);
                                                }
                                                if (isHighiOS)
                                                {
                                                    photoItem.CreateDate = reader.GetDecimal(2); //创建日期
                                                    photoItem.ModificationDate = reader.GetDecimal(3);
                                                    //判断原始文件名是否存在
                                                    photoItem.FileName = reader["ZORIGINALFILENAME"] != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : null;
                                                }
                                                else
                                                {
                                                    photoItem.ModificationDate = reader.GetDecimal(2);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                                            }
                                            list.Add(photoItem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Trace.TraceInformation(string.Format("Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            return list;
        }

        /// <summary>
        /// Copies the device's last-synced plist into the temp folder and returns its root
        /// dictionary. It returns null when the file is missing on the device, the old local copy
        /// cannot be deleted, the root is not a dictionary, or anything throws.
        /// </summary>
        private Dictionary<string, object> ReadPhotoLibraryLastPlist()
        {
            //Get local PhotoLibrary.plist.lastsynced
            Dictionary<string, object> updates = null;
            try
            {
                string deviceFile = "/Photos/Sync/PhotoLibrary.plist.lastsynced";
                string filePath = System.IO.Path.Combine(_ipod.Session.TempFilesPath, "Photo", "Temp");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                filePath = System.IO.Path.Combine(filePath, "PhotoLibrary.plist.lastsynced");
                // Removing the old copy first keeps a file from a previous session from being read
                // when this copy does not happen.
                if (calriVio.Utilities.FileOperation.FileTool.DeleteFile(filePath, null))
                {
                    if (_ipod.FileSystem.FileExists(deviceFile))
                    {
                        _ipod.FileSystem.CopyFileFromDevice(deviceFile, filePath);
                        if (System.IO.File.Exists(filePath))
                        {
                            updates = calriVio.Utilities.Plist.PListReadWrite.readPlist(filePath) as Dictionary<string, object>; ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                updates = null;
                Trace.TraceInformation("GetPlistPhotoLibraryUUID Exception:" + ex.ToString());
            }
            return updates;
        }
    }
}
