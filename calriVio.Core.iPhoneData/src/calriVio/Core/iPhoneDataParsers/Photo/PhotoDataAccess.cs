/*
 * Reads a local copy of the device's photo library SQLite database and turns its rows into album
 * and photo objects, and builds square JPEG thumbnails from files read off the device.
 * LoadDevicePhotoData must run first. It records the OS version, picks the asset table name,
 * fetches the database copy through CopyPhotoDbFromDevice and fills PhotoAlbumList with database
 * albums plus synthesized smart albums. The count, cover and photo-list methods then choose SQL by
 * version and schema; GetAlbumSql feeds ReadPhotoDetailedInfo, which fills the shared
 * AllPhotos/AllPhotoKeys cache. Every query shares one SQLiteConnection, and
 * OpenConnection/CloseConnection count its users per thread so nested calls do not close it early.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Parsers.Photo;
using calriVio.Utilities.Converts;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Plist;
using System.Data.SQLite;
using System.Data;
using calriVio.Core.iPhoneData.Transfer.Util;
using calriVio.Core.iPhoneData.Photo;
using Path = System.IO.Path;

namespace calriVio.Core.iPhoneDataParsers.Photo
{
    /// <summary>
    /// Holds all per-device state: database path and connection string, the parsed OS version, the
    /// album list and the photo cache. OpenConnection and CloseConnection record users by managed
    /// thread ID in ConnectionChildren, and the shared connection closes only when that list is
    /// empty again.
    /// </summary>
    public class PhotoDataAccess
    {
        #region Property
        /// <summary>
        /// iPod对象
        /// </summary>
        public IPod _ipod;

        /// <summary>
        /// 获取本地Photo数据库的路径
        /// </summary>
        public string PhotoNativeDbPath = "";

        /// <summary>
        /// Name of the main asset table for queries that concatenate it rather than naming a table.
        /// It starts as ZGENERICASSET and LoadDevicePhotoData switches it to ZASSET when the major
        /// version is 14 or higher.
        /// </summary>
        private string AssetTable = "ZGENERICASSET";

        /// <summary>
        /// Raw version text from the device info. It is empty before a successful load or after
        /// OnDisposable, and GetAlbumsInfo returns at once in that state. Several methods parse it
        /// again with new System.Version, which throws for text it cannot parse.
        /// </summary>
        private string _iosVersion = "";

        /// <summary>
        /// Parsed form of _iosVersion used by most comparisons. Until LoadDevicePhotoData runs it
        /// is a default Version (0.0), which is lower than every version literal used here, so all
        /// version-guarded branches stay off.
        /// </summary>
        private System.Version currentVersion = new System.Version();

        /// <summary>
        /// 获取连接Photo数据库的链接字符串
        /// </summary>
        private string _connStr = "";

        /// <summary>
        /// Key of the camera-roll album, recorded by the count, cover and SQL-building paths
        /// whenever they handle a CameraRoll album. While it is -1 the Bursts count in
        /// GetPhotoInfoByAlbumCount stays 0, so the camera roll must be counted or read before that
        /// count means anything.
        /// </summary>
        private int _cameraBurstKey = -1;

        /// <summary>
        /// 获取连接Photo数据库的链接对象
        /// </summary>
        private SQLiteConnection _photoConnection;

        /// <summary>
        /// Last thumbnail directory listing taken by GetPhotoThumbnialPath; as a field, its content
        /// outlives a single call.
        /// </summary>
        private List<calriVio.Core.iPhoneConnector.IPhoneFileInfo> thumbnailFiles;

        /// <summary>
        /// Backing list for PhotoAlbumList: database albums first, then the smart albums that
        /// GetAlbumsInfo appends.
        /// </summary>
        private List<NewPhotoAlbum> _photoAlbumList = new List<NewPhotoAlbum>();

        private List<NewPhotoAlbum> _peopleList = new List<NewPhotoAlbum>();

        /// <summary>
        /// Cache of every photo parsed so far. Entries are reused across albums: a photo read again
        /// through another album keeps its earlier object and only its album fields and display
        /// state are updated.
        /// </summary>
        private List<NewPhoto> _allPhotos = new List<NewPhoto>();

        /// <summary>
        /// Photo keys appended and removed in step with AllPhotos, which lets FindCacheNewPhotoItem
        /// try the matching index in AllPhotos before falling back to a search.
        /// </summary>
        private List<int> _allPhotoKeys = new List<int>();

        /// <summary>
        /// Bookkeeping for a single album refresh. RefreshDevicePhotoDb seeds it with the album's
        /// known keys followed by a -10000 separator, ReadPhotoDetailedInfo moves keys around that
        /// separator, and then sets it back to null.
        /// </summary>
        private List<int> _refreshAlbumKeyList;

        /// <summary>
        /// One entry per open request, holding the requesting thread's managed ID. Duplicates are
        /// allowed, so nested opens on one thread are counted separately and each CloseConnection
        /// removes just one.
        /// </summary>
        private List<int> ConnectionChildren = new List<int>();

        /// <summary>
        /// Memo of reverse-geocoded titles keyed by "latitude,longitude" text, kept for the life of
        /// this object; only non-empty results are stored.
        /// </summary>
        private Dictionary<string, string> location = new Dictionary<string, string>();

        /// <summary>
        /// Reverse-geocoding request template; GetGeoDataFromWeb fills placeholder 0 with latitude,
        /// 1 with longitude and 2 with a zoom level of 15.
        /// </summary>
        private const string QueryLocationUrl = "https://nominatim.openstreetmap.org/reverse?format=json&lat={0}&lon={1}&zoom={2}&addressdetails=1";

        /// <summary>
        /// Signature for error notices carrying a short message identifier string.
        /// </summary>
        public delegate void PhotoDBErrorMsgHandler(string message);

        /// <summary>
        /// Raised from CopyPhotoDbFromDevice when the database copy cannot be obtained or local
        /// space is reported as short; listeners decide how to show it.
        /// </summary>
        public event PhotoDBErrorMsgHandler PhotoDBErrorMsgEvent;

        /// <summary>
        /// Signature for per-photo progress notices carrying the album being read.
        /// </summary>
        public delegate void PhotoFromAlbumNumberHandler(NewPhotoAlbum photoAlbum);

        /// <summary>
        /// Raised from ReadPhotoDetailedInfo once per non-burst photo, cached or new, when that
        /// read was asked to use events.
        /// </summary>
        public event PhotoFromAlbumNumberHandler PhotoFromAlbumNumberEvent;

        /// <summary>
        /// Signature for the refresh result notice.
        /// </summary>
        public delegate void PhotoItemChangedHandler(PhotoChangedEventArgs e);

        /// <summary>
        /// Raised at the end of a refresh read with the album, the removed keys grouped by photo
        /// type, and the keys that were appended after the separator.
        /// </summary>
        public event PhotoItemChangedHandler PhotoItemChangedEvent;
        #endregion

        /// <summary>
        /// 获取照片相册列表
        /// </summary>
        public List<NewPhotoAlbum> PhotoAlbumList
        {
            get { return _photoAlbumList; }
            set { _photoAlbumList = value; }
        }
        /// <summary>
        /// 获取设备所有的照片
        /// </summary>
        public List<NewPhoto> AllPhotos
        {
            get { return _allPhotos; }
            set { _allPhotos = value; }
        }
        /// <summary>
        /// Kept parallel to AllPhotos: LoadDevicePhotoData and OnDisposable clear both, and the
        /// reading and delete methods add or remove a key together with its photo.
        /// </summary>
        public List<int> AllPhotoKeys
        {
            get { return _allPhotoKeys; }
            set { _allPhotoKeys = value; }
        }
        #region LoadDevicePhotoData
        /// <summary>
        /// 加载设备Photo数据
        /// </summary>
        /// <param name="ipod">ipod对象</param>
        public void LoadDevicePhotoData(IPod ipod)
        {
            // A null device is a no-op; every existing field, including caches from an earlier
            // device, stays as it was.
            if (ipod == null)
                return;

            _ipod = ipod;
            // The version drives every later branch, so it is read before AssetTable is chosen and
            // before any query is built.
            _iosVersion = _ipod.DeviceInfo.Version;

            // Without a version none of the version-specific SQL can be chosen, so loading stops
            // before the database is copied and no albums are listed.
            if (string.IsNullOrEmpty(_iosVersion))
            {
                Trace.TraceError("Get Device iOS Version Error.");
                return;
            }
            // ConverStringToVersion is the project's own parser; its result replaces the default
            // Version held in currentVersion.
            currentVersion = _iosVersion.ConverStringToVersion();
            // From major version 14 the asset rows are read from ZASSET; earlier versions keep the
            // ZGENERICASSET default.
            if (currentVersion.Major >= 14)
            {
                AssetTable = "ZASSET";
            }
            // Caches are emptied before the copy so albums or photos from an earlier load never
            // mix with the new database.
            PhotoAlbumList.Clear();
            AllPhotos.Clear();
            AllPhotoKeys.Clear();
            // Must run before GetAlbumsInfo because it builds _connStr, without which
            // OpenConnection returns false.
            CopyPhotoDbFromDevice();
            Trace.TraceInformation("LoadDevicePhotoData GetAlbumsInfo method.");
            // Fills PhotoAlbumList only; photos are loaded later, album by album, through
            // GetPhotoInfoByAlbum or GetNewPhotoInfoByAlbum.
            GetAlbumsInfo();

            Trace.TraceInformation("LoadDevicePhotoData LoadAllPhoto method.");
        }

        /// <summary>
        /// Prepares a re-read after the device database changed. With a null album the whole album
        /// list is rebuilt here; with an album only the key bookkeeping is seeded, and the
        /// comparison of old and new keys happens when that album is next read through
        /// GetNewPhotoInfoByAlbum with isRefresh set.
        /// </summary>
        internal void RefreshDevicePhotoDb(NewPhotoAlbum photoAlbum)
        {
            // Forgets all nested open counts and closes an open connection, so the next
            // OpenConnection starts a fresh open against the current connection string.
            CheckSqlConnection();
            // Only fetches a new copy when PhotoNativeDbPath is empty; otherwise it just rebuilds
            // the connection string for the existing path.
            CopyPhotoDbFromDevice();
            if (photoAlbum == null)
            {
                PhotoAlbumList.Clear();
                GetAlbumsInfo();
                return;
            }
            else
            {
                // Seeded as the album's keys followed by -10000. After the read, keys still before
                // the separator are the ones no longer returned, and keys appended after it are
                // the changes. Example: album keys [5,7] give [5,7,-10000].
                _refreshAlbumKeyList = new List<int>();
                _refreshAlbumKeyList.AddRange(photoAlbum.PhotoKeyList);
                _refreshAlbumKeyList.Add(-10000);
            }
        }

        #region 将本机中存放的Photo数据库从手机中复制出来
        /// <summary>
        /// 将本机中存放的Photo数据库从手机中复制出来
        /// </summary>
        private void CopyPhotoDbFromDevice()
        {
            Trace.TraceInformation("-----------------Start Copy Photo DataBase-------------------");
            // The copy is fetched only once per path: a non-empty PhotoNativeDbPath skips straight
            // to building the connection string. OnDisposable clears the path, which forces a new
            // fetch on the next load.
            if (string.IsNullOrEmpty(PhotoNativeDbPath))
            {
                // Singleton helper that produces the local database copy for this device; after
                // the call it also reports, through IsFreeSpace, whether enough local disk space
                // was available.
                PhotoUUIDTools objTool = PhotoUUIDTools.getInstance();
                DBPathModel dbL = objTool.GetDataBaseObject(_ipod);

                if (dbL != null)
                {
                    PhotoNativeDbPath = dbL.LocalDBPath;
                    // Short disk space is only reported through the event; the returned path is
                    // still stored and used.
                    if (!objTool.IsFreeSpace)
                    {
                        if (PhotoDBErrorMsgEvent != null)
                        {
                            PhotoDBErrorMsgEvent("Export_NoEnough_Space_Txt");
                        }
                    }
                }
                else
                {
                    // No database model came back: only the event fires and PhotoNativeDbPath
                    // stays empty, so the next call tries again.
                    if (PhotoDBErrorMsgEvent != null)
                    {
                        PhotoDBErrorMsgEvent("Load_PhotoDataBase");
                    }
                }
            }
            // Rebuilt on every call from whatever path is held; the SQLite file format version 3
            // is requested explicitly.
            _connStr = "Data Source=" + PhotoNativeDbPath + ";Version=3;";
            Trace.TraceInformation("PhotoDataBase Path:" + PhotoNativeDbPath);
        }
        #endregion
        #endregion

        #region GetAlbumsInfo
        /// <summary>
        /// 获取相册信息
        /// </summary>
        public void GetAlbumsInfo()
        {
            // An empty version means loading never succeeded, so nothing is added, not even the
            // synthesized albums.
            if (string.IsNullOrEmpty(_iosVersion))
                return;

            try
            {
                // If the connection cannot open, the try body is skipped but execution still
                // reaches the synthesized camera roll and smart albums below.
                if (OpenConnection())
                {
                    // Versions below 5.0 return from inside the try; the finally still releases
                    // the connection, but the method exits before the camera roll and smart albums
                    // are appended.
                    if (currentVersion < new System.Version("5.0.0"))
                    {
                        Trace.TraceInformation("device ios version <5.0.0");
                        return;
                    }
                    else
                    {
                        // The same album table name is used for every version range; if it does
                        // not exist, no database albums are listed and only the synthesized ones
                        // are added.
                        if (CheckTableNameisExist("ZGENERICALBUM"))
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(_photoConnection))
                            {
                                bool isSuccess = false;
                                SQLiteDataReader reader = null;
                                // From 7.0 the query also reads ZISOWNED and the iCloud
                                // shared-album owner columns. If that query throws, isSuccess
                                // stays false and the simpler query below runs instead.
                                if (currentVersion >= new System.Version("7.0.0"))
                                {
                                    // The listed ZKIND values are the kinds kept in the album
                                    // list; SetAlbumType gives 1000, 1500, 1505 and 1552 fixed
                                    // types, while 2 and 1550 fall to its default branch as user
                                    // albums.
                                    cmd.CommandText =
                                @"select Z_PK,ZKIND,ZCACHEDPHOTOSCOUNT,ZCACHEDVIDEOSCOUNT,ZTITLE,ZUUID,zcloudownerfirstname,ZISOWNED,
                                                zcloudownerlastname,zcloudownerfullname,zcloudownerhashedpersonid 
                                                FROM ZGENERICALBUM  
                                                where zkind in (1000,1500,1552,1505,2,1550)";
                                    // Above 7.1.2 trashed albums are excluded through
                                    // ZTRASHEDSTATE.
                                    if (CheckIOSVersion())
                                    {
                                        cmd.CommandText = cmd.CommandText + " and ZTRASHEDSTATE!=1";
                                    }
                                    try
                                    {
                                        reader = cmd.ExecuteReader();
                                        isSuccess = true;
                                    }
                                    catch (Exception e)
                                    {
                                        isSuccess = false;
                                        Trace.TraceInformation("GetAlbumsInfo Photo Exception:" + e.Message);
                                    }
                                }
                                // Used for 5.x and 6.x and whenever the 7+ query failed. It has
                                // only the base columns, so on 7+ devices CheckicloudShareInfo
                                // meets missing owner columns and logs the error instead of
                                // stopping the album read.
                                if (!isSuccess)
                                {
                                    cmd.CommandText =
                               @"select Z_PK,ZKIND,ZCACHEDPHOTOSCOUNT,ZCACHEDVIDEOSCOUNT,ZTITLE,ZUUID FROM ZGENERICALBUM where zkind in (1000,1500,1552,1505,2,1550)";
                                    try
                                    {
                                        reader = cmd.ExecuteReader();
                                    }
                                    catch (Exception e)
                                    {
                                        Trace.TraceInformation("GetAlbumsInfo Photo Exception:" + e.Message);
                                        reader = null;
                                    }
                                }
                                // A null reader means both queries failed; the album list then
                                // keeps whatever it held before this call.
                                if (reader != null)
                                {
                                    // Cleared only once a reader exists, so a failed query keeps
                                    // the previous albums instead of emptying the list.
                                    if (PhotoAlbumList != null && PhotoAlbumList.Count > 0)
                                    {
                                        PhotoAlbumList.Clear();
                                    }

                                    while (reader.Read())
                                    {
                                        NewPhotoAlbum photoAlbum = new NewPhotoAlbum();
                                        // Albums with a null or zero primary key are skipped with
                                        // a trace entry, because every later lookup and query
                                        // binding relies on Key.
                                        photoAlbum.Key = ((object)reader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                        if (photoAlbum.Key == 0)
                                        {
                                            Trace.TraceInformation("Read PhotoAlbum Is Error. Album Key Is 0.");
                                            continue;
                                        }
                                        string title = ((object)reader["ZTITLE"]) != DBNull.Value ? (string)reader["ZTITLE"] : "";
                                        // ZKIND decides AlbumType and, for the fixed kinds, the
                                        // display title in SetAlbumType; the database title is
                                        // kept only for shared and user albums.
                                        photoAlbum.AlbumKind = (object)reader["ZKIND"] != DBNull.Value ? Convert.ToInt32(reader["ZKIND"]) : 0;
                                        SetAlbumType(photoAlbum, title);
                                        // Owner information is read only from 7.0 on, matching the
                                        // version that selects those columns.
                                        if (new System.Version(_iosVersion) >= new System.Version("7.0"))
                                        {
                                            // Errors from columns missing in the fallback query
                                            // are caught and logged inside CheckicloudShareInfo.
                                            CheckicloudShareInfo(photoAlbum, reader);
                                        }
                                        PhotoAlbumList.Add(photoAlbum);
                                    }
                                    // Closed explicitly because the reader is not in a using
                                    // block; the command's using block disposes the command
                                    // afterwards.
                                    reader.Close();
                                    reader.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed; the synthesized albums are still appended
                // below.
                Trace.TraceInformation(string.Format("GetAlbumsInfo failed,Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Releases this method's open count; the connection actually closes only if no
                // other user remains.
                CloseConnection();
            }

            // A camera roll is always present: if the database produced none, one is synthesized
            // with Key and AlbumKind 1000, a positive key that routes it to the membership and
            // camera-roll branches of the count and SQL builders.
            NewPhotoAlbum cameraAlbum = PhotoAlbumList.Find(p => p.AlbumType == AlbumTypeEnum.CameraRoll);
            if (cameraAlbum == null)
            {
                cameraAlbum = new NewPhotoAlbum();
                cameraAlbum.AlbumType = AlbumTypeEnum.CameraRoll;
                cameraAlbum.CustomerType = CustomerTypeEnum.Other;
                cameraAlbum.Key = 1000;
                cameraAlbum.AlbumKind = 1000;
                cameraAlbum.IsDeviceAlbum = true;
                cameraAlbum.Title = "CameraRoll";
                PhotoAlbumList.Add(cameraAlbum);
            }

            // The smart albums below use negative keys equal to their AlbumKind, each distinct,
            // from -20 to -180. A negative key sends GetPhotoInfoByAlbumCount and GetAlbumSql to
            // their CustomerType switch instead of the album-membership join.
            NewPhotoAlbum videosAlbum = new NewPhotoAlbum();
            videosAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            videosAlbum.CustomerType = CustomerTypeEnum.PhotoVideo;
            videosAlbum.Key = -20;
            videosAlbum.AlbumKind = -20;
            videosAlbum.IsDeviceAlbum = true;

            // Smart-album titles are fixed English strings, not database values.
            videosAlbum.Title = "Videos";
            PhotoAlbumList.Add(videosAlbum);

            NewPhotoAlbum timeAlbum = new NewPhotoAlbum();
            timeAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            timeAlbum.CustomerType = CustomerTypeEnum.PhotoTimeLapse;
            timeAlbum.Key = -30;
            timeAlbum.AlbumKind = -30;
            timeAlbum.IsDeviceAlbum = true;
            timeAlbum.Title = "Time-lapse";
            PhotoAlbumList.Add(timeAlbum);

            NewPhotoAlbum panoramasAlbum = new NewPhotoAlbum();
            panoramasAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            panoramasAlbum.CustomerType = CustomerTypeEnum.Panoramas;
            panoramasAlbum.Key = -40;
            panoramasAlbum.AlbumKind = -40;
            panoramasAlbum.IsDeviceAlbum = true;
            panoramasAlbum.Title = "Panoramas";
            PhotoAlbumList.Add(panoramasAlbum);

            //Slomotion
            NewPhotoAlbum slomotionAlbum = new NewPhotoAlbum();
            slomotionAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            slomotionAlbum.CustomerType = CustomerTypeEnum.SlowMovie;
            slomotionAlbum.Key = -50;
            slomotionAlbum.AlbumKind = -50;
            slomotionAlbum.IsDeviceAlbum = true;
            slomotionAlbum.Title = "Slo-mo";
            PhotoAlbumList.Add(slomotionAlbum);

            //Slofie
            NewPhotoAlbum SlofieAlbum = new NewPhotoAlbum();
            SlofieAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            SlofieAlbum.CustomerType = CustomerTypeEnum.Slofie;
            SlofieAlbum.Key = -120;
            SlofieAlbum.AlbumKind = -120;
            SlofieAlbum.IsDeviceAlbum = true;
            SlofieAlbum.Title = "Slofie";
            PhotoAlbumList.Add(SlofieAlbum);

            //LivePhoto
            NewPhotoAlbum livePhotoAlbum = new NewPhotoAlbum();
            livePhotoAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            livePhotoAlbum.CustomerType = CustomerTypeEnum.LivePhoto;
            livePhotoAlbum.Key = -70;
            livePhotoAlbum.AlbumKind = -70;
            livePhotoAlbum.IsDeviceAlbum = true;
            livePhotoAlbum.Title = "LivePhoto";
            PhotoAlbumList.Add(livePhotoAlbum);

            //PhotoBursts
            NewPhotoAlbum photoBurstsAlbum = new NewPhotoAlbum();
            photoBurstsAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            photoBurstsAlbum.CustomerType = CustomerTypeEnum.PhotoBursts;
            // Its count depends on _cameraBurstKey being set; the individual bursts are listed
            // separately by GetPhotoBurstsAlbums.
            photoBurstsAlbum.Key = -60;
            photoBurstsAlbum.AlbumKind = -60;
            photoBurstsAlbum.IsDeviceAlbum = true;
            photoBurstsAlbum.Title = "Bursts";
            PhotoAlbumList.Add(photoBurstsAlbum);

            //Screenshots
            NewPhotoAlbum screenshotsAlbum = new NewPhotoAlbum();
            screenshotsAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            screenshotsAlbum.CustomerType = CustomerTypeEnum.Screenshot;
            screenshotsAlbum.Key = -80;
            screenshotsAlbum.AlbumKind = -80;
            screenshotsAlbum.IsDeviceAlbum = true;
            screenshotsAlbum.Title = "Screenshot";
            PhotoAlbumList.Add(screenshotsAlbum);

            //Selfies
            NewPhotoAlbum selfiesAlbum = new NewPhotoAlbum();
            selfiesAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            selfiesAlbum.CustomerType = CustomerTypeEnum.Selfies;
            selfiesAlbum.Key = -90;
            selfiesAlbum.AlbumKind = -90;
            selfiesAlbum.IsDeviceAlbum = true;
            selfiesAlbum.Title = "Selfies";
            PhotoAlbumList.Add(selfiesAlbum);

            //Location
            NewPhotoAlbum locationAlbum = new NewPhotoAlbum();
            locationAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            locationAlbum.CustomerType = CustomerTypeEnum.Location;
            // Counted through ZMOMENT joins; the per-place albums themselves come from
            // GetLoacationAlbums.
            locationAlbum.Key = -100;
            locationAlbum.AlbumKind = -100;
            locationAlbum.IsDeviceAlbum = true;
            locationAlbum.Title = "Location";
            PhotoAlbumList.Add(locationAlbum);

            //Favorite
            NewPhotoAlbum favoriteAlbum = new NewPhotoAlbum();
            favoriteAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            favoriteAlbum.CustomerType = CustomerTypeEnum.Favorite;
            favoriteAlbum.Key = -110;
            favoriteAlbum.AlbumKind = -110;
            favoriteAlbum.IsDeviceAlbum = true;
            favoriteAlbum.Title = "Favorite";
            PhotoAlbumList.Add(favoriteAlbum);

            //Portrait
            NewPhotoAlbum portraitAlbum = new NewPhotoAlbum();
            portraitAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            portraitAlbum.CustomerType = CustomerTypeEnum.Portrait;
            portraitAlbum.Key = -130;
            portraitAlbum.AlbumKind = -130;
            portraitAlbum.IsDeviceAlbum = true;
            portraitAlbum.Title = "Portrait";
            PhotoAlbumList.Add(portraitAlbum);

            //RecentlyDeleted
            NewPhotoAlbum deletedAlbum = new NewPhotoAlbum();
            deletedAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            deletedAlbum.CustomerType = CustomerTypeEnum.RecentlyDeleted;
            // ReadPhotoDetailedInfo treats this album like the camera roll when filling
            // PhotoKeyList, and keeps trashed photos visible in it.
            deletedAlbum.Key = -140;
            deletedAlbum.AlbumKind = -140;
            deletedAlbum.IsDeviceAlbum = true;
            deletedAlbum.Title = "Recently Deleted";
            PhotoAlbumList.Add(deletedAlbum);
            //People
            NewPhotoAlbum peopleAlbum = new NewPhotoAlbum();
            peopleAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            peopleAlbum.CustomerType = CustomerTypeEnum.People;
            // Counted through ZDETECTEDFACE; the per-person albums come from GetPhotoPeopleAlbums.
            peopleAlbum.Key = -150;
            peopleAlbum.AlbumKind = -150;
            peopleAlbum.IsDeviceAlbum = true;
            peopleAlbum.Title = "People";
            PhotoAlbumList.Add(peopleAlbum);
            //Hidden
            NewPhotoAlbum hiddenAlbum = new NewPhotoAlbum();
            hiddenAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            hiddenAlbum.CustomerType = CustomerTypeEnum.Hidden;
            // The other queries drop hidden assets with ZHIDDEN=0; this album is the one that
            // selects ZHIDDEN=1.
            hiddenAlbum.Key = -160;
            hiddenAlbum.AlbumKind = -160;
            hiddenAlbum.IsDeviceAlbum = true;
            hiddenAlbum.Title = "Hidden";
            PhotoAlbumList.Add(hiddenAlbum);
            //Animated
            NewPhotoAlbum animatedAlbum = new NewPhotoAlbum();
            animatedAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            animatedAlbum.CustomerType = CustomerTypeEnum.Animated;
            animatedAlbum.Key = -170;
            animatedAlbum.AlbumKind = -170;
            animatedAlbum.IsDeviceAlbum = true;
            animatedAlbum.Title = "Animated";
            PhotoAlbumList.Add(animatedAlbum);

            //ScreeenRecording
            NewPhotoAlbum screeenRecordAlbum = new NewPhotoAlbum();
            screeenRecordAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
            screeenRecordAlbum.CustomerType = CustomerTypeEnum.ScreeenRecording;
            // ReadPhotoDetailedInfo types photos with ZKINDSUBTYPE 103 as ScreeenRecording.
            screeenRecordAlbum.Key = -180;
            screeenRecordAlbum.AlbumKind = -180;
            screeenRecordAlbum.IsDeviceAlbum = true;
            screeenRecordAlbum.Title = "ScreenRecording";
            PhotoAlbumList.Add(screeenRecordAlbum);
        }
        #endregion

        #region GetPhotoInfoByAlbumCount
        /// <summary>
        /// 获取专辑下照片的个数
        /// </summary>
        /// <param name="photoAlbum">专辑对象</param>
        /// <returns>个数</returns>
        public int GetPhotoInfoByAlbumCount(NewPhotoAlbum photoAlbum)
        {
            // Stays 0 when the connection fails, no SQL applies to the album, or a query throws;
            // callers cannot tell these cases from an empty album.
            int count = 0;
            // sql is first built as the database-album query for this version; the smart-album
            // branch further down replaces it when the key is negative.
            if (OpenConnection())
            {
                string sql = "";
                try
                {
                    // Versions 5.x to 7.x keep album membership in join tables whose numbered
                    // names differ per range (Z_6ASSETS, Z_8ASSETS, Z_11ASSETS); each branch
                    // hard-codes the table and column pair for its range.
                    if (currentVersion >= new System.Version("5.0.0") && currentVersion < new System.Version("6.0.0"))
                    {
                        sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK 
                                where a.Z_PK IN(select Z_11ASSETS FROM Z_6ASSETS WHERE Z_6ALBUMS=@albumKey)
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL order by ZDATECREATED";
                    }
                    else if (currentVersion >= new System.Version("6.0.0") && currentVersion < new System.Version("7.0.0"))
                    {
                        sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK 
                                where a.Z_PK IN(select Z_14ASSETS FROM Z_8ASSETS WHERE Z_8ALBUMS=@albumKey)
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL order by ZDATECREATED";
                    }
                    else if (currentVersion >= new System.Version("7.0.0") && currentVersion < new System.Version("8.0.0"))
                    {
                        sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.Z_PK IN(select Z_17ASSETS FROM Z_11ASSETS WHERE Z_11ALBUMS=@albumKey) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL order by ZDATECREATED";
                    }
                    else if (currentVersion >= new System.Version("8.0.0") && currentVersion < new System.Version("9.0.0"))
                    {
                        // In 8.x the join table differs within the major release, so the full
                        // version decides. Example: "8.2.0" is not greater than 8.2.0 and uses
                        // Z_16ASSETS, while "8.2.1" or "8.3" uses Z_17ASSETS.
                        System.Version version823 = new System.Version("8.2.0");
                        System.Version deviceVersion = new System.Version(_ipod.DeviceInfo.Version);
                        string selectCount = "";
                        if (deviceVersion > version823)
                        {
                            selectCount = @"select Z_24ASSETS FROM Z_17ASSETS WHERE Z_17ALBUMS=@albumKey";
                        }
                        else
                        {
                            selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                        }
                        // The membership subquery replaces {0}; rows with ZAVALANCHEPICKTYPE 16
                        // and hidden or trashed assets are left out of the count.
                        sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                        sql = string.Format(sql, selectCount);
                    }
                    else if (currentVersion >= new System.Version("9.0.0") && currentVersion < new System.Version("10.0.0"))
                    {
                        string selectCount = "";
                        // In 9.x the join table is found by probing the schema rather than by
                        // version, Z_15ASSETS first. CheckTableNameisExist matches by substring,
                        // so the first name in a probe chain that appears in any table name wins.
                        if (CheckTableNameisExist("Z_15ASSETS"))
                        {
                            selectCount = @"select Z_22ASSETS FROM Z_15ASSETS WHERE Z_15ALBUMS=@albumKey";
                        }
                        else
                        {
                            selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                        }
                        sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                        sql = string.Format(sql, selectCount);
                    }
                    else if (currentVersion >= new System.Version("10.0.0"))
                    {
                        string selectCount = "";
                        // From 10 the camera roll is counted from the asset table alone, by
                        // ZSAVEDASSETTYPE 3 or 6, without a membership table.
                        if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                        {
                            sql = "SELECT Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK WHERE (ZSAVEDASSETTYPE =3 OR ZSAVEDASSETTYPE=6) AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 ";
                        }
                        else
                        {
                            // From 10 user albums probe join tables in a fixed order and the first
                            // existing one supplies the subquery; the same order appears in
                            // GetPhotoShareCoverPath and GetAlbumSql.
                            if (CheckTableNameisExist("Z_18ASSETS"))
                            {
                                selectCount = @"select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                            }
                            else if (CheckTableNameisExist("Z_19ASSETS"))
                            {
                                selectCount = @"select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                            }
                            else if (CheckTableNameisExist("Z_20ASSETS"))
                            {
                                selectCount = @"SELECT Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                            }
                            else if (CheckTableNameisExist("Z_23ASSETS"))
                            {
                                selectCount = @"select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                            }
                            else if (CheckTableNameisExist("Z_25ASSETS"))
                            {
                                selectCount = @"select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                            }
                            else if (CheckTableNameisExist("Z_26ASSETS"))
                            {
                                // Z_26ASSETS exists in both older and 14+ schemas with a different
                                // asset column, so the major version picks Z_3ASSETS or
                                // Z_34ASSETS.
                                if (currentVersion.Major >= 14)
                                {
                                    selectCount = @"select Z_3ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                                }
                                else
                                {
                                    selectCount = @"select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                                }
                            }
                            sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                            sql = string.Format(sql, selectCount);
                        }
                    }

                    // Positive keys are database albums, counted through the query built above
                    // with the key bound to @albumKey. The PhotoLibrary kind is excluded here and
                    // counted by ZSAVEDASSETTYPE in the branch below instead.
                    if (photoAlbum.Key > 0 && photoAlbum.AlbumType != AlbumTypeEnum.PhotoLibrary)
                    {
                        // Versions at or below 4.0 are not read; only a trace entry is written.
                        if (currentVersion > new System.Version("4.0"))
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(sql))
                                {
                                    using (SQLiteCommand cmd = new SQLiteCommand(sql, _photoConnection))
                                    {
                                        // Remembering the camera roll key is what later enables
                                        // the Bursts count.
                                        if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                                        {
                                            _cameraBurstKey = photoAlbum.Key;
                                        }
                                        // The membership subqueries name @albumKey; the
                                        // camera-roll query has no parameter, so the extra binding
                                        // is simply unused there.
                                        cmd.Parameters.AddWithValue("albumKey", photoAlbum.Key);
                                        object countCmd = cmd.ExecuteScalar();
                                        // COUNT always returns one row, so the null check only
                                        // guards an empty result from ExecuteScalar.
                                        count = countCmd != null ? Convert.ToInt32(countCmd) : 0;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Read PhotoAlbum Exception:" + e.Message);
                            }
                        }
                        else
                        {
                            Trace.TraceInformation("Cannot Read <5.0 ios Device!");
                        }
                    }
                    else if (photoAlbum.Key < 0 || photoAlbum.AlbumKind == 1552)
                    {
                        // Negative keys (smart albums) and kind 1552 (the photo library) get their
                        // own filters. The PhotoLibrary test comes first because its key is
                        // positive; it counts imported assets, ZSAVEDASSETTYPE 256, the same value
                        // ReadPhotoDetailedInfo marks as a library import.
                        if (photoAlbum.AlbumType == AlbumTypeEnum.PhotoLibrary)
                        {
                            sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                        }
                        else if (photoAlbum.AlbumType == AlbumTypeEnum.CustomerAlbum)
                        {
                            // Clears the membership SQL built above so a smart album without a
                            // matching case or version counts as 0. PhotoBursts keeps it, but that
                            // case runs its own query and the final execution block skips bursts.
                            if (photoAlbum.CustomerType != CustomerTypeEnum.PhotoBursts)
                            {
                                sql = "";
                            }
                            // Videos are ZKIND 1 with ZSAVEDASSETTYPE other than 4. From 8.0 the
                            // text also requires no trashed date, and from 9.0 it reads the table
                            // named by AssetTable.
                            if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoVideo)//Video
                            {
                                sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                if (currentVersion >= new System.Version("9.0.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND a.ztrasheddate is null and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                                else if (currentVersion >= new System.Version("8.0.0"))
                                {
                                    sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND a.ztrasheddate is null and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Panoramas)//Panoramas
                            {
                                // Panoramas are ZKINDSUBTYPE 1, the value ReadPhotoDetailedInfo
                                // maps to Panoramas. The 7.x text carries no hidden or trashed
                                // filter.
                                if (currentVersion < new System.Version("8.0.0") && currentVersion >= new System.Version("7.0.0"))
                                {
                                    sql = @"select Count(a.Z_PK) FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
                                }
                                else if (currentVersion >= new System.Version("9.0.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                                else if (new System.Version(_iosVersion) >= new System.Version("8.0.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoTimeLapse)//Time-lapse
                            {
                                // Time-lapse is ZKIND 1 with ZKINDSUBTYPE 102, the value
                                // ReadPhotoDetailedInfo maps to TimeLapse; only majors above 7 are
                                // counted.
                                if (currentVersion.Major > 7)
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=102 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Portrait)//Portrait
                            {
                                if (currentVersion >= new System.Version("10.1.0"))
                                {
                                    string depthFilter = CheckTableFieldIsExist(AssetTable, "ZDEPTHSTATES") ? "a.ZDEPTHSTATES=2" : "a.ZDEPTHTYPE=1";
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and " + depthFilter + " AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.SlowMovie)//SlowMotion
                            {
                                // Slow motion uses subtype 101; the Slofie case below narrows the
                                // same filter to ZCAMERACAPTUREDEVICE 1, the value
                                // ReadPhotoDetailedInfo treats as a selfie.
                                if (currentVersion.Major > 7)
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Slofie)//Slofie
                            {
                                if (currentVersion.Major > 7)
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 and b.ZCAMERACAPTUREDEVICE = 1 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.LivePhoto)//LivePhoto
                            {
                                // From 9.0 Live Photos are subtype 2. This case and the next three
                                // write the join as a comma list with ON, so only assets that have
                                // an additional-attributes row are counted.
                                if (currentVersion >= new System.Version("9.0.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=2 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Screenshot)//Screenshot
                            {
                                // Screenshots (subtype 10) and selfies (camera device 1) are
                                // counted only from 9.3.
                                if (currentVersion >= new System.Version("9.3.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=10 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Selfies)//Selfies
                            {
                                if (currentVersion >= new System.Version("9.3.0"))
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and b.ZCAMERACAPTUREDEVICE = 1 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Favorite)//Favorite
                            {
                                // Favorites are a.zfavorite = 1, counted from major version 8.
                                if (currentVersion.Major >= 8)
                                {
                                    sql = "select Count(a.Z_PK) FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.zfavorite = 1 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Location)
                            {
                                // Location counts come from assets joined to ZMOMENT. After 11.4.1
                                // a moment with approximate latitude or longitude -180 is treated
                                // as having no location; from 10.0 to 11.4.1 a non-null
                                // ZAPPROXIMATELOCATIONDATA is required instead. Both keep burst
                                // rows only when ZAVALANCHEUUID is null or the pick type is 52 or
                                // 16, and saved types 3, 6 and 256.
                                if (currentVersion > new System.Version("11.4.1"))
                                {
                                    sql = @" SELECT COUNT(g.Z_PK)
                                            FROM ZMOMENT AS m LEFT JOIN " + AssetTable + @" as g ON g.ZMOMENT = m.Z_PK WHERE m.ZAPPROXIMATELATITUDE != -180 and m.ZAPPROXIMATELONGITUDE != -180
                                            AND g.ZDIRECTORY IS NOT NULL AND g.ZFILENAME IS NOT NULL AND ZKINDSUBTYPE Not in (103,10) AND g.ZTRASHEDSTATE = 0 AND g.ZHIDDEN = 0 AND (g.ZAVALANCHEUUID is NULL OR g.ZAVALANCHEPICKTYPE in(52,16)) AND g.ZSAVEDASSETTYPE in (3,6,256) ";
                                }
                                else if (currentVersion >= new System.Version("10.0.0"))
                                {
                                    sql = @" SELECT COUNT(g.Z_PK)
                                            FROM ZMOMENT AS m LEFT JOIN ZGENERICASSET as g ON g.ZMOMENT = m.Z_PK WHERE ZAPPROXIMATELOCATIONDATA is Not Null
                                            AND g.ZDIRECTORY IS NOT NULL AND g.ZFILENAME IS NOT NULL AND ZKINDSUBTYPE Not in (103,10) AND g.ZTRASHEDSTATE = 0 AND g.ZHIDDEN = 0 AND (g.ZAVALANCHEUUID is NULL OR g.ZAVALANCHEPICKTYPE in(52,16)) AND g.ZSAVEDASSETTYPE in (3,6,256) ";
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.People)
                            {
                                // People: assets with at least one detected face of a person whose
                                // ZMANUALORDER is not -1 and whose face count is above 1. GROUP BY
                                // in the subquery makes each asset count once even with several
                                // faces.
                                if (currentVersion >= new System.Version("10.0.0"))
                                {
                                    sql = "SELECT COUNT(g.Z_PK) " +
                                                    "FROM " + AssetTable + " AS g" +
                                                    " WHERE Z_PK IN (SELECT zasset FROM ZDETECTEDFACE WHERE ZPERSON IN (SELECT Z_PK FROM ZPERSON AS P WHERE P.ZMANUALORDER != -1 AND P.ZFACECOUNT > 1) GROUP BY zasset )";
                                }
                            }
                            //PhotoBursts
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoBursts && new System.Version(_iosVersion) > new System.Version("7.0"))
                            {
                                // Runs only once some camera-roll call has set _cameraBurstKey;
                                // until then the count stays 0. It counts every asset with pick
                                // type 2 or 20, not the number of distinct bursts.
                                if (_cameraBurstKey != -1)
                                {
                                    try
                                    {
                                        sql = @"select Count(a.Z_PK) FROM " + AssetTable + @" as a left join ZADDITIONALASSETATTRIBUTES b ON a.zadditionalattributes=b.Z_PK 
                                                        where (a.ZAVALANCHEPICKTYPE=2 OR a.ZAVALANCHEPICKTYPE=20) AND a.ZTRASHEDDATE IS NULL AND a.ZTRASHEDSTATE=0 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by a.ZDATECREATED";
                                        using (SQLiteCommand cmd = new SQLiteCommand(sql, _photoConnection))
                                        {
                                            object countCmd = cmd.ExecuteScalar();
                                            count = countCmd != null ? Convert.ToInt32(countCmd) : 0;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Trace.TraceInformation("Read PhotoAlbum Exception:" + e.Message);
                                    }
                                }
                            }
                            else if (photoAlbum.CustomerType == CustomerTypeEnum.Hidden && currentVersion >= new System.Version("8.0.0")) //Hidden
                            {
                                // Hidden counts ZHIDDEN=1 rows that are not trashed, from 8.0.
                                sql = @"select Count(Z_PK) FROM " + AssetTable + @" 
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZHIDDEN=1 AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                            }
                        }
                        // Shared execution for every smart album except bursts, which already ran
                        // above; an empty sql means no case applied and the count stays 0.
                        if (!string.IsNullOrEmpty(sql) && photoAlbum.CustomerType != CustomerTypeEnum.PhotoBursts)
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(sql, _photoConnection))
                            {
                                object countCmd = cmd.ExecuteScalar();
                                count = countCmd != null ? Convert.ToInt32(countCmd) : 0;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation(e.ToString());
                }
                finally
                {
                    // Always releases this call's open count, including after a query threw.
                    CloseConnection();
                }
            }
            return count;
        }
        #endregion


        /// <summary>
        /// Returns the device path of the newest photo's thumbnail for an album, or "" when the
        /// version is below 7.0, nothing matches or a query fails. It reads only the first row of a
        /// newest-first query and reuses the cached photo when there is one.
        /// </summary>
        public string GetPhotoShareCoverPath(NewPhotoAlbum photoAlbum)
        {
            string coverPath = "";
            if (OpenConnection())
            {
                string sql = "";
                try
                {
                    // Same membership tables as GetPhotoInfoByAlbumCount, but selecting key,
                    // directory and file name ordered by ZDATECREATED DESC so the first row is the
                    // newest asset.
                    if (currentVersion >= new System.Version("7.0.0") && currentVersion < new System.Version("8.0.0"))
                    {
                        sql = @"select a.Z_PK,a.ZDIRECTORY,a.ZFILENAME FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.Z_PK IN(select Z_17ASSETS FROM Z_11ASSETS WHERE Z_11ALBUMS=@albumKey) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED DESC";
                    }
                    else if (currentVersion >= new System.Version("8.0.0") && currentVersion < new System.Version("9.0.0"))
                    {
                        System.Version version823 = new System.Version("8.2.0");
                        System.Version deviceVersion = new System.Version(_ipod.DeviceInfo.Version);
                        string selectCount = "";
                        if (deviceVersion > version823)
                        {
                            selectCount = @"select Z_24ASSETS FROM Z_17ASSETS WHERE Z_17ALBUMS=@albumKey";
                        }
                        else
                        {
                            selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                        }
                        sql = @"select a.Z_PK,a.ZDIRECTORY,a.ZFILENAME FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED DESC";
                        sql = string.Format(sql, selectCount);
                    }
                    else if (currentVersion >= new System.Version("9.0.0") && currentVersion < new System.Version("10.0.0"))
                    {
                        string selectCount = "";
                        if (CheckTableNameisExist("Z_15ASSETS"))
                        {
                            selectCount = @"select Z_22ASSETS FROM Z_15ASSETS WHERE Z_15ALBUMS=@albumKey";
                        }
                        else
                        {
                            selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                        }
                        sql = @"select a.Z_PK,a.ZDIRECTORY,a.ZFILENAME FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) 
                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED DESC";
                        sql = string.Format(sql, selectCount);
                    }
                    else if (currentVersion >= new System.Version("10.0.0"))
                    {
                        // From 10 the join tables are probed in the same order as the count
                        // method; there is no separate camera-roll query here, so every album goes
                        // through a membership table.
                        string selectCount = "";
                        if (CheckTableNameisExist("Z_18ASSETS"))
                        {
                            selectCount = @"select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                        }
                        else if (CheckTableNameisExist("Z_19ASSETS"))
                        {
                            selectCount = @"select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                        }
                        else if (CheckTableNameisExist("Z_20ASSETS"))
                        {
                            selectCount = @"SELECT Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                        }
                        else if (CheckTableNameisExist("Z_23ASSETS"))
                        {
                            selectCount = @"select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                        }
                        else if (CheckTableNameisExist("Z_25ASSETS"))
                        {
                            selectCount = @"select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                        }
                        else if (CheckTableNameisExist("Z_26ASSETS"))
                        {
                            if (currentVersion.Major >= 14)
                            {
                                selectCount = @"select Z_3ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                            }
                            else
                            {
                                selectCount = @"select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                            }
                        }
                        sql = "select a.Z_PK,a.ZDIRECTORY,a.ZFILENAME FROM " + AssetTable + " as a \r\n                                left join ZADDITIONALASSETATTRIBUTES b\r\n                                ON a.zadditionalattributes=b.Z_PK\r\n                                where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({0}) \r\n                                AND ZDIRECTORY IS NOT NULL AND a.ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZHIDDEN=0 AND ZTRASHEDSTATE=0 order by ZDATECREATED DESC";
                        sql = string.Format(sql, selectCount);
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(sql))
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(sql, _photoConnection))
                            {
                                // Records the camera roll key for the Bursts count, as the other
                                // camera-roll paths do.
                                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                                {
                                    _cameraBurstKey = photoAlbum.Key;
                                }
                                cmd.Parameters.AddWithValue("albumKey", photoAlbum.Key);
                                using (SQLiteDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int photoKey = ((object)reader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                        // A cached photo already carries ThumFilePath. Otherwise a
                                        // minimal NewPhoto is built only to resolve the thumbnail
                                        // path; it is not added to the cache.
                                        NewPhoto photoInfo = FindCacheNewPhotoItem(photoKey);
                                        if (photoInfo == null)
                                        {
                                            photoInfo = new NewPhoto();
                                            photoInfo.FileName = DBNull.Value == reader["ZFILENAME"] ? "" : reader["ZFILENAME"].ToString().CorrectFileName();
                                            photoInfo.Directory = DBNull.Value == reader["ZDIRECTORY"] ? "" : reader["ZDIRECTORY"].ToString();
                                            // Thumbnails sit in a directory named after the asset
                                            // under /PhotoData/Thumbnails/V2/. Example: directory
                                            // DCIM/100APPLE and file IMG_0001.JPG give
                                            // /PhotoData/Thumbnails/V2/DCIM/100APPLE/IMG_0001.JPG.
                                            photoInfo.ThumbnailImageDirectory = "/PhotoData/Thumbnails/V2/" + photoInfo.Directory + "/" + photoInfo.FileName;
                                            GetPhotoThumbnialPath(photoInfo);
                                        }
                                        coverPath = photoInfo.ThumFilePath;
                                        // Only the first, newest row matters, so reading stops
                                        // here.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceInformation("Read PhotoAlbum Exception:" + e.Message);
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation(e.ToString());
                }
                finally
                {
                    CloseConnection();
                }
            }
            return coverPath;
        }
        #region GetPhotoInfoByAlbum
        /// <summary>
        /// 根据相册获取照片详细信息
        /// </summary>
        /// <param name="photoAlbum">指定的相册</param>
        /// <returns>照片集合对象</returns>
        public List<NewPhoto> GetPhotoInfoByAlbum(NewPhotoAlbum photoAlbum)
        {
            // Thin wrapper that reads the album with refresh, event and album flags all off.
            return GetNewPhotoInfoByAlbum(photoAlbum);
        }

        /// <summary>
        /// Checks whether the asset table's CREATE text mentions ZMASTER. True makes callers select
        /// a.ZMASTER as the cloud-master column, false falls back to ZCLOUDMASTER from
        /// ZADDITIONALASSETATTRIBUTES; GetAlbumSql also uses it as a gate for several smart-album
        /// queries. Needs an open connection.
        /// </summary>
        private bool CheckCloudMaster()
        {
            string sql = "select name from sqlite_master where name ='" + AssetTable + "' and sql like '%ZMASTER%'";
            using (SQLiteCommand sele = new SQLiteCommand(_photoConnection))
            {
                sele.CommandText = sql;
                if (sele.ExecuteScalar() == null)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 获取照片burst预览集合对象
        /// </summary>
        /// <param name="photoAlbum">指定的相册</param>
        /// <returns>照片集合对象</returns>
        public List<NewPhoto> GetPhotoInfoByPhotoBurstsAlbum(NewPhotoAlbum photoAlbum)
        {
            // Lists the photos of one burst, identified by PhotoBurstsID. Rows go to
            // ReadPhotoDetailedInfo with no SQL text for the column checks, so every
            // optional-column flag there is false and subtype, burst, cloud and location columns
            // are not parsed even though they are selected.
            string sql = "";
            List<NewPhoto> photoList = new List<NewPhoto>();
            if (OpenConnection())
            {
                // From 9.0 the cloud-master column depends on the schema; earlier versions always
                // select ZCLOUDMASTER.
                if (new System.Version(_iosVersion) >= new System.Version("9.0.0"))
                {
                    string cloud;
                    if (CheckCloudMaster())
                    {
                        cloud = "a.ZMASTER";
                    }
                    else
                    {
                        cloud = "b.ZCLOUDMASTER";
                    }
                    sql = @"select a.Z_PK,ZDATECREATED,a.ZKIND,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,ZAVALANCHEUUID,a.ZKINDSUBTYPE,b.ZORIGINALFILENAME,a.ZDURATION,a.ZCLOUDLOCALSTATE," + cloud + " FROM " + AssetTable + " as a left join ZADDITIONALASSETATTRIBUTES b ON a.zadditionalattributes=b.Z_PK where (a.ZAVALANCHEPICKTYPE=2 OR a.ZAVALANCHEPICKTYPE=20 OR ZAVALANCHEPICKTYPE=52) AND a.ZTRASHEDDATE IS NULL AND a.ZTRASHEDSTATE=0 AND a.ZAVALANCHEUUID= @burstsId order by a.ZDATECREATED";
                }
                else
                {
                    sql = @"select a.Z_PK,ZDATECREATED,a.ZKIND,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,ZAVALANCHEUUID,a.ZKINDSUBTYPE,b.ZORIGINALFILENAME,a.ZDURATION,a.ZCLOUDLOCALSTATE,b.ZCLOUDMASTER FROM " + AssetTable + @" as a left join ZADDITIONALASSETATTRIBUTES b ON a.zadditionalattributes=b.Z_PK where (a.ZAVALANCHEPICKTYPE=2 OR a.ZAVALANCHEPICKTYPE=20 OR ZAVALANCHEPICKTYPE=52) AND a.ZTRASHEDDATE IS NULL AND a.ZTRASHEDSTATE=0 AND a.ZAVALANCHEUUID= @burstsId order by a.ZDATECREATED";
                }
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(_photoConnection))
                    {
                        cmd.CommandText = sql;
                        // A null PhotoBurstsID is bound as an empty string rather than as a
                        // database null.
                        cmd.Parameters.AddWithValue("burstsId", photoAlbum.PhotoBurstsID ?? "");
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            photoList = ReadPhotoDetailedInfo(photoAlbum, reader, true, "");
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("query photoBursts error:" + e.Message.ToString());
                }
            }
            CloseConnection();
            return photoList;
        }
        /// <summary>
        /// Counts the rows with pick type 2, 20 or 52 sharing one burst ID; the filter matches
        /// GetPhotoInfoByPhotoBurstsAlbum, so both agree on a burst's size.
        /// </summary>
        public int GetPhotoBurstsAlbumCount(NewPhotoAlbum photoAlbum)
        {
            string sql = "";
            int count = 0;
            if (OpenConnection())
            {
                sql = @"select Count(a.Z_PK) FROM " + AssetTable + @" as a left join ZADDITIONALASSETATTRIBUTES b ON a.zadditionalattributes=b.Z_PK where (a.ZAVALANCHEPICKTYPE=2 OR a.ZAVALANCHEPICKTYPE=20 OR ZAVALANCHEPICKTYPE=52) AND a.ZTRASHEDDATE IS NULL AND a.ZTRASHEDSTATE=0 AND a.ZAVALANCHEUUID= @burstsId order by a.ZDATECREATED";
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(_photoConnection))
                    {
                        cmd.CommandText = sql;
                        cmd.Parameters.AddWithValue("burstsId", photoAlbum.PhotoBurstsID ?? "");
                        object countCmd = cmd.ExecuteScalar();
                        count = countCmd != null ? Convert.ToInt32(countCmd) : 0;
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("query photoBursts error:" + e.Message.ToString());
                }
            }
            CloseConnection();
            return count;
        }
        #endregion

        #region 检查指定的表格是否存在
        /// <summary>
        /// 检查指定的表格是否存在
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <returns>返回值（是否存在）</returns>
        private bool CheckTableNameisExist(string tableName)
        {
            // Searches sqlite_master with LIKE '%name%', so any table whose name contains the text
            // counts, and SQLite's LIKE ignores ASCII case. ZSIDECARFILE additionally needs at
            // least one row, so an empty sidecar table counts as absent.
            bool isExist = false;
            StringBuilder sqlText = new StringBuilder("SELECT tbl_name FROM sqlite_master WHERE type='table' and tbl_name like '%");
            sqlText.Append(tableName);
            sqlText.Append("%'");
            // A connection that was never created gives false; a closed one is reopened here,
            // which adds an open count for this thread.
            if (_photoConnection == null) return false;
            if (_photoConnection.State == ConnectionState.Closed) OpenConnection();
            using (SQLiteCommand photoCommand = new SQLiteCommand(sqlText.ToString(), _photoConnection))
            {
                object recordCount = photoCommand.ExecuteScalar();
                if (recordCount != null)
                {
                    // Only ZSIDECARFILE is row-counted; every other name just has to exist.
                    if (tableName == "ZSIDECARFILE")
                    {
                        using (SQLiteCommand countCom = new SQLiteCommand(string.Format("SELECT COUNT(*) as num FROM {0}", tableName), _photoConnection))
                        {
                            recordCount = countCom.ExecuteScalar();
                            if (recordCount != null && Convert.ToInt32(recordCount) > 0)
                            {
                                isExist = true;
                            }
                        }
                    }
                    else
                    {
                        isExist = true;
                    }
                }
            }
            return isExist;
        }

        /// <summary>
        /// Reads the CREATE TABLE text of the first table whose name ends with tableName (LIKE
        /// '%name') and searches it case-insensitively for the field. Example: a ZMOMENT schema
        /// declaring ZAPPROXIMATELATITUDE gives true for that name; a field name that is only part
        /// of a longer column name also matches.
        /// </summary>
        private bool CheckTableFieldIsExist(string tableName, string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName) || string.IsNullOrEmpty(tableName)) return false;
            StringBuilder sqlText = new StringBuilder("SELECT sql FROM sqlite_master WHERE type='table' and tbl_name like '%");
            sqlText.Append(tableName);
            sqlText.Append("'");
            // Reopens a closed connection itself, adding an open count for this thread.
            if (_photoConnection.State == ConnectionState.Closed) OpenConnection();
            string sql = "";
            using (SQLiteCommand photoCommand = new SQLiteCommand(sqlText.ToString(), _photoConnection))
            {
                using (SQLiteDataReader reader = photoCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        sql = ((object)reader["sql"]) != DBNull.Value ? reader["sql"].ToString() : "";
                        // Only the first matching table's schema is examined.
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(sql))
            {
                sql = sql.ToLower();
                if (sql.Contains(fieldName.ToLower()))
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion

        #region 获取指定相册照片详细信息
        /// <summary>
        /// 获取指定相册照片详细信息
        /// </summary>
        /// <param name="photoAlbum">照片相册</param>
        /// <param name="reader">查询读取对象</param>
        /// <returns>照片详细信息对象集合</returns>
        private List<NewPhoto> ReadPhotoDetailedInfo(NewPhotoAlbum photoAlbum, SQLiteDataReader reader, bool IsExistUUID, string sqlText, bool isRefresh = false, bool useEvent = false, bool isAlbums = false)
        {
            // Turns each row into a NewPhoto or reuses a cached one. The flags below come from the
            // SQL text, not from the schema: a column is parsed only if its name appears in
            // sqlText, so adding it to GetAlbumSql's select list is what enables its parsing.
            // Ordinals 0 to 3 are read by position as Z_PK, ZDATECREATED, ZKIND and
            // ZMODIFICATIONDATE, the order of GetAlbumSql's lists from major version 6.
            List<NewPhoto> returnList = new List<NewPhoto>();
            bool isExistsubtype = CheckFieldIsExist("ZKINDSUBTYPE", sqlText);
            bool isExistuuid = CheckFieldIsExist("ZAVALANCHEUUID", sqlText);
            bool isExistCloudLoacl = CheckFieldIsExist("ZCLOUDLOCALSTATE", sqlText);
            bool isExistCloudmaster = CheckFieldIsExist("ZCLOUDMASTER", sqlText);
            bool isExistMaster = CheckFieldIsExist("ZMASTER", sqlText);
            bool isExistPerson = CheckFieldIsExist("ZPERSON", sqlText);
            bool isExistCamera = CheckFieldIsExist("ZCAMERACAPTUREDEVICE", sqlText);
            // ZDEPTHSTATES and ZDEPTHTYPE are alternatives chosen by GetAlbumSql for 14+; which
            // one is selected changes the Portrait rule further down.
            bool isExistDepth = CheckFieldIsExist("ZDEPTHSTATES", sqlText);
            bool isExistDepth10 = CheckFieldIsExist("ZDEPTHTYPE", sqlText);
            bool isExistplayBack = CheckFieldIsExist("ZPLAYBACKSTYLE", sqlText);
            bool isExistdelete = CheckFieldIsExist("ZTRASHEDSTATE", sqlText);
            bool isExistMaturation = CheckFieldIsExist("ZHASADJUSTMENTS", sqlText);
            bool isExistCreatorBundleID = CheckFieldIsExist("ZCREATORBUNDLEID", sqlText);
            bool isExistLongitude = CheckFieldIsExist("ZLONGITUDE", sqlText);
            bool isExistImportedBy = CheckFieldIsExist("ZIMPORTEDBY", sqlText);

            // Local copy that shadows the field, parsed from the raw version text.
            System.Version currentVersion = new System.Version(_iosVersion);
            List<int> livephotoKey = new List<int>();
            List<int> livephotokind = new List<int>();
            // PhotoKeyList is rebuilt entirely from this read.
            photoAlbum.PhotoKeyList.Clear();
            List<Exception> exceptionList = new List<Exception>();
            while (reader.Read())
            {
                int photoKey = reader.GetInt32(0);
                NewPhoto photoInfo = FindCacheNewPhotoItem(photoKey);
                // Refresh bookkeeping only involves rows already in the cache. Seeded keys before
                // the -10000 separator are removed as they are seen unchanged; cached keys that
                // were not seeded are appended after the separator.
                if (isRefresh && photoInfo != null && _refreshAlbumKeyList != null && _refreshAlbumKeyList.Count > 0)
                {
                    if (_refreshAlbumKeyList.Contains(photoKey))
                    {
                        bool isModified = false;
                        // Column 3 is the modification date; a value newer than the cached one
                        // drops the cached object from the cache so the row is parsed again as a
                        // new photo.
                        if (!reader.IsDBNull(3))
                        {
                            decimal modificationDate = reader.GetDecimal(3);//ios8 - zmodificationdate 8.0-> 9.0 -zdateModified
                            if (photoInfo.ModificationDate < modificationDate)
                            {
                                _refreshAlbumKeyList.Remove(photoKey);
                                _refreshAlbumKeyList.Add(photoKey);
                                DeletePhotos(photoKey);
                                isModified = true;
                            }
                        }
                        // Unchanged photo: its key leaves the "no longer returned" part of the
                        // list. It is not added to the returned list, only to PhotoKeyList for the
                        // camera roll or Recently Deleted.
                        if (!isModified)
                        {
                            _refreshAlbumKeyList.Remove(photoKey);
                            if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll || photoAlbum.CustomerType == CustomerTypeEnum.RecentlyDeleted)
                            {
                                photoAlbum.PhotoKeyList.Add(photoKey);
                            }
                            continue;
                        }
                        photoInfo = null;
                    }
                    else
                    {
                        _refreshAlbumKeyList.Add(photoKey);
                    }
                }

                // Cached photo: no device calls are repeated; only its display state and album
                // fields are refreshed.
                if (photoInfo != null)
                {
                    // isStateMatched is false when a Recently Deleted album meets a photo not
                    // marked deleted, or a Hidden album meets one not marked hidden. Any mismatch,
                    // or a photo that is not normal in an album other than Recently Deleted,
                    // re-reads ZTRASHEDSTATE and ZHIDDEN from this row.
                    bool isStateMatched = (photoAlbum.CustomerType != CustomerTypeEnum.RecentlyDeleted || photoInfo.DisplayState == PhotoDisplayEnum.Delete) && (photoAlbum.CustomerType != CustomerTypeEnum.Hidden || photoInfo.DisplayState == PhotoDisplayEnum.Hidden);
                    if (!isStateMatched || (photoAlbum.CustomerType != CustomerTypeEnum.RecentlyDeleted && photoInfo.DisplayState != PhotoDisplayEnum.Nomal))
                    {
                        if (isExistdelete)
                        {
                            try
                            {
                                // Trashed state wins over hidden: a trashed row is marked Delete
                                // and is never checked for hidden.
                                int trashedstate = (object)reader["ZTRASHEDSTATE"] != DBNull.Value ? Convert.ToInt32(reader["ZTRASHEDSTATE"]) : 0;
                                if (trashedstate == 1)
                                {
                                    photoInfo.DisplayState = PhotoDisplayEnum.Delete;
                                    if (!reader.IsDBNull(4))
                                    {
                                        decimal trashedDate = reader.GetDecimal(4);
                                        photoInfo.TrashedDate = trashedDate;
                                        // Trashed time is kept without the device time-zone offset
                                        // because isKeepUTCTime is true.
                                        photoInfo.TrashedDateUTCTime = GetDate(trashedDate, true);
                                    }
                                }
                                else
                                {
                                    int hidden = (object)reader["ZHIDDEN"] != DBNull.Value ? Convert.ToInt32(reader["ZHIDDEN"]) : 0;
                                    if (hidden == 1)
                                    {
                                        photoInfo.DisplayState = PhotoDisplayEnum.Hidden;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Get Delete State Error :" + e.ToString());
                            }
                        }
                    }
                    if (photoAlbum != null)
                    {
                        // The cached photo is stamped with the album that read it last;
                        // GetPhotosByAlbum filters on these fields, so it only sees photos whose
                        // most recent read came through that album.
                        photoInfo.AlbumKey = photoAlbum.Key;
                        photoInfo.AlbumTitle = photoAlbum.Title;
                        photoInfo.AlbumType = photoAlbum.AlbumType;
                    }
                    if (isAlbums)
                    {
                        photoInfo.IsInAlbum = isAlbums;
                    }
                    // Cached photos always join PhotoKeyList, while new ones below join it only in
                    // the camera roll or Recently Deleted.
                    photoAlbum.PhotoKeyList.Add(photoKey);
                    returnList.Add(photoInfo);
                    // Fires once per non-burst photo when useEvent is set.
                    if (useEvent && photoInfo.PhotoType != PhotoTypeEnum.Burst && PhotoFromAlbumNumberEvent != null)
                    {
                        PhotoFromAlbumNumberEvent(photoAlbum);
                    }
                    continue;
                }
                // New photo from here on: every field is parsed from this row and the device.
                photoInfo = new NewPhoto();
                photoInfo.Key = photoKey;
                photoInfo.Directory = DBNull.Value == reader["ZDIRECTORY"] ? "" : reader["ZDIRECTORY"].ToString();
                byte[] bytes = null;
                try
                {
                    // From 8.0 ZUUID is text parsed by Guid; before that it is a 16-byte blob
                    // given to the Guid byte constructor. A malformed value only logs and leaves
                    // Uuid at its default.
                    if (currentVersion >= new System.Version("8.0"))
                    {
                        string sUUID = ((object)reader["ZUUID"]) != DBNull.Value ? reader["ZUUID"].ToString() : null;
                        if (!string.IsNullOrEmpty(sUUID))
                            photoInfo.Uuid = new Guid(sUUID);
                    }
                    else
                    {
                        bytes = ((object)reader["ZUUID"]) != DBNull.Value ? (byte[])reader["ZUUID"] : null;
                        if (bytes != null)
                            photoInfo.Uuid = new Guid(bytes);
                    }

                }
                catch (Exception e)
                {
                    Trace.TraceInformation("Read NewPhoto UUID Exception:" + e.Message);
                }
                if (photoAlbum != null)
                {
                    photoInfo.AlbumKey = photoAlbum.Key;
                    photoInfo.AlbumTitle = photoAlbum.Title;
                    photoInfo.AlbumType = photoAlbum.AlbumType;
                }
                try
                {
                    #region CreateDate and ModificationDate
                    // ZDATECREATED holds seconds since the base instant used by GetDate and is
                    // converted to device local time.
                    if (!reader.IsDBNull(1))
                    {
                        decimal decDateCreated = reader.GetDecimal(1);
                        photoInfo.CreateDate = decDateCreated;
                        photoInfo.CreateDateTime = GetDate(decDateCreated);
                    }
                    if (!reader.IsDBNull(3))
                    {
                        decimal modificationDate = reader.GetDecimal(3);
                        photoInfo.ModificationDate = modificationDate;
                    }
                    #endregion
                    // ZKIND 1 marks a video; ZDURATION becomes PlayTime, with null or non-positive
                    // durations stored as 0.
                    if (reader.GetInt32(2) == 1)
                    {
                        double playtime = (object)reader["ZDURATION"] != DBNull.Value ? Convert.ToDouble(reader["ZDURATION"]) : 0;
                        if (playtime > 0)
                            photoInfo.PlayTime = playtime;
                        else
                            photoInfo.PlayTime = 0;
                        photoInfo.IsVideo = true;
                        photoInfo.PhotoType = PhotoTypeEnum.Video;
                    }
                    else
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.Image;
                    }
                    // Inside the Live Photo smart album every row is typed LivePhoto and flagged
                    // as video before the subtype rules run.
                    if(photoAlbum.CustomerType == CustomerTypeEnum.LivePhoto)
                    {
                        photoInfo.IsVideo = true;
                        photoInfo.PhotoType = PhotoTypeEnum.LivePhoto;
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("Read NewPhoto IsVideo Exception:" + e.Message);
                }

                try
                {
                    if (isExistdelete)
                    {
                        try
                        {
                            int trashedstate = (object)reader["ZTRASHEDSTATE"] != DBNull.Value ? Convert.ToInt32(reader["ZTRASHEDSTATE"]) : 0;
                            if (trashedstate == 1)
                            {
                                photoInfo.DisplayState = PhotoDisplayEnum.Delete;
                                // Column 4 is read as the trashed date, matching GetAlbumSql's
                                // lists from 8.0, where ZTRASHEDDATE follows ZMODIFICATIONDATE.
                                if (!reader.IsDBNull(4))
                                {
                                    decimal trashedDate = reader.GetDecimal(4);
                                    photoInfo.TrashedDate = trashedDate;
                                    photoInfo.TrashedDateUTCTime = GetDate(trashedDate, true);
                                }
                            }
                            else
                            {
                                int hidden = (object)reader["ZHIDDEN"] != DBNull.Value ? Convert.ToInt32(reader["ZHIDDEN"]) : 0;
                                if (hidden == 1)
                                {
                                    photoInfo.DisplayState = PhotoDisplayEnum.Hidden;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.TraceInformation("Get Delete State Error :" + e.ToString());
                        }
                    }
                    // ZSAVEDASSETTYPE 6 is marked iCloud and 256 an imported library photo, per
                    // the inline labels. For other values the source follows ZCREATORBUNDLEID when
                    // selected: empty means Camera, any value means Save.
                    int savedassettype = (object)reader["ZSAVEDASSETTYPE"] != DBNull.Value ? Convert.ToInt32(reader["ZSAVEDASSETTYPE"]) : 0;
                    if (savedassettype == 6)//is icloud
                    {
                        photoInfo.IsICloudPhoto = true;
                    }
                    if (savedassettype == 256)//is import
                    {
                        photoInfo.IsLibraryPhoto = true;
                        photoInfo.PhotoSourceType = PhotoSourceEnum.Import;
                    }
                    else if (isExistCreatorBundleID)
                    {
                        if (string.IsNullOrEmpty((object)reader["ZCREATORBUNDLEID"] != DBNull.Value ? reader["ZCREATORBUNDLEID"].ToString() : ""))
                        {
                            photoInfo.PhotoSourceType = PhotoSourceEnum.Camera;
                        }
                        else
                        {
                            photoInfo.PhotoSourceType = PhotoSourceEnum.Save;
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("Read NewPhoto ZSAVEDASSETTYPE Exception:" + e.Message);
                }
                // Zero defaults leave the type set above unchanged when a column is absent or
                // null.
                int subtype = 0, depthType = 0, cameraType = 0;
                int playBackStyle = 0;
                // Type rules run in order and each can override the last: ZKIND, then
                // ZKINDSUBTYPE, then ZCAMERACAPTUREDEVICE for the selfie sub-type, then
                // ZPLAYBACKSTYLE 2 for Animated, then depth for Portrait, and finally a non-empty
                // burst UUID further down, which makes the photo a Burst regardless.
                if (currentVersion >= new System.Version("7.0"))//ios 7+
                {
                    #region KindSubtype
                    try
                    {
                        if (isExistsubtype)
                        {
                            object r = reader["ZKINDSUBTYPE"];
                            subtype = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                        }
                        if (isExistDepth)
                        {
                            object r = reader["ZDEPTHSTATES"];
                            depthType = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                        }
                        // If both depth columns were selected the later one would win; GetAlbumSql
                        // selects only one.
                        if (isExistDepth10)
                        {
                            object r = reader["ZDEPTHTYPE"];
                            depthType = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                        }
                        if (isExistCamera)
                        {
                            object r = reader["ZCAMERACAPTUREDEVICE"];
                            cameraType = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                        }
                        if (isExistplayBack)
                        {
                            object r = reader["ZPLAYBACKSTYLE"];
                            playBackStyle = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors here are stored in exceptionList with Source set to the block
                        // name; the row keeps the zero defaults and parsing continues.
                        e.Source = "ZKINDSUBTYPE";
                        exceptionList.Add(e);
                    }
                    if (subtype == 102)//Time-lapse Video
                    {
                        photoInfo.IsVideo = true;
                        photoInfo.PhotoType = PhotoTypeEnum.TimeLapse;
                    }
                    else if (subtype == 101)//SlowMotion Video
                    {
                        photoInfo.IsVideo = true;
                        photoInfo.PhotoType = PhotoTypeEnum.SlowMov;
                    }
                    else if (subtype == 103)//ScreenRecord Video
                    {
                        photoInfo.IsVideo = true;
                        photoInfo.PhotoType = PhotoTypeEnum.ScreeenRecording;
                        photoInfo.PhotoSourceType = PhotoSourceEnum.Save;
                    }
                    else if (subtype == 1)//Panoramas
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.Panoramas;
                    }
                    else if (subtype == 2)//LivePhoto
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.LivePhoto;
                    }
                    else if (subtype == 10)//Screenshot
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.Screenshots;
                        photoInfo.PhotoSourceType = PhotoSourceEnum.Save;
                    }
                    // Selfie is a sub-type, so a selfie keeps its main PhotoType; CreateType later
                    // groups it under Selfies.
                    if (cameraType == 1)
                    {
                        photoInfo.PhotoSubType = cameraType == 1 ? PhotoSubTypeEnum.Selfies : PhotoSubTypeEnum.None;
                    }
                    if (playBackStyle == 2)
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.Animated;
                        photoInfo.PhotoSourceType = PhotoSourceEnum.Save;
                    }
                    // Under ZDEPTHSTATES the value 2 means Portrait; under ZDEPTHTYPE the value 1
                    // does. Example: a schema with ZDEPTHTYPE and value 1 gives Portrait, while
                    // value 1 under ZDEPTHSTATES does not.
                    if (depthType == 2 || (isExistDepth10 && depthType == 1))
                    {
                        photoInfo.IsVideo = false;
                        photoInfo.PhotoType = PhotoTypeEnum.Portrait;
                    }
                    #endregion
                }
                // Live Photos take their file name from ZSIDECARFILE when that table has rows; the
                // first matching row wins. The key is an int, so it is concatenated into the SQL
                // text.
                if (subtype == 2) // is LivePhoto
                {
                    string sql_sidecar = "";
                    if (CheckTableNameisExist("ZSIDECARFILE"))
                    {
                        sql_sidecar = "select ZFILENAME from ZSIDECARFILE where ZASSET=" + photoInfo.Key;
                        using (SQLiteCommand iCommand = new SQLiteCommand(_photoConnection))
                        {
                            iCommand.CommandText = sql_sidecar;
                            using (SQLiteDataReader iReader = iCommand.ExecuteReader())
                            {
                                while (iReader.Read())
                                {
                                    photoInfo.FileName = DBNull.Value == iReader["ZFILENAME"] ? "" : iReader["ZFILENAME"].ToString().CorrectFileName();
                                    break;
                                }
                            }
                        }
                    }
                }
                // tffstr1 is the asset's own file name and stays the basis for the extension and
                // the thumbnail path; tffstr is the name that ends up in FilePath, which differs
                // for Live Photos.
                string tffstr1 = "", tffstr = "";
                tffstr1 = DBNull.Value == reader["ZFILENAME"] ? "" : reader["ZFILENAME"].ToString().CorrectFileName();
                photoInfo.OriginalFileName = ((object)reader["ZORIGINALFILENAME"]) != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : " ";
                tffstr = tffstr1;
                // No sidecar name. For a Live Photo the text after the first dot is replaced with
                // MOV and FilePath then points at that movie: IMG_0001.JPG becomes IMG_0001.MOV.
                // Other photos take the original file's extension when the stored name does not
                // already end with it.
                if (string.IsNullOrEmpty(photoInfo.FileName))
                {
                    photoInfo.FileName = tffstr1;
                    #region modify livephoto filename
                    if (subtype == 2)
                    {
                        if (tffstr1.Contains("."))
                        {
                            photoInfo.FileName = tffstr1.Replace(tffstr1.Substring(tffstr1.IndexOf(".") + 1), "MOV");
                            tffstr = photoInfo.FileName;
                        }
                    }
                    else if (!string.IsNullOrEmpty(photoInfo.OriginalFileName))
                    {
                        #region OriginalFileName
                        string ofileName = photoInfo.OriginalFileName.TryGetExtension();
                        if (ofileName != null && photoInfo.FileName != null && !photoInfo.FileName.ToLower().EndsWith(ofileName.ToLower()))
                        {
                            tffstr1 = photoInfo.FileName;
                            if (tffstr1.Contains("."))
                            {
                                // Everything from the first dot is replaced with the extension
                                // taken from OriginalFileName; a name without a dot gets it
                                // appended.
                                photoInfo.FileName = tffstr1.Replace(tffstr1.Substring(tffstr1.IndexOf(".")), ofileName);
                            }
                            else
                            {
                                photoInfo.FileName = tffstr1 + ofileName;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                else if (subtype == 2)
                {
                    // A sidecar name was found: FilePath uses it, while the thumbnail path keeps
                    // the asset's own name.
                    tffstr = photoInfo.FileName;
                }
                photoInfo.FileExtension = tffstr1.TryGetExtension();
                photoInfo.FileNameNoExtension = photoInfo.FileName.TryGetFileNameWithoutExtension();
                // Device paths are rooted at the media folder as "/" + directory + "/" + name.
                // Example: DCIM/100APPLE and IMG_0001.MOV give /DCIM/100APPLE/IMG_0001.MOV.
                photoInfo.FilePath = "/" + photoInfo.Directory + "/" + tffstr;
                photoInfo.OriginalWidth = ((object)reader["ZORIGINALWIDTH"]) != DBNull.Value ? (long)reader["ZORIGINALWIDTH"] : 0;
                photoInfo.OriginalFileName = ((object)reader["ZORIGINALFILENAME"]) != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : " ";
                photoInfo.OrFileNameNoExtension = photoInfo.OriginalFileName.TryGetFileNameWithoutExtension();
                photoInfo.OriginalHeigth = ((object)reader["ZORIGINALHEIGHT"]) != DBNull.Value ? (long)reader["ZORIGINALHEIGHT"] : 0;
                photoInfo.ThumbnailImageDirectory = "/PhotoData/Thumbnails/V2/" + photoInfo.Directory + "/" + tffstr1;
                photoInfo.FileSize = ((object)reader["ZORIGINALFILESIZE"]) != DBNull.Value ? (long)reader["ZORIGINALFILESIZE"] : 0;
                // A non-empty ZAVALANCHEUUID makes the photo a Burst, overriding any type set
                // above, and its pick type goes to ZPickType. ZAVALANCHEPICKTYPE is read by name
                // here, so it has to be selected whenever the UUID is.
                if (isExistuuid)
                {
                    try
                    {
                        photoInfo.ZAVALANCHEUUID = ((object)reader["ZAVALANCHEUUID"]) != DBNull.Value ? reader["ZAVALANCHEUUID"].ToString() : "";
                        if (!string.IsNullOrEmpty(photoInfo.ZAVALANCHEUUID))
                        {
                            photoInfo.PhotoType = PhotoTypeEnum.Burst;
                            photoInfo.ZPickType = ((object)reader["ZAVALANCHEPICKTYPE"]) != DBNull.Value ? Convert.ToInt32(reader["ZAVALANCHEPICKTYPE"]) : 0;
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceInformation("Read ZAVALANCHEUUID Exception:" + e.Message);
                    }
                }
                // CloudLocalState 1, labelled as downloaded, looks for a locally cached copy: with
                // ZCLOUDMASTER one path is derived from that table; with ZMASTER every
                // ZCLOUDRESOURCE path is listed.
                if (isExistCloudLoacl)
                {
                    try
                    {
                        photoInfo.CloudLocalState = ((object)reader["ZCLOUDLOCALSTATE"]) != DBNull.Value ? Convert.ToInt32(reader["ZCLOUDLOCALSTATE"]) : 0;
                        if (photoInfo.CloudLocalState == 1)//下载过的图片
                        {
                            if (isExistCloudmaster)
                            {
                                int cloudmasterKey = ((object)reader["ZCLOUDMASTER"]) != DBNull.Value ? Convert.ToInt32(reader["ZCLOUDMASTER"]) : 0;
                                if (cloudmasterKey > 0)
                                {
                                    string cloudLoacl = GetCloudLoaclPath(cloudmasterKey);
                                    if (!string.IsNullOrEmpty(cloudLoacl))
                                    {
                                        List<string> cloudlist = new List<string>();
                                        cloudlist.Add(cloudLoacl);
                                        photoInfo.CloudLocalPaths = cloudlist;
                                    }
                                }
                            }
                            else if (isExistMaster)
                            {
                                int cloudmasterKey = ((object)reader["ZMASTER"]) != DBNull.Value ? Convert.ToInt32(reader["ZMASTER"]) : 0;
                                if (cloudmasterKey > 0)
                                {
                                    photoInfo.CloudLocalPaths = GetiOS9CloudLocalPath(cloudmasterKey);
                                }
                            }
                            // If the database path does not exist on the device, FilePath switches
                            // to the first candidate that does. When its extension differs,
                            // FileName, FileExtension and FileNameNoExtension follow it; when it
                            // matches, only FilePath changes.
                            if (_ipod != null)
                            {
                                IPhone device = _ipod.iPhoneObject;
                                if (device != null && !device.ItemExists(photoInfo.FilePath))
                                {
                                    if (photoInfo.CloudLocalPaths != null && photoInfo.CloudLocalPaths.Count > 0)
                                    {
                                        foreach (string item in photoInfo.CloudLocalPaths)
                                        {
                                            if (item != photoInfo.FilePath && device.ItemExists(item))
                                            {
                                                photoInfo.FilePath = item;
                                                string extension = photoInfo.FilePath.TryGetExtension();
                                                if (photoInfo.FileExtension.Equals(extension))
                                                {
                                                    break;
                                                }
                                                photoInfo.FileExtension = extension;
                                                photoInfo.FileName = photoInfo.FilePath.TryGetFileName();
                                                photoInfo.FileNameNoExtension = photoInfo.FileName.TryGetFileNameWithoutExtension();
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceInformation("Read ZKINDSUBTYPE Exception:" + e.Message);
                    }
                }
                // Edited photos get their Mutations files listed by GetPhotoMutationsPath, which
                // runs after FilePath is final so it searches the right folder.
                if (isExistMaturation)
                {
                    int hasAdjustments = (object)reader["ZHASADJUSTMENTS"] != DBNull.Value ? Convert.ToInt32(reader["ZHASADJUSTMENTS"]) : 0;
                    if (hasAdjustments == 1)
                    {
                        GetPhotoMutationsPath(photoInfo);
                    }
                }
                // Missing, unreadable or -180 coordinates become PositiveInfinity, giving callers
                // one "no location" value; either coordinate at -180 clears both.
                if (isExistLongitude)
                {
                    try
                    {
                        photoInfo.ZLATITUDE = ((object)reader["ZLATITUDE"]) != DBNull.Value ? Convert.ToDouble(reader["ZLATITUDE"]) : double.PositiveInfinity;
                        photoInfo.ZLONGITUDE = ((object)reader["ZLONGITUDE"]) != DBNull.Value ? Convert.ToDouble(reader["ZLONGITUDE"]) : double.PositiveInfinity;
                    }
                    catch
                    { }
                    if (photoInfo.ZLATITUDE == -180d || photoInfo.ZLONGITUDE == -180d)
                    {
                        photoInfo.ZLATITUDE = double.PositiveInfinity;
                        photoInfo.ZLONGITUDE = double.PositiveInfinity;
                    }
                }
                // ZIMPORTEDBY defaults to -2 when the column is not selected, holds null or cannot
                // be converted.
                if (isExistImportedBy)
                {
                    try
                    {
                        photoInfo.ZIMPORTEDBY = ((object)reader["ZIMPORTEDBY"]) != DBNull.Value ? Convert.ToInt32(reader["ZIMPORTEDBY"]) : -2;
                    }
                    catch (Exception)
                    {
                        photoInfo.ZIMPORTEDBY = -2;
                    }
                }
                else
                {
                    photoInfo.ZIMPORTEDBY = -2;
                }
                // Lists the thumbnail directory on the device, one device call per new photo.
                GetPhotoThumbnialPath(photoInfo);
                // Key and photo are appended together, keeping AllPhotoKeys and AllPhotos
                // index-aligned for FindCacheNewPhotoItem.
                AllPhotoKeys.Add(photoKey);
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll || photoAlbum.CustomerType == CustomerTypeEnum.RecentlyDeleted)
                {
                    photoAlbum.PhotoKeyList.Add(photoKey);
                }
                AllPhotos.Add(photoInfo);
                returnList.Add(photoInfo);
                if (useEvent && photoInfo.PhotoType != PhotoTypeEnum.Burst && PhotoFromAlbumNumberEvent != null)
                {
                    PhotoFromAlbumNumberEvent(photoAlbum);
                }
            }
            // End of a refresh: keys still before the separator were in the album but were not
            // seen, and are removed from the cache and grouped by type; keys after it are reported
            // as refreshed. Example: seed [5,7,-10000], cached row 5 unchanged and cached row 11
            // not seeded give [7,-10000,11], so 7 is removed and 11 refreshed. A list holding only
            // the separator has Count 1 and raises nothing.
            if (isRefresh)
            {
                if (_refreshAlbumKeyList != null && _refreshAlbumKeyList.Count > 1)
                {
                    int seporat = _refreshAlbumKeyList.IndexOf(-10000);
                    List<int> refreshList = _refreshAlbumKeyList.GetRange(seporat + 1, _refreshAlbumKeyList.Count - seporat - 1);
                    List<int> deleteList = _refreshAlbumKeyList.GetRange(0, seporat);
                    Dictionary<PhotoTypeEnum, List<int>> deleteCount = null;
                    if (deleteList != null && deleteList.Count > 0)
                    {
                        deleteCount = DeletePhotos(deleteList);
                    }

                    PhotoChangedEventArgs changedEvent = new PhotoChangedEventArgs(photoAlbum, deleteCount, refreshList);
                    if (PhotoItemChangedEvent != null)
                    {
                        PhotoItemChangedEvent(changedEvent);
                    }
                }
                // Cleared even when no event fires, so a later read without a new seed skips the
                // bookkeeping.
                _refreshAlbumKeyList = null;
            }
            return returnList;
        }

        /// <summary>
        /// Sets ThumFilePath to the largest file in the photo's thumbnail directory when the
        /// directory lists any files. Otherwise it builds a path: videos not from iCloud point at a
        /// .THM file under /PhotoData/Metadata, everything else at 1020.JPG inside the thumbnail
        /// directory. Without a device nothing is set.
        /// </summary>
        private void GetPhotoThumbnialPath(NewPhoto photoItem)
        {
            if (_ipod != null)
            {
                IPhone iPhone = _ipod.iPhoneObject;
                #region 获取缩略图路径加载图片-单个目录下单张图片（耗时）
                try
                {
                    // The listing is stored in the shared thumbnailFiles field rather than a
                    // local.
                    thumbnailFiles = iPhone.GetItemsInDirectory(photoItem.ThumbnailImageDirectory, DirectoryItems.Files);
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("ReadSingleThumbnailsDirectory:GetItemsInDirectory Error. Exception:" + e.Message);
                    thumbnailFiles = null;
                }
                if (thumbnailFiles != null && thumbnailFiles.Count() > 0)
                {
                    IPhoneFileInfo photoFile = null;
                    // With several files the biggest by byte size is taken; on equal sizes Find
                    // returns the first listed.
                    if (thumbnailFiles.Count() == 1)
                    {
                        photoFile = thumbnailFiles.First();
                    }
                    else
                    {
                        long maxSize = thumbnailFiles.Max(t => t.Size);
                        photoFile = thumbnailFiles.Find(t => t.Size == maxSize);
                    }
                    if (photoFile != null)
                    {
                        photoItem.ThumFilePath = photoFile.Path;
                        return;
                    }
                }
                else
                {
                    if (photoItem.IsVideo && !photoItem.IsICloudPhoto)
                    {
                        // Example: video IMG_0002 in DCIM/100APPLE gives
                        // /PhotoData/Metadata/DCIM/100APPLE/IMG_0002.THM.
                        photoItem.ThumFilePath = "/PhotoData/Metadata/" + photoItem.Directory + "/" + photoItem.FileNameNoExtension + ".THM";
                        return;
                    }
                    // The name 1020.JPG is appended to the thumbnail directory without checking
                    // that the file exists; GetPhotoThumbnailData checks before reading.
                    photoItem.ThumFilePath = photoItem.ThumbnailImageDirectory + "/1020.JPG";
                }
                #endregion
            }
        }

        /// <summary>
        /// Collects edited versions of a photo from /PhotoData/Mutations, in a folder that mirrors
        /// the photo's own path without its extension text. Plain videos are skipped, and Live
        /// Photos strip ".MOV" instead. If the first collected file has a different extension,
        /// FileName takes that extension.
        /// </summary>
        private void GetPhotoMutationsPath(NewPhoto photoItem)
        {
            if (photoItem == null || _ipod == null)
                return;
            if (string.IsNullOrEmpty(photoItem.FilePath))
                return;
            if (photoItem.IsVideo && photoItem.PhotoType != PhotoTypeEnum.LivePhoto)
                return;
            photoItem.AdjustmentsList = new List<string>();
            string adjustmentsPath = "/PhotoData/Mutations";
            string extension = photoItem.FilePath.TryGetExtension();
            if (string.IsNullOrEmpty(extension))
                return;
            // Removes the extension text from FilePath and prefixes the Mutations root to form the
            // folder searched.
            string replaceName = photoItem.FilePath.Replace(extension, "");
            if (photoItem.PhotoType == PhotoTypeEnum.LivePhoto)
            {
                // Example: a Live Photo at /DCIM/100APPLE/IMG_0001.MOV is searched under
                // /PhotoData/Mutations/DCIM/100APPLE/IMG_0001.
                replaceName = photoItem.FilePath.Replace(".MOV", "");
            }
            string replacePath = adjustmentsPath + replaceName;
            IPhone iPhone = _ipod.iPhoneObject;
            if (iPhone == null) return;
            List<string> adjustmentPathList = new List<string>();
            // GetItemPaths fills the list through its ref argument with paths found under that
            // folder.
            iPhone.GetItemPaths(replacePath, ref adjustmentPathList);
            if (adjustmentPathList != null && adjustmentPathList.Count > 0)
            {
                string LivePhotoName = "";
                foreach (string item in adjustmentPathList)
                {
                    string lowerItem = item.ToLower();
                    if (photoItem.PhotoType != PhotoTypeEnum.LivePhoto)
                    {
                        // Image edits are picked by substring, so any path containing .jpg, .png,
                        // .gif or .heic in lower case counts.
                        if (lowerItem.Contains(".jpg") || lowerItem.Contains(".png") || lowerItem.Contains(".gif") || lowerItem.Contains(".heic"))
                        {
                            photoItem.AdjustmentsList.Add(item);
                        }
                    }
                    else
                    {
                        // For Live Photos each .mov edit is added, paired with the first non-.mov
                        // path containing its base name, which is added only if it exists on the
                        // device.
                        if (lowerItem.Contains(".mov"))
                        {
                            LivePhotoName = Path.GetFileNameWithoutExtension(lowerItem);
                            photoItem.AdjustmentsList.Add(item);
                            if (!string.IsNullOrEmpty(LivePhotoName))
                            {
                                string videoImage = adjustmentPathList.FirstOrDefault(p => p.ToLower().Contains(LivePhotoName) && !p.ToLower().Contains(".mov"));
                                if (!string.IsNullOrEmpty(videoImage) && iPhone.ItemExists(videoImage))
                                {
                                    photoItem.AdjustmentsList.Add(videoImage);
                                }
                            }
                        }
                    }
                }
            }
            if (photoItem.AdjustmentsList != null && photoItem.AdjustmentsList.Count > 0)
            {
                string adjustmentPath = photoItem.AdjustmentsList.First();
                // The comparison ignores case; FileName changes only when the edit's extension
                // differs from the original one.
                if (adjustmentPath != null && !adjustmentPath.EndsWith(extension, true, null))
                {
                    photoItem.FileName = photoItem.FileName.Replace(extension, adjustmentPath.TryGetExtension());
                }
            }
        }

        /// <summary>
        /// Builds the cache path for a ZCLOUDMASTER row from its GUID, with '/' turned into '_',
        /// its first three characters as the folder, and an extension from the type identifier.
        /// Example: GUID AbC/xyz with public.jpeg gives
        /// /PhotoData/CPL/storage/filecache/AbC/cplAbC_xyz.jpeg. Returns "" when the GUID, type or
        /// extension is empty.
        /// </summary>
        private string GetCloudLoaclPath(int cloudmaster)
        {
            string cloudLoaclPath = "";
            if (_photoConnection.State == ConnectionState.Closed)
            {
                OpenConnection();
            }
            using (SQLiteCommand cloudCom = new SQLiteCommand(_photoConnection))
            {
                cloudCom.CommandText = "SELECT ZCLOUDMASTERGUID,ZUNIFORMTYPEIDENTIFIER FROM ZCLOUDMASTER where z_pk=@z_pk";
                cloudCom.Parameters.AddWithValue("z_pk", cloudmaster);
                using (SQLiteDataReader cloudReader = cloudCom.ExecuteReader())
                {
                    while (cloudReader.Read())
                    {
                        string ZCLOUDMASTERGUID = ((object)cloudReader["ZCLOUDMASTERGUID"]) != DBNull.Value ? cloudReader["ZCLOUDMASTERGUID"].ToString() : "";
                        if (string.IsNullOrEmpty(ZCLOUDMASTERGUID)) break;
                        string ZUNIFORMTYPEIDENTIFIER = ((object)cloudReader["ZUNIFORMTYPEIDENTIFIER"]) != DBNull.Value ? cloudReader["ZUNIFORMTYPEIDENTIFIER"].ToString() : "";
                        if (string.IsNullOrEmpty(ZUNIFORMTYPEIDENTIFIER)) break;
                        string fileExtension = MatchPhotoFormat(ZUNIFORMTYPEIDENTIFIER);
                        if (string.IsNullOrEmpty(fileExtension)) break;
                        // Slashes would add folder levels, so they are replaced before the GUID is
                        // used as a file name.
                        ZCLOUDMASTERGUID = ZCLOUDMASTERGUID.Replace("/", "_");
                        string dicName = ZCLOUDMASTERGUID.Substring(0, 3);
                        cloudLoaclPath = string.Format("/PhotoData/CPL/storage/filecache/{0}/cpl{1}.{2}", dicName, ZCLOUDMASTERGUID, fileExtension);
                        break;
                    }
                }
            }
            return cloudLoaclPath;
        }

        /// <summary>
        /// Lists every ZCLOUDRESOURCE file path for a cloud master with the /var/mobile/Media
        /// prefix removed, so the paths are rooted like FilePath. Example:
        /// /var/mobile/Media/DCIM/100APPLE/IMG_0001.JPG becomes /DCIM/100APPLE/IMG_0001.JPG. Empty
        /// and null paths are skipped.
        /// </summary>
        private List<string> GetiOS9CloudLocalPath(int cloudmaster)
        {
            List<string> cloudLoaclPath = new List<string>();
            if (_photoConnection == null) return new List<string>();
            if (_photoConnection.State == ConnectionState.Closed)
            {
                OpenConnection();
            }
            using (SQLiteCommand cloudCom = new SQLiteCommand(_photoConnection))
            {
                cloudCom.CommandText = "SELECT ZFILEPATH FROM ZCLOUDRESOURCE WHERE ZCLOUDMASTER=@z_pk";
                cloudCom.Parameters.AddWithValue("z_pk", cloudmaster);
                using (SQLiteDataReader cloudReader = cloudCom.ExecuteReader())
                {
                    while (cloudReader.Read())
                    {
                        string ZFILEPATH = ((object)cloudReader["ZFILEPATH"]) != DBNull.Value ? cloudReader["ZFILEPATH"].ToString() : "";
                        if (!string.IsNullOrEmpty(ZFILEPATH))
                        {

                            ZFILEPATH = ZFILEPATH.Replace("/var/mobile/Media", "");
                            cloudLoaclPath.Add(ZFILEPATH);
                        }
                    }
                }
            }
            return cloudLoaclPath;
        }

        /// <summary>
        /// Maps a uniform type identifier to an extension: com.apple.quicktime-movie gives mov,
        /// anything else its second dot-separated part. Example: public.jpeg gives jpeg and
        /// public.heic gives heic.
        /// </summary>
        private string MatchPhotoFormat(string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) return "";
            if (identifier == "com.apple.quicktime-movie")
                return "mov";
            string[] strArray = identifier.Split(new char[1]
            {
        '.'
            });
            if (strArray != null && strArray.Count() > 0)
                return strArray[1];
            else
                return "";
        }
        #endregion

        #region 获取照片BurstsAlbum相册信息
        /// <summary>
        /// 获取照片BurstsAlbum相册信息
        /// </summary>
        public List<NewPhotoAlbum> GetPhotoBurstsAlbums()
        {
            // Builds one pseudo-album per burst, meaning each distinct ZAVALANCHEUUID among pick
            // types 20, 2 and 52 with no trashed date, and fills in its photo count. The asset
            // table must have a ZTRASHEDDATE column, otherwise the list stays empty.
            List<NewPhotoAlbum> photoBurstsAlbumList = new List<NewPhotoAlbum>();
            try
            {
                if (OpenConnection())
                {
                    if (CheckTableFieldIsExist(AssetTable, "ZTRASHEDDATE"))
                    {
                        using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                        {
                            photoCommand.CommandText = "select ZAVALANCHEUUID,ZDATECREATED from " + AssetTable + " where (ZAVALANCHEPICKTYPE=20 OR ZAVALANCHEPICKTYPE=2 OR ZAVALANCHEPICKTYPE=52) AND ZTRASHEDDATE IS NULL";
                            using (SQLiteDataReader reader = photoCommand.ExecuteReader())
                            {
                                // Every burst album gets AlbumKind -4 - 1 = -5 and Key 0;
                                // SetAlbumType then takes its default branch because the kind is
                                // not -4, and marks it a CustomerAlbum with the title given.
                                int albumOffset = 1;
                                int burstNum = -4;
                                while (reader.Read())//query album info
                                {
                                    NewPhotoAlbum photoAlbum = new NewPhotoAlbum();
                                    photoAlbum.Key = 0;
                                    photoAlbum.Title = "Burst ( Photos)";
                                    photoAlbum.PhotoBurstsID = ((object)reader["ZAVALANCHEUUID"]) != DBNull.Value ? reader["ZAVALANCHEUUID"].ToString() : "";
                                    // The title is the first row's creation time: seconds after
                                    // the base instant shifted by a fixed eight hours, formatted
                                    // yyyy-MM-dd HH:mm. Example: 3600 seconds gives the base day
                                    // at 09:00.
                                    DateTime baseTime = new DateTime(2001, 1, 1, 8, 0, 0);
                                    double difftime = reader.GetDouble(1);
                                    DateTime realTime = baseTime.AddSeconds(difftime);
                                    string rTemFolderName = realTime.ToString("yyyy-MM-dd HH:mm");
                                    photoAlbum.Title = rTemFolderName;
                                    photoAlbum.AlbumKind = burstNum - albumOffset;
                                    photoAlbum.IsDeviceAlbum = true;
                                    // Only the first row of each burst creates an album; later
                                    // rows with the same ID are skipped after a linear search.
                                    if (photoBurstsAlbumList.Find(p => p.PhotoBurstsID == photoAlbum.PhotoBurstsID) == null)
                                    {
                                        SetAlbumType(photoAlbum, photoAlbum.Title);
                                        photoBurstsAlbumList.Add(photoAlbum);
                                    }
                                }
                            }
                        }
                        // One command serves all counts, so its parameters are cleared before each
                        // new binding.
                        using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                        {
                            for (int k = 0; k < photoBurstsAlbumList.Count; k++)
                            {
                                photoCommand.CommandText = "SELECT COUNT(ZAVALANCHEUUID) as count FROM " + AssetTable + " WHERE (ZAVALANCHEPICKTYPE=20 OR ZAVALANCHEPICKTYPE=2 OR ZAVALANCHEPICKTYPE=52) AND ZTRASHEDDATE IS NULL AND ZAVALANCHEUUID=@burstsId";//query album photo count
                                photoCommand.Parameters.Clear();
                                photoCommand.Parameters.AddWithValue("burstsId", photoBurstsAlbumList[k].PhotoBurstsID ?? "");
                                using (SQLiteDataReader reader = photoCommand.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        if (DBNull.Value != reader["count"])
                                        {
                                            photoBurstsAlbumList[k].PhotoCount = Convert.ToInt32(reader["count"]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                Trace.TraceInformation("get photo Bursts albums error:" + ex.Message.ToString());
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get photo Bursts albums error:" + ex.Message.ToString());
            }
            finally
            {
                CloseConnection();
            }
            return photoBurstsAlbumList;
        }
        /// <summary>
        /// 检测表中是否存在相应字段
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="checkText">查询语句</param>
        /// <returns>true/false</returns>
        private bool CheckFieldIsExist(string fieldName, string checkText)
        {
            // Plain case-sensitive substring test on the SQL text that produced the reader; it
            // decides which optional columns ReadPhotoDetailedInfo reads. "ZMASTER" is not found
            // inside "ZCLOUDMASTER", because the letter before MASTER differs.
            if (checkText.Contains(fieldName))
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 获取照片缩略图数据
        /// <summary>
        /// 获取缩略图路径
        /// </summary>
        /// <param name="photoPath"></param>
        /// <returns></returns>
        public byte[] GetPhotoThumbnailData(string photoPath, string thumbPath, bool isPanoramas, bool isRotateImage = false)
        {
            // Prefers the stored thumbnail file and falls back to the full photo, except files
            // ending in mov, which yield null. The chosen file is read fully into memory before
            // GetThumbnailDataFromStream downsizes it. Returns null when there is no device,
            // neither file exists or decoding fails.
            byte[] thumb = null;
            if (_ipod != null)
            {
                IPhone iPhone = _ipod.iPhoneObject;
                if (iPhone.ItemExists(thumbPath))
                {
                    try
                    {
                        // The device file stream is disposed by the using block even when decoding
                        // throws.
                        using (Stream iPhoneFileStream = new IPhoneFile(iPhone, thumbPath, OpenMode.Read))
                        {
                            if (iPhoneFileStream != null && iPhoneFileStream.Length > 0)
                            {
                                byte[] buffer = new byte[iPhoneFileStream.Length];
                                iPhoneFileStream.Read(buffer, 0, buffer.Length);
                                thumb = GetThumbnailDataFromStream(buffer, isPanoramas, isRotateImage);
                                buffer = null;
                            }
                        }
                    }
                    catch (IOException ioe)
                    {
                        Trace.TraceInformation("read device photo error" + ioe.ToString());
                    }
                }
                else if (iPhone.ItemExists(photoPath))
                {
                    try
                    {
                        //mov file, not create thumbnail
                        if (!photoPath.ToLower().EndsWith("mov"))
                        {
                            using (Stream iPhoneFileStream = new IPhoneFile(iPhone, photoPath, OpenMode.Read))
                            {
                                if (iPhoneFileStream != null && iPhoneFileStream.Length > 0)
                                {
                                    byte[] buffer = new byte[iPhoneFileStream.Length];
                                    iPhoneFileStream.Read(buffer, 0, buffer.Length);
                                    thumb = GetThumbnailDataFromStream(buffer, isPanoramas, isRotateImage);
                                    buffer = null;
                                }
                            }
                        }
                    }
                    catch (IOException ioe)
                    {
                        Trace.TraceInformation("get device file fail" + ioe.ToString());
                    }
                }
                else
                {
                    Trace.TraceInformation("file not exist" + photoPath);
                }
            }
            return thumb;
        }

        /// <summary>
        /// 压缩缩略图为460*460
        /// </summary>
        /// <param name="data">原图片内容</param>
        /// <returns>460X460图片内容</returns>
        public byte[] GetThumbnailDataFromStream(byte[] buffer, bool isPanoramas, bool isRoateImage = false)
        {
            // Decodes at reduced size, then ConvertThumbnailImage crops a centered square.
            // Normally the decode width is 460 with the height scaled to match; rotated panoramas
            // decode at height 140 instead. Example: 4032x3024 decodes to 460x345. The original
            // bytes are passed on only when isRoateImage is set, so a portrait panorama can be
            // reloaded rotated.
            byte[] thumb = null;
            BitmapImage bitmapImage = new BitmapImage();
            try
            {
                using (MemoryStream ms = new MemoryStream(buffer))
                {
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = ms;
                    // Non-short-circuit &: both flags are evaluated, with the same result as &&.
                    if (isPanoramas & isRoateImage)
                    {
                        bitmapImage.DecodePixelHeight = 140;
                    }
                    else
                    {
                        bitmapImage.DecodePixelWidth = 460;
                    }
                    bitmapImage.EndInit();
                    thumb = ConvertThumbnailImage(bitmapImage, isPanoramas, isRoateImage ? buffer : null);
                    // Frozen after the pixels have been copied; any failure here logs and returns
                    // null.
                    bitmapImage.Freeze();
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("Convert ThumbnailImage Exception:" + e.Message);
            }
            return thumb;
        }

        /// <summary>
        /// Crops a centered region and encodes it as JPEG. Landscape images give a square the size
        /// of the height, centered horizontally; portrait or square images give a square the size
        /// of the width, centered vertically. Landscape panoramas keep full height and at most 460
        /// pixels of width. Example: 460x345 gives X = (460-345)/2 = 57 by integer division and a
        /// 345x345 crop.
        /// </summary>
        private byte[] ConvertThumbnailImage(BitmapImage sourceBitmap, bool isPanoramas, byte[] buffer)
        {
            Int32Rect srcRect = new Int32Rect();
            if (sourceBitmap.PixelWidth > sourceBitmap.PixelHeight)//横
            {
                if (isPanoramas)//Panoramas，宽460 高高* (460/宽)
                {
                    // Example: a panorama decoded at 560x140 gives X = (560-460)/2 = 50 and a
                    // 460x140 strip; one narrower than 460 is kept whole.
                    if (sourceBitmap.PixelWidth > 460)
                    {
                        double uniformWidth = (sourceBitmap.PixelWidth - 460) / 2;
                        srcRect.X = Convert.ToInt32(uniformWidth);
                        srcRect.Y = 0;
                        srcRect.Width = Convert.ToInt32(460);
                        srcRect.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
                    }
                    else
                    {
                        srcRect.X = 0;
                        srcRect.Y = 0;
                        srcRect.Width = Convert.ToInt32(sourceBitmap.PixelWidth);
                        srcRect.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
                    }
                }
                else
                {
                    double uniformWidth = (sourceBitmap.PixelWidth - sourceBitmap.PixelHeight) / 2;
                    srcRect.X = Convert.ToInt32(uniformWidth);
                    srcRect.Y = 0;
                    srcRect.Width = Convert.ToInt32(sourceBitmap.PixelHeight);
                    srcRect.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
                }
            }
            else//竖
            {
                #region 竖的照片
                // Portrait panorama with original bytes: decoded again rotated 90 degrees with a
                // 140 decode width, then cropped by a recursive call with a null buffer, so the
                // recursion stops after one level.
                if (isPanoramas && buffer != null)//加载出来旋转90度
                {
                    //加载图片进行旋转
                    BitmapImage bmp = new BitmapImage();
                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        bmp.BeginInit();
                        bmp.StreamSource = ms;
                        bmp.Rotation = Rotation.Rotate90;
                        bmp.DecodePixelWidth = 140;
                        bmp.EndInit();
                        return ConvertThumbnailImage(bmp, isPanoramas, null);
                    }
                }
                else
                {
                    // Example: 460x613 gives Y = (613-460)/2 = 76 and a 460x460 crop.
                    double uniformHeight = (sourceBitmap.PixelHeight - sourceBitmap.PixelWidth) / 2;
                    srcRect.X = 0;
                    srcRect.Y = Convert.ToInt32(uniformHeight);
                    srcRect.Width = Convert.ToInt32(sourceBitmap.PixelWidth);
                    srcRect.Height = Convert.ToInt32(sourceBitmap.PixelWidth);
                }
                #endregion
            }
            // The source is converted to Bgra32 first, so the stride is bytes per row of the crop
            // in Bgra32, and the new bitmap is declared Bgra32 with that same stride.
            BitmapSource bgraBitmap = new FormatConvertedBitmap(sourceBitmap, PixelFormats.Bgra32, null, 0);
            int stride = bgraBitmap.Format.BitsPerPixel * srcRect.Width / 8;
            byte[] pixels = new byte[srcRect.Height * stride];
            byte[] bytes = null;
            try
            {
                bgraBitmap.CopyPixels(srcRect, pixels, stride, 0);
                if (pixels == null || stride == 0) return null;
                // Output is 96 DPI and JPEG-encoded with default encoder settings.
                BitmapSource dst = BitmapSource.Create(srcRect.Width, srcRect.Height, 96.0, 96.0, PixelFormats.Bgra32, null, pixels, stride);
                JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder();
                jpegEncoder.Frames.Add(BitmapFrame.Create(dst));

                using (MemoryStream stream = new MemoryStream())
                {
                    jpegEncoder.Save(stream);
                    bytes = stream.ToArray();
                }
                //清空内存
                dst = null;
                jpegEncoder = null;
                sourceBitmap = null;
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get photo data error:" + ex.ToString());
                bytes = null;
            }
            return bytes;
        }

        /// <summary>
        /// Size of a device file in bytes, or 0 when there is no device, the path is empty, the
        /// file is missing or no file info comes back.
        /// </summary>
        private long GetFileSize(string filePath)
        {
            if (_ipod == null)
                return 0;
            else if (string.IsNullOrEmpty(filePath))
                return 0;
            else if (_ipod.FileSystem.FileExists(filePath))
            {
                IPhoneFileInfo phoneFileInfo = _ipod.iPhoneObject.GetFileInfo(filePath);
                if (phoneFileInfo != null)
                {
                    return phoneFileInfo.Size;
                }
                else
                    return 0;
            }
            return 0;
        }
        #endregion


        /// <summary>
        /// Converts seconds since the base instant to DateTime, adding the device's
        /// TimeZoneOffsetFromUTC as seconds unless isKeepUTCTime is set. Example: 86400 with an
        /// offset of 3600 lands one day and one hour after the base. On any error, including a
        /// missing device, DateTime.Now is returned.
        /// </summary>
        private DateTime GetDate(decimal dateStemp, bool isKeepUTCTime = false)
        {
            decimal reta = dateStemp;
            DateTime dt = DateTime.Now;
            try
            {
                long timeZone = isKeepUTCTime ? 0 : _ipod.DeviceInfo.TimeZoneOffsetFromUTC;//照片时区与设备时区一致
                DateTime dtUCT = new DateTime(2001, 01, 01, 00, 00, 00);
                dt = dtUCT.AddSeconds((double)((double)reta + timeZone));
            }
            catch (Exception e)
            {
                Trace.TraceInformation(string.Format("Get Photo Date Exception:\r\n StackTrace:{0}\r\nMessage:{1}\r\n DateStemp:{2}", e.StackTrace, e.Message, dateStemp));
            }
            return dt;
        }

        /// <summary>
        /// Maps ZKIND to AlbumType and title: 1000 CameraRoll, 1500 PhotoStream, 1505 PhotoShare
        /// with its database title, 1552 PhotoLibrary, and 1501 only a fixed title. Every other
        /// kind becomes a user album with the given title, kind 2 also flagged as a device album.
        /// Kind -4 only takes the title.
        /// </summary>
        private void SetAlbumType(NewPhotoAlbum photoAlbum, string title)
        {
            int type = photoAlbum.AlbumKind;
            if (type != -4)
            {
                switch (type)
                {
                    case 1000:
                        photoAlbum.AlbumType = AlbumTypeEnum.CameraRoll;
                        photoAlbum.Title = "Camera roll";
                        break;
                    case 1500:
                        photoAlbum.AlbumType = AlbumTypeEnum.PhotoStream;
                        photoAlbum.Title = "Photo Stream";
                        break;
                    case 1501:
                        photoAlbum.Title = "Wall Paper";
                        break;
                    case 1505:
                        photoAlbum.AlbumType = AlbumTypeEnum.PhotoShare;
                        photoAlbum.Title = title;
                        break;
                    case 1552:
                        photoAlbum.AlbumType = AlbumTypeEnum.PhotoLibrary;
                        photoAlbum.Title = "Photo Library";
                        break;
                    default:
                        photoAlbum.AlbumType = AlbumTypeEnum.CustomerAlbum;
                        if (photoAlbum.AlbumKind == 2)
                        {
                            photoAlbum.IsDeviceAlbum = true;
                        }
                        photoAlbum.Title = title;
                        break;
                }
            }
            else
            {
                photoAlbum.Title = title;
            }
        }

        /// <summary>
        /// Reads sharing info: ZISOWNED, then an owner name from the full name unless it is null or
        /// contains the text "null", else first and last name joined by a space, else whichever one
        /// exists. An empty result leaves iCloudShareOwner unchanged, and column errors are only
        /// logged.
        /// </summary>
        private void CheckicloudShareInfo(NewPhotoAlbum photoAlbum, SQLiteDataReader reader)
        {
            try
            {
                if (reader != null)
                {
                    photoAlbum.IsOwned = ((object)reader["ZISOWNED"]) != DBNull.Value ? Convert.ToInt32(reader["ZISOWNED"]) : 0;
                    string ownerName = "";
                    if (((object)reader["zcloudownerfullname"]) != DBNull.Value && !reader["zcloudownerfullname"].ToString().ToLower().Contains("null"))
                    {
                        ownerName = reader["zcloudownerfullname"].ToString();
                    }
                    else if (((object)reader["zcloudownerfirstname"]) != DBNull.Value)
                    {
                        if (((object)reader["zcloudownerlastname"]) != DBNull.Value)
                        {
                            ownerName = reader["zcloudownerfirstname"].ToString() + " " + reader["zcloudownerlastname"].ToString();
                        }
                        else
                        {
                            ownerName = reader["zcloudownerfirstname"].ToString();
                        }
                    }
                    else if (((object)reader["zcloudownerlastname"]) != DBNull.Value)
                    {
                        ownerName = reader["zcloudownerlastname"].ToString();
                    }
                    if (!string.IsNullOrEmpty(ownerName))
                    {
                        photoAlbum.iCloudShareOwner = ownerName;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("Query iCloud Share Error, Message:" + e.Message);
            }
        }

        #region OpenConnection打开Sqlite链接
        /// <summary>
        /// 打开Ios数据缓存库的SqlLite链接
        /// </summary>
        /// <returns>true or false</returns>
        private bool OpenConnection()
        {
            // Opens or reuses the shared connection and records the caller's thread ID; each
            // successful call must be matched by one CloseConnection. Returns false when there is
            // no connection string or opening throws; on a throw the connection reference is
            // dropped so the next call creates a new one.
            bool isSuccesful = false;
            try
            {
                // Locks this instance while creating the connection, then the connection itself
                // while opening it.
                lock (this)
                {
                    if (string.IsNullOrEmpty(_connStr))
                    {
                        return false;
                    }
                    ConnectionChildren.Add(Thread.CurrentThread.ManagedThreadId);
                    if (_photoConnection == null)
                    {
                        _photoConnection = new SQLiteConnection(_connStr);
                    }
                    lock (_photoConnection)
                    {
                        if (_photoConnection.State != ConnectionState.Open)
                            _photoConnection.Open();
                        isSuccesful = true;
                    }
                }
            }
            catch (Exception e)
            {
                ConnectionChildren.Remove(Thread.CurrentThread.ManagedThreadId);
                _photoConnection = null;
                isSuccesful = false;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
            }
            return isSuccesful;
        }
        #endregion

        #region CloseConnection关闭Sqlite链接
        /// <summary>
        /// 关闭Sqlite链接
        /// </summary>
        private void CloseConnection()
        {
            // Removes one entry for this thread; the connection closes only when no entries
            // remain, so inner close calls made during an outer read keep that reader usable.
            // Example: GetPhotoPeopleAlbums opens, GetPeoplePhotoZPK opens and closes inside it,
            // and the count goes 1, 2, 1 without closing.
            lock (this)
            {
                ConnectionChildren.Remove(Thread.CurrentThread.ManagedThreadId);
                if (ConnectionChildren.Count <= 0 && _photoConnection != null)
                {
                    lock (_photoConnection)
                    {
                        try
                        {
                            _photoConnection.Close();
                        }
                        catch (Exception exc)
                        {
                            Trace.TraceInformation("Close Photo DataBase Exception:" + exc.Message);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Forgets all outstanding opens and closes an open connection; RefreshDevicePhotoDb calls
        /// it before re-reading the database copy.
        /// </summary>
        private void CheckSqlConnection()
        {
            if (_photoConnection != null && _photoConnection.State != ConnectionState.Closed)
            {
                ConnectionChildren.Clear();
                CloseConnection();
            }
        }

        /// <summary>
        /// True above 7.1.2, with the version parsed from device info on every call. Example:
        /// "7.1.2" gives false, "7.1.3" or "8.0" give true.
        /// </summary>
        private bool CheckIOSVersion()
        {
            System.Version verson712 = new System.Version("7.1.2");
            System.Version currentVersion = new System.Version(_ipod.DeviceInfo.Version);
            if (currentVersion > verson712)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the instance to its unloaded state: empty path, connection string and version,
        /// so OpenConnection fails and the next load fetches a new database copy. The connection
        /// is closed and its reference dropped here.
        /// </summary>
        public void OnDisposable()
        {
            PhotoNativeDbPath = "";
            _connStr = "";
            if (_photoConnection != null)
            {
                _photoConnection.Dispose();
            }
            _photoConnection = null;
            _iosVersion = "";
            if (PhotoAlbumList != null)
            {
                PhotoAlbumList.Clear();
            }
            if (AllPhotos != null)
            {
                AllPhotos.Clear();
            }
            if (AllPhotoKeys != null)
            {
                AllPhotoKeys.Clear();
            }
        }

        /// <summary>
        /// Filters the cache by the album fields stamped during each photo's most recent read; null
        /// only when the cache list itself is null.
        /// </summary>
        public List<NewPhoto> GetPhotosByAlbum(int AlbumKey, AlbumTypeEnum albumType)
        {
            if (AllPhotos == null) return null;
            return AllPhotos.FindAll(p => p.AlbumKey == AlbumKey && p.AlbumType == albumType);
        }

        /// <summary>
        /// Re-reads the album from the database and returns its photo keys in query order; null
        /// when the key matches no album in PhotoAlbumList or the read returns no photos.
        /// </summary>
        public List<int> GetPhotoKeysByAlbum(int AlbumKey, AlbumTypeEnum albumType)
        {
            List<int> keyList = null;
            NewPhotoAlbum photoAlbum = PhotoAlbumList.Find(p => p.Key == AlbumKey);
            if (photoAlbum == null)
                return null;
            List<NewPhoto> photoList = GetPhotoInfoByAlbum(photoAlbum);
            if (photoList != null && photoList.Count() > 0)
            {
                keyList = new List<int>();
                foreach (NewPhoto p in photoList)
                {
                    keyList.Add(p.Key);
                }
            }
            return keyList;
        }

        /// <summary>
        /// Removes one photo from both cache lists; unknown keys are ignored.
        /// </summary>
        public void DeletePhotos(int PhotoId)
        {
            NewPhoto item = AllPhotos.Find(p => p.Key == PhotoId);
            if (item != null)
            {
                AllPhotos.Remove(item);
                AllPhotoKeys.Remove(PhotoId);
            }
        }

        /// <summary>
        /// Removes the keys, then each cached photo, grouping the removed IDs by type through
        /// CreateType. Example: IDs [3,4] where 3 is an Image and 4 an Image with the Selfies
        /// sub-type give {Image:[3], Selfies:[4]}. IDs not in the cache are dropped from
        /// AllPhotoKeys but do not appear in the result.
        /// </summary>
        public Dictionary<PhotoTypeEnum, List<int>> DeletePhotos(List<int> PhotoIds)
        {
            Dictionary<PhotoTypeEnum, List<int>> outDicPhoto = new Dictionary<PhotoTypeEnum, List<int>>();
            AllPhotoKeys.RemoveAll(p => PhotoIds.Contains(p));
            foreach (int id in PhotoIds)
            {
                NewPhoto item = AllPhotos.Find(p => p.Key == id);

                if (item != null)
                {
                    var types = CreateType(item);
                    if (outDicPhoto.ContainsKey(types))
                    {
                        if (outDicPhoto[types] == null)
                            outDicPhoto[types] = new List<int>();
                        outDicPhoto[types].Add(id);
                    }
                    else
                    {
                        List<int> ints = new List<int>() { id };
                        outDicPhoto.Add(types, ints);
                    }
                    AllPhotos.Remove(item);
                }
            }
            return outDicPhoto;
        }

        /// <summary>
        /// The Selfies sub-type takes precedence over the main type when grouping.
        /// </summary>
        private PhotoTypeEnum CreateType(NewPhoto photoItem)
        {
            if (photoItem.PhotoSubType == PhotoSubTypeEnum.Selfies)
                return PhotoTypeEnum.Selfies;
            return photoItem.PhotoType;
        }

        /// <summary>
        /// Removes the album with that key from PhotoAlbumList when one exists.
        /// </summary>
        public void DeleteAlbums(int AlbumKey)
        {
            NewPhotoAlbum item = GetAlbum(AlbumKey);
            if (item != null)
            {
                PhotoAlbumList.Remove(item);
            }
            PhotoAlbumList.Remove(item);
        }

        /// <summary>
        /// First album with that key, or null; smart albums have distinct negative keys, so they
        /// never collide with database albums.
        /// </summary>
        public NewPhotoAlbum GetAlbum(int AlbumKey)
        {
            if (PhotoAlbumList == null) return null;
            return PhotoAlbumList.Find(p => p.Key == AlbumKey);
        }

        /// <summary>
        /// Fills the cache with every row of a reader, skipping keys already in AllPhotoKeys. It
        /// follows the same name, type and cloud-path rules as ReadPhotoDetailedInfo but with fewer
        /// flags, no album fields and no thumbnail lookup, and it also records whether the final
        /// FilePath exists on the device.
        /// </summary>
        private void ReadAllPhotoDetailedInfo(SQLiteDataReader reader, string sqlText)
        {
            {
                bool isExistsubtype = CheckFieldIsExist("ZKINDSUBTYPE", sqlText);
                bool isExistuuid = CheckFieldIsExist("ZAVALANCHEUUID", sqlText);
                bool isExistCloudLoacl = CheckFieldIsExist("ZCLOUDLOCALSTATE", sqlText);
                bool isExistCloudmaster = CheckFieldIsExist("ZCLOUDMASTER", sqlText);
                bool isExistMaster = CheckFieldIsExist("ZMASTER", sqlText);
                // Sidecar table presence is checked once before the loop rather than for every
                // row.
                bool isExistSidecarfileTable = CheckTableNameisExist("ZSIDECARFILE");

                System.Version currentVersion = new System.Version(_iosVersion);
                IPhone iphone = _ipod.iPhoneObject;
                while (reader.Read())//query album photo info
                {
                    int photoKey = reader.GetInt32(0);
                    // The key is recorded before parsing, so a repeated row later in the reader is
                    // skipped.
                    if (!AllPhotoKeys.Exists(p => p == photoKey))
                    {
                        AllPhotoKeys.Add(photoKey);
                        NewPhoto photoInfo = new NewPhoto();
                        photoInfo.Key = photoKey;
                        photoInfo.Directory = DBNull.Value == reader["ZDIRECTORY"] ? "" : reader["ZDIRECTORY"].ToString();
                        byte[] bytes = null;
                        try
                        {
                            if (currentVersion >= new System.Version("8.0"))
                            {
                                string sUUID = ((object)reader["ZUUID"]) != DBNull.Value ? reader["ZUUID"].ToString() : null;
                                if (!string.IsNullOrEmpty(sUUID))
                                    photoInfo.Uuid = new Guid(sUUID);
                            }
                            else
                            {
                                bytes = ((object)reader["ZUUID"]) != DBNull.Value ? (byte[])reader["ZUUID"] : null;
                                if (bytes != null)
                                    photoInfo.Uuid = new Guid(bytes);
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.TraceInformation("Read NewPhoto UUID Exception:" + e.Message);
                        }
                        try
                        {
                            #region CreateDate and ModificationDate
                            if (!reader.IsDBNull(1))
                            {
                                decimal decDateCreated = reader.GetDecimal(1);
                                photoInfo.CreateDate = decDateCreated;
                                photoInfo.CreateDateTime = GetDate(decDateCreated);
                            }
                            #endregion
                            try
                            {
                                int trashedstate = (object)reader["ZTRASHEDSTATE"] != DBNull.Value ? Convert.ToInt32(reader["ZTRASHEDSTATE"]) : 0;
                                if (trashedstate == 1)
                                {
                                    photoInfo.DisplayState = PhotoDisplayEnum.Delete;
                                    // Same positional trashed-date read as in the cached-photo
                                    // path of ReadPhotoDetailedInfo: ordinal 4 is ZTRASHEDDATE.
                                    if (!reader.IsDBNull(4))
                                    {
                                        decimal trashedDate = reader.GetDecimal(4);
                                        photoInfo.TrashedDate = trashedDate;
                                        photoInfo.TrashedDateUTCTime = GetDate(trashedDate, true);
                                    }
                                }
                                else
                                {
                                    int hidden = (object)reader["ZHIDDEN"] != DBNull.Value ? Convert.ToInt32(reader["ZHIDDEN"]) : 0;
                                    if (hidden == 1)
                                    {
                                        photoInfo.DisplayState = PhotoDisplayEnum.Hidden;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Get Delete State Error :" + e.ToString());
                            }
                            if (reader.GetInt32(2) == 1)
                            {
                                double playtime = (object)reader["ZDURATION"] != DBNull.Value ? Convert.ToDouble(reader["ZDURATION"]) : 0;
                                if (playtime > 0)
                                    photoInfo.PlayTime = playtime;
                                else
                                    photoInfo.PlayTime = 0;
                                photoInfo.IsVideo = true;
                                photoInfo.PhotoType = PhotoTypeEnum.Video;
                            }
                            else
                            {
                                photoInfo.IsVideo = false;
                                photoInfo.PhotoType = PhotoTypeEnum.Image;
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.TraceInformation("Read NewPhoto IsVideo Exception:" + e.Message);
                        }

                        try
                        {
                            int savedassettype = (object)reader["ZSAVEDASSETTYPE"] != DBNull.Value ? Convert.ToInt32(reader["ZSAVEDASSETTYPE"]) : 0;
                            if (savedassettype == 6)//is icloud
                            {
                                photoInfo.IsICloudPhoto = true;
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.TraceInformation("Read NewPhoto ZSAVEDASSETTYPE Exception:" + e.Message);
                        }
                        int subtype = 0;
                        if (currentVersion >= new System.Version("7.0"))//ios 7+
                        {
                            #region KindSubtype
                            try
                            {
                                if (isExistsubtype)
                                {
                                    object r = reader["ZKINDSUBTYPE"];
                                    subtype = r == DBNull.Value ? 0 : Convert.ToInt32(r);
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Read ZKINDSUBTYPE Exception:" + e.Message);
                            }
                            // Same subtype mapping as ReadPhotoDetailedInfo, without its
                            // Screenshot, depth, playback and selfie rules.
                            if (subtype == 101) //SlowMotion Video
                            {
                                photoInfo.IsVideo = true;
                                photoInfo.PhotoType = PhotoTypeEnum.SlowMov;
                            }
                            else if (subtype == 102) //Time-lapse Video
                            {
                                photoInfo.IsVideo = true;
                                photoInfo.PhotoType = PhotoTypeEnum.TimeLapse;
                            }
                            else if (subtype == 103) //ScreenRecord Video
                            {
                                photoInfo.IsVideo = true;
                                photoInfo.PhotoType = PhotoTypeEnum.ScreeenRecording;
                            }
                            else if (subtype == 1)//Panoramas
                            {
                                photoInfo.IsVideo = false;
                                photoInfo.PhotoType = PhotoTypeEnum.Panoramas;
                            }
                            else if (subtype == 2)//LivePhoto
                            {
                                photoInfo.IsVideo = false;
                                photoInfo.PhotoType = PhotoTypeEnum.LivePhoto;
                            }
                            #endregion
                        }
                        if (subtype == 2) //is LivePhoto
                        {
                            string sql_sidecar = "";
                            if (isExistSidecarfileTable)
                            {
                                sql_sidecar = "select ZFILENAME from ZSIDECARFILE where ZASSET=" + photoInfo.Key;
                                using (SQLiteCommand iCommand = new SQLiteCommand(_photoConnection))
                                {
                                    iCommand.CommandText = sql_sidecar;
                                    using (SQLiteDataReader iReader = iCommand.ExecuteReader())
                                    {
                                        while (iReader.Read())
                                        {
                                            photoInfo.FileName = DBNull.Value == iReader["ZFILENAME"] ? "" : iReader["ZFILENAME"].ToString().CorrectFileName();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        string tffstr1 = "", tffstr = "";
                        tffstr1 = DBNull.Value == reader["ZFILENAME"] ? "" : reader["ZFILENAME"].ToString().CorrectFileName();
                        photoInfo.OriginalFileName = ((object)reader["ZORIGINALFILENAME"]) != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : " ";
                        tffstr = tffstr1;
                        if (string.IsNullOrEmpty(photoInfo.FileName))
                        {
                            photoInfo.FileName = tffstr1;
                            #region modify livephoto filename
                            if (subtype == 2)
                            {
                                if (tffstr1.Contains("."))
                                {
                                    photoInfo.FileName = tffstr1.Replace(tffstr1.Substring(tffstr1.IndexOf(".") + 1), "MOV");
                                    tffstr = photoInfo.FileName;
                                }
                            }
                            else if (!string.IsNullOrEmpty(photoInfo.OriginalFileName))
                            {
                                #region OriginalFileName
                                string ofileName = photoInfo.OriginalFileName.TryGetExtension();
                                if (ofileName != null && photoInfo.FileName != null && !photoInfo.FileName.ToLower().EndsWith(ofileName.ToLower()))
                                {
                                    tffstr1 = photoInfo.FileName;
                                    if (tffstr1.Contains("."))
                                    {
                                        photoInfo.FileName = tffstr1.Replace(tffstr1.Substring(tffstr1.IndexOf(".")), ofileName);
                                    }
                                    else
                                    {
                                        photoInfo.FileName = tffstr1 + ofileName;
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }
                        else if (subtype == 2)
                        {
                            tffstr = photoInfo.FileName;
                        }
                        photoInfo.FileExtension = tffstr1.TryGetExtension();
                        photoInfo.FilePath = "/" + photoInfo.Directory + "/" + tffstr;
                        photoInfo.FileNameNoExtension = photoInfo.FileName.TryGetFileNameWithoutExtension();
                        photoInfo.OriginalWidth = ((object)reader["ZORIGINALWIDTH"]) != DBNull.Value ? (long)reader["ZORIGINALWIDTH"] : 0;
                        photoInfo.OriginalFileName = ((object)reader["ZORIGINALFILENAME"]) != DBNull.Value ? reader["ZORIGINALFILENAME"].ToString() : " ";
                        photoInfo.OrFileNameNoExtension = photoInfo.OriginalFileName.TryGetFileNameWithoutExtension();
                        photoInfo.OriginalHeigth = ((object)reader["ZORIGINALHEIGHT"]) != DBNull.Value ? (long)reader["ZORIGINALHEIGHT"] : 0;
                        photoInfo.ThumbnailImageDirectory = "/PhotoData/Thumbnails/V2/" + photoInfo.Directory + "/" + tffstr1;
                        photoInfo.FileSize = ((object)reader["ZORIGINALFILESIZE"]) != DBNull.Value ? (long)reader["ZORIGINALFILESIZE"] : 0;
                        if (isExistuuid)
                        {
                            try
                            {
                                photoInfo.ZAVALANCHEUUID = ((object)reader["ZAVALANCHEUUID"]) != DBNull.Value ? reader["ZAVALANCHEUUID"].ToString() : "";
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Read ZAVALANCHEUUID Exception:" + e.Message);
                            }
                        }
                        if (isExistCloudLoacl)
                        {
                            try
                            {
                                photoInfo.CloudLocalState = ((object)reader["ZCLOUDLOCALSTATE"]) != DBNull.Value ? Convert.ToInt32(reader["ZCLOUDLOCALSTATE"]) : 0;
                                if (photoInfo.CloudLocalState == 1)//下载过的图片
                                {
                                    if (isExistCloudmaster)
                                    {
                                        int cloudmasterKey = ((object)reader["ZCLOUDMASTER"]) != DBNull.Value ? Convert.ToInt32(reader["ZCLOUDMASTER"]) : 0;
                                        if (cloudmasterKey > 0)
                                        {
                                            string cloudLoacl = GetCloudLoaclPath(cloudmasterKey);
                                            if (!string.IsNullOrEmpty(cloudLoacl))
                                            {
                                                List<string> cloudlist = new List<string>();
                                                cloudlist.Add(cloudLoacl);
                                                photoInfo.CloudLocalPaths = cloudlist;
                                            }
                                        }
                                    }
                                    else if (isExistMaster)
                                    {
                                        int cloudmasterKey = ((object)reader["ZMASTER"]) != DBNull.Value ? Convert.ToInt32(reader["ZMASTER"]) : 0;
                                        if (cloudmasterKey > 0)
                                        {
                                            photoInfo.CloudLocalPaths = GetiOS9CloudLocalPath(cloudmasterKey);
                                        }
                                    }
                                    // Falls back to a cached cloud copy only when the primary path
                                    // is missing on the device.
                                    if (photoInfo.CloudLocalPaths != null && photoInfo.CloudLocalPaths.Count > 0 && iphone != null && !iphone.ItemExists(photoInfo.FilePath))
                                    {
                                        foreach (string item in photoInfo.CloudLocalPaths)
                                        {
                                            if (item != photoInfo.FilePath && iphone.ItemExists(item))
                                            {
                                                photoInfo.FilePath = item;
                                                string extension = photoInfo.FilePath.TryGetExtension();
                                                if (photoInfo.FileExtension.Equals(extension))
                                                {
                                                    break;
                                                }
                                                photoInfo.FileExtension = extension;
                                                photoInfo.FileName = photoInfo.FilePath.TryGetFileName();
                                                photoInfo.FileNameNoExtension = photoInfo.FileName.TryGetFileNameWithoutExtension();
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.TraceInformation("Read ZKINDSUBTYPE Exception:" + e.Message);
                            }
                        }
                        if (iphone != null)
                        {
                            // FileExist reflects the final FilePath, after any cloud fallback.
                            photoInfo.FileExist = iphone.ItemExists(photoInfo.FilePath);
                        }
                        AllPhotos.Add(photoInfo);
                    }
                }
            }
        }

        #region 获取图片列表
        /// <summary>
        /// 获取指定相册的照片信息
        /// </summary>
        /// <param name="photoAlbum">相册对象</param>
        /// <returns>照片信息列表</returns>
        public List<NewPhoto> GetNewPhotoInfoByAlbum(NewPhotoAlbum photoAlbum, bool isRefresh = false, bool useEvent = false, bool isAlbums = false)
        {
            // Returns null when the connection fails, GetAlbumSql produces no command, or reading
            // throws; an empty list means the query ran but matched nothing. The command's text is
            // passed on so ReadPhotoDetailedInfo knows which optional columns were selected.
            List<NewPhoto> photoList = null;
            List<string> photopaths = new List<string>();
            if (OpenConnection())
            {
                try
                {
                    SQLiteCommand cmd = GetAlbumSql(photoAlbum);
                    if (cmd != null)
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            photoList = ReadPhotoDetailedInfo(photoAlbum, reader, true, cmd.CommandText, isRefresh, useEvent, isAlbums);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("GetAlumbePhotoZPK Exception:" + e.ToString());
                }
                finally
                {
                    CloseConnection();
                }


            }
            return photoList;
        }

        /// <summary>
        /// Looks up a cached photo. When the key's index in AllPhotoKeys is above 0 and within
        /// AllPhotos, the photo at that index is used directly; otherwise AllPhotos is searched by
        /// key. Returns null when the photo is not cached.
        /// </summary>
        public NewPhoto FindCacheNewPhotoItem(int key)
        {
            int index = -1;
            try
            {
                index = AllPhotoKeys.IndexOf(key);
            }
            catch
            {
                index = -1;
            }
            NewPhoto photo = null;
            if (index > 0 && index < AllPhotos.Count)
            {
                photo = AllPhotos[index];
            }
            else
            {
                photo = AllPhotos.Find(p => p.Key == key);
            }
            return photo;
        }

        private SQLiteCommand GetAlbumSql(NewPhotoAlbum photoAlbum)
        {
            string sql = "";
            string returnSelect = "";
            SQLiteCommand cmd = null;
            // Decides whether ZAVALANCHEUUID can be selected in the 5 to 7 lists; the later lists
            // name it unconditionally.
            bool result = GetUUidResult();
            string tem1 = "";
            // ZIMPORTEDBY is appended to the 7+ column lists only when the schema has it, which in
            // turn enables its parsing in ReadPhotoDetailedInfo.
            bool isExist = CheckTableFieldIsExist("ZADDITIONALASSETATTRIBUTES", "ZIMPORTEDBY");
            string importedBy = "";
            if (isExist)
            {
                importedBy = ",ZIMPORTEDBY";
            }
            // Appended only to smart-album queries, turning their trailing ORDER BY into
            // descending order; database-album queries stay ascending.
            string orderBy = " DESC";
            if (result) { tem1 = ",ZAVALANCHEUUID"; }
            // Major 5 has one membership query for every album, the camera roll included.
            if (currentVersion.Major == 5)
            {
                returnSelect = @"a.Z_PK,ZDATECREATED,a.ZKIND,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,
                                        b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME" + tem1;
                sql = @"select  {0}
                                        FROM ZGENERICASSET as a 
                                        left join ZADDITIONALASSETATTRIBUTES b
                                        ON a.zadditionalattributes=b.Z_PK 
                                        where a.Z_PK IN(select Z_11ASSETS FROM Z_6ASSETS WHERE Z_6ALBUMS=@albumKey)
                                        AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
                sql = string.Format(sql, returnSelect);
            }
            else if (currentVersion.Major == 6)
            {
                // From 6 the camera roll is every asset with ZSAVEDASSETTYPE 3, 6 or 256 rather
                // than a membership table.
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @"a.Z_PK,ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,
                                        b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,b.ZDURATION" + tem1;
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) order by ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    returnSelect = @"a.Z_PK,ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,
                                        b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,b.ZDURATION" + tem1;
                    sql = @"select {0}
                                        FROM ZGENERICASSET as a 
                                        left join ZADDITIONALASSETATTRIBUTES b
                                        ON a.zadditionalattributes=b.Z_PK 
                                        where a.Z_PK IN(select Z_14ASSETS FROM Z_8ASSETS WHERE Z_8ALBUMS=@albumKey)
                                        AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
                }
                sql = string.Format(sql, returnSelect);
            }
            else if (currentVersion.Major == 7)
            {
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @"a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE,
                                        b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,a.ZKINDSUBTYPE,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,b.ZDURATION,b.ZCREATORBUNDLEID" + importedBy + tem1;
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) order by ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    returnSelect = @"a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE,
                                        b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,a.ZKINDSUBTYPE,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,b.ZCREATORBUNDLEID" + importedBy + tem1;
                    sql = @"select {0}
                                        FROM ZGENERICASSET as a 
                                        left join ZADDITIONALASSETATTRIBUTES b
                                        ON a.zadditionalattributes=b.Z_PK
                                        where a.Z_PK IN(select Z_17ASSETS FROM Z_11ASSETS WHERE Z_11ALBUMS=@albumKey) 
                                        AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
                }
                sql = string.Format(sql, returnSelect);
            }
            else if (currentVersion.Major == 8)
            {
                // Same 8.2.0 split of join tables as in the count method.
                System.Version version823 = new System.Version("8.2.0");
                System.Version deviceVersion = new System.Version(_ipod.DeviceInfo.Version);
                string selectCount = "";
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @"a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZDURATION,
                                b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCLOUDMASTER,b.ZCREATORBUNDLEID" + importedBy;
                    // From 8 the camera roll drops trashed assets and keeps hidden ones only when
                    // their pick type is 52 or 16.
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) order by ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    if (deviceVersion > version823)
                    {
                        selectCount = @"select Z_24ASSETS FROM Z_17ASSETS WHERE Z_17ALBUMS=@albumKey";
                    }
                    else
                    {
                        selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                    }
                    returnSelect = @"a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZDURATION,
                                b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCLOUDMASTER,b.ZCREATORBUNDLEID" + importedBy;
                    sql = @"select {0} FROM ZGENERICASSET as a 
                                        left join ZADDITIONALASSETATTRIBUTES b
                                        ON a.zadditionalattributes=b.Z_PK
                                        where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({1}) 
                                        AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZTRASHEDSTATE=0 AND ( ZHIDDEN = 0 ) order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect, selectCount);
                }
            }
            else if (currentVersion.Major == 9)
            {
                // From 9 the cloud-master column depends on the schema; ReadPhotoDetailedInfo then
                // finds either ZMASTER or ZCLOUDMASTER in the text and uses the matching path
                // lookup.
                string masterCloud;
                if (CheckCloudMaster())
                {
                    masterCloud = "a.ZMASTER";
                }
                else
                {
                    masterCloud = "b.ZCLOUDMASTER";
                }
                string selectCount = "";
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @"a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZHASADJUSTMENTS,
                                b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) order by ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    if (CheckTableNameisExist("Z_15ASSETS"))
                    {
                        selectCount = @"select Z_22ASSETS FROM Z_15ASSETS WHERE Z_15ALBUMS=@albumKey";
                    }
                    else
                    {
                        selectCount = @"select Z_23ASSETS FROM Z_16ASSETS WHERE Z_16ALBUMS=@albumKey";
                    }
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZHASADJUSTMENTS,
                                b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"select {0}
                                FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK
                                            where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({1}) 
                                            AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZTRASHEDSTATE=0 AND ( ZHIDDEN = 0 ) order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect, selectCount);
                }
            }
            else if (currentVersion.Major == 10)
            {
                string selectCount = "";
                string masterCloud;
                if (CheckCloudMaster())
                {
                    masterCloud = "a.ZMASTER";
                }
                else
                {
                    masterCloud = "b.ZCLOUDMASTER";
                }
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZHASADJUSTMENTS,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) order by ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    // Same probe order as the count and cover methods; all three chains have to be
                    // kept in step when a table is added.
                    if (CheckTableNameisExist("Z_18ASSETS"))
                    {
                        selectCount = @"select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_19ASSETS"))
                    {
                        selectCount = @"select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_20ASSETS"))
                    {
                        selectCount = @"select Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_23ASSETS"))
                    {
                        selectCount = @"select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_25ASSETS"))
                    {
                        selectCount = @"select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_26ASSETS"))
                    {
                        selectCount = @"select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                    }
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZFAVORITE,a.ZHASADJUSTMENTS,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"select {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK
                                            where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({1}) 
                                            AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZAVALANCHEPICKTYPE!=16 AND ZTRASHEDSTATE=0  AND ( ZHIDDEN = 0 ) order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect, selectCount);
                }
            }
            else if (currentVersion.Major >= 11 && currentVersion.Major < 14)
            {
                string selectCount = "";
                string masterCloud;
                if (CheckCloudMaster())
                {
                    masterCloud = "a.ZMASTER";
                }
                else
                {
                    masterCloud = "b.ZCLOUDMASTER";
                }
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    // Versions 11 to 13 add depth, playback and coordinate columns to the
                    // camera-roll list.
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZDEPTHSTATES,a.ZPLAYBACKSTYLE,a.ZFAVORITE,a.ZHASADJUSTMENTS,a.ZLONGITUDE,a.ZLATITUDE,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"SELECT  {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) ORDER BY ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    if (CheckTableNameisExist("Z_18ASSETS"))
                    {
                        selectCount = @"select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_19ASSETS"))
                    {
                        selectCount = @"select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_20ASSETS"))
                    {
                        selectCount = @"select Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_23ASSETS"))
                    {
                        selectCount = @"select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_25ASSETS"))
                    {
                        selectCount = @"select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_26ASSETS"))
                    {
                        selectCount = @"select Z_34ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                    }
                    // The album list adds playback and coordinates but no depth; from 11 the
                    // filter also keeps imported assets (ZSAVEDASSETTYPE 256) whose pick type is
                    // 16.
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZPLAYBACKSTYLE,a.ZHASADJUSTMENTS,a.ZLONGITUDE,a.ZLATITUDE,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + "," + masterCloud;
                    sql = @"select {0}
                                            FROM ZGENERICASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK
                                            where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({1}) 
                                            AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND (a.ZAVALANCHEPICKTYPE!=16 or a.ZSAVEDASSETTYPE = 256)AND ZTRASHEDSTATE=0 AND ( ZHIDDEN = 0 ) order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect, selectCount);
                }
            }
            else if (currentVersion.Major >= 14)
            {
                string selectCount = "";
                string masterCloud, depth;
                if (CheckCloudMaster())
                {
                    masterCloud = "a.ZMASTER";
                }
                else
                {
                    masterCloud = "b.ZCLOUDMASTER";
                }
                // On 14+ whichever depth column exists is added to both lists, and
                // ReadPhotoDetailedInfo applies the Portrait value matching that column.
                if (CheckTableFieldIsExist(AssetTable, "ZDEPTHSTATES"))
                {
                    depth = ",a.ZDEPTHSTATES";
                }
                else
                {
                    depth = ",a.ZDEPTHTYPE";
                }
                if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                {
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZPLAYBACKSTYLE,a.ZFAVORITE,a.ZHASADJUSTMENTS,a.ZLONGITUDE,a.ZLATITUDE,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + depth + "," + masterCloud;
                    sql = @"SELECT  {0}
                                            FROM ZASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK WHERE ZSAVEDASSETTYPE in (3,6,256) AND ZTRASHEDSTATE=0 AND ( ZAVALANCHEPICKTYPE in(52,16) or ZHIDDEN = 0 ) ORDER BY ZDATECREATED ";
                    sql = string.Format(sql, returnSelect);
                }
                else
                {
                    if (CheckTableNameisExist("Z_18ASSETS"))
                    {
                        selectCount = @"select Z_25ASSETS FROM Z_18ASSETS WHERE Z_18ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_19ASSETS"))
                    {
                        selectCount = @"select Z_26ASSETS FROM Z_19ASSETS WHERE Z_19ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_20ASSETS"))
                    {
                        selectCount = @"select Z_27ASSETS FROM Z_20ASSETS WHERE Z_20ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_23ASSETS"))
                    {
                        selectCount = @"select Z_30ASSETS FROM Z_23ASSETS WHERE Z_23ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_25ASSETS"))
                    {
                        selectCount = @"select Z_33ASSETS FROM Z_25ASSETS WHERE Z_25ALBUMS=@albumKey";
                    }
                    else if (CheckTableNameisExist("Z_26ASSETS"))
                    {
                        // On 14+ Z_26ASSETS is read through Z_3ASSETS, as in the count method.
                        selectCount = @"select Z_3ASSETS FROM Z_26ASSETS WHERE Z_26ALBUMS=@albumKey";
                    }
                    returnSelect = @" a.Z_PK,a.ZDATECREATED,a.ZKIND,a.ZMODIFICATIONDATE,a.ZTRASHEDDATE,ZFILENAME,ZUUID,ZDIRECTORY,ZSAVEDASSETTYPE,a.ZAVALANCHEPICKTYPE, a.ZDURATION,a.ZTRASHEDSTATE,a.ZHIDDEN,a.ZPLAYBACKSTYLE,a.ZHASADJUSTMENTS,a.ZLONGITUDE,a.ZLATITUDE,
                                            b.ZORIGINALFILESIZE,b.ZORIGINALHEIGHT,b.ZORIGINALWIDTH,b.ZORIGINALFILENAME,a.ZKINDSUBTYPE,ZAVALANCHEUUID,a.ZCLOUDLOCALSTATE,b.ZCAMERACAPTUREDEVICE,b.ZCREATORBUNDLEID" + importedBy + depth + "," + masterCloud;
                    sql = @"select {0}
                                            FROM ZASSET as a 
                                            left join ZADDITIONALASSETATTRIBUTES b
                                            ON a.zadditionalattributes=b.Z_PK
                                            where ZTRASHEDSTATE!=1 AND a.Z_PK IN ({1}) 
                                            AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND (a.ZAVALANCHEPICKTYPE!=16 or a.ZSAVEDASSETTYPE = 256)AND ZTRASHEDSTATE=0 AND ( ZHIDDEN = 0 ) order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect, selectCount);
                }
            }
            // Database albums use the version query as built; @albumKey is bound only when the
            // text contains it, because camera-roll queries have no parameter.
            if (photoAlbum.Key > 0 && photoAlbum.AlbumType != AlbumTypeEnum.PhotoLibrary)//albumID>0
            {
                if (currentVersion > new System.Version("4.0"))
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(sql))
                        {
                            cmd = new SQLiteCommand(sql, _photoConnection);
                            if (photoAlbum.AlbumType == AlbumTypeEnum.CameraRoll)
                            {
                                _cameraBurstKey = photoAlbum.Key;
                            }
                            if (sql.Contains("@albumKey"))
                            {
                                cmd.Parameters.AddWithValue("albumKey", photoAlbum.Key);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceInformation("Read PhotoAlbum Exception:" + e.Message);
                    }
                }
                else
                {
                    Trace.TraceInformation("Cannot Read <5.0 ios Device!");
                }
            }
            else if (photoAlbum.Key < 0 || photoAlbum.AlbumKind == 1552)//表示自定义相册(all albums)
            {
                // Smart albums: each case below replaces sql; if none applies the method returns
                // no command. PhotoLibrary selects imported assets, ZSAVEDASSETTYPE 256, that are
                // neither trashed nor hidden.
                if (photoAlbum.AlbumType == AlbumTypeEnum.PhotoLibrary)
                {
                    sql = @"select  {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where a.ZSAVEDASSETTYPE=256 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                    sql = string.Format(sql, returnSelect);
                }
                else if (photoAlbum.AlbumType == AlbumTypeEnum.CustomerAlbum)
                {
                    // Clears the version query so only a matching smart-album case produces SQL;
                    // string.Format on an empty string stays empty.
                    if (photoAlbum.CustomerType != CustomerTypeEnum.PhotoBursts)
                    {
                        sql = "";
                    }
                    if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoVideo)//Video
                    {
                        sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        if (currentVersion >= new System.Version("9.0.0"))
                        {
                            sql = "select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        else if (currentVersion >= new System.Version("8.0.0"))
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL and zsavedassettype!=4 and ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Panoramas)//Panoramas
                    {
                        if (currentVersion.Major == 7)
                        {
                            sql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL order by ZDATECREATED";
                        }
                        else if (currentVersion >= new System.Version("9.0.0"))
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
                        }
                        else if (new System.Version(_iosVersion) >= new System.Version("8.0.0"))
                        {
                            sql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKINDSUBTYPE=1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoTimeLapse)//Time-lapse
                    {
                        // From 9, the time-lapse, slow-motion and Slofie queries are built only
                        // when the asset table has ZMASTER (CheckCloudMaster); otherwise they
                        // yield no command.
                        if (currentVersion >= new System.Version("9.0.0"))
                        {
                            if (CheckCloudMaster())
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND ZKINDSUBTYPE=102 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                        }
                        else if (currentVersion.Major > 7 && string.IsNullOrEmpty(sql))
                        {
                            sql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=102 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.SlowMovie)//SlowMotion
                    {
                        if (currentVersion >= new System.Version("9.0.0"))
                        {
                            if (CheckCloudMaster())
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                        }
                        else if (currentVersion.Major > 7 && string.IsNullOrEmpty(sql))
                        {
                            sql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Slofie)//Slofie
                    {
                        if (currentVersion >= new System.Version("9.0.0"))
                        {
                            if (CheckCloudMaster())
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND b.ZCAMERACAPTUREDEVICE = 1 AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                        }
                        else if (currentVersion.Major > 7 && string.IsNullOrEmpty(sql))
                        {
                            sql = @"select {0} FROM ZGENERICASSET as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZKIND = 1 AND ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=101 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.LivePhoto)//LivePhoto
                    {
                        // From 9 Live Photos are subtype 2 not saved as type 4; with a populated
                        // ZSIDECARFILE the query also joins the sidecar table and requires a
                        // sidecar file name.
                        if (currentVersion >= new System.Version("9.0.0"))
                        {
                            if (CheckTableNameisExist("ZSIDECARFILE"))
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b,ZSIDECARFILE as c
                               ON a.zadditionalattributes=b.Z_PK
                                    WHERE  a.Z_PK=c.ZASSET AND a.zadditionalattributes=b.Z_PK and ZDIRECTORY IS NOT NULL AND c.ZFILENAME IS NOT NULL and a.ZKINDSUBTYPE=2 and a.ZSAVEDASSETTYPE!=4 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                            else
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                               ON a.zadditionalattributes=b.Z_PK
                                    WHERE a.zadditionalattributes=b.Z_PK and ZDIRECTORY IS NOT NULL and a.ZKINDSUBTYPE=2 and a.ZSAVEDASSETTYPE!=4 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Screenshot)//Screenshot
                    {
                        if (currentVersion >= new System.Version("9.3.0"))
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZKINDSUBTYPE=10 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Selfies)//Selfies
                    {
                        if (currentVersion >= new System.Version("9.3.0"))
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and b.ZCAMERACAPTUREDEVICE = 1 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Location)
                    {
                        // Location album photos are those whose additional attributes carry
                        // reverse-location data.
                        if (currentVersion >= new System.Version("10.0.0"))
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and b.ZREVERSELOCATIONDATA not null AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Favorite)
                    {
                        if (currentVersion.Major >= 8)
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.zfavorite = 1 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    //PhotoBursts
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.PhotoBursts && new System.Version(_iosVersion) > new System.Version("7.0.0"))// Burst Photos >=8.0.0 only
                    {
                        // From 8 this selects every asset with a burst UUID; the per-burst lists
                        // come from GetPhotoInfoByPhotoBurstsAlbum.
                        if (currentVersion.Major >= 8)
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a, ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.ZAVALANCHEUUID is Not NULL AND ZTRASHEDSTATE=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Portrait) //Portrait
                    {
                        // Portrait from 10.1 uses ZDEPTHSTATES 2 or, on schemas with ZDEPTHTYPE,
                        // value 1: the same pairs ReadPhotoDetailedInfo applies.
                        if (currentVersion >= new System.Version("10.1.0"))
                        {
                            if (CheckTableFieldIsExist(AssetTable, "ZDEPTHSTATES"))
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where " + " ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.ZDEPTHSTATES=2 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                            else
                            {
                                sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where " + " ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and a.ZDEPTHTYPE=1 AND ZTRASHEDSTATE=0 AND ZHIDDEN=0 order by ZDATECREATED";
                            }
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.RecentlyDeleted)
                    {
                        // Recently Deleted selects trashed rows ordered by trash date, which the
                        // DESC suffix turns newest first.
                        if (currentVersion >= new System.Version("8.0.0") && CheckCloudMaster())
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where " + " ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZTRASHEDSTATE=1 order by ZTRASHEDDATE";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Hidden) //Hidden
                    {
                        if (currentVersion >= new System.Version("8.0.0") && CheckCloudMaster())
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where " + " ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL and ZTRASHEDSTATE=0 and ZHIDDEN=1 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                    else if (photoAlbum.CustomerType == CustomerTypeEnum.Animated) //Animated
                    {
                        if (currentVersion >= new System.Version("11.0.0") && CheckCloudMaster())
                        {
                            sql = @"select {0} FROM " + AssetTable + @" as a 
                                left join ZADDITIONALASSETATTRIBUTES b
                                ON a.zadditionalattributes=b.Z_PK
                                where " + " ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZPLAYBACKSTYLE=2 and ZTRASHEDSTATE=0 and ZHIDDEN=0 order by ZDATECREATED";
                        }
                        sql = string.Format(sql, returnSelect);
                    }
                }
                // Smart-album commands are created here; a closed connection is reopened first,
                // which adds an open count.
                if (!string.IsNullOrEmpty(sql))
                {
                    sql = sql + orderBy;
                    if (_photoConnection.State == ConnectionState.Closed)
                        OpenConnection();
                    cmd = new SQLiteCommand(sql, _photoConnection);
                }
            }
            return cmd;
        }

        #endregion
        /// <summary>
        /// True when exactly one asset-table schema row mentions ZAVALANCHEUUID; any error counts
        /// as false.
        /// </summary>
        private bool GetUUidResult()
        {
            bool result = true;
            using (SQLiteCommand cmd = new SQLiteCommand("select Count(*) from sqlite_master where tbl_name='" + AssetTable + "' and type='table' and sql like '%ZAVALANCHEUUID%'", _photoConnection))
            {
                try
                {
                    if (cmd.ExecuteScalar().ToString() == "1")
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }
        #region 获取照PeopleAlbums相册信息
        /// <summary>
        /// 获取照PeopleAlbums相册信息
        /// </summary>
        public List<NewPhotoAlbum> GetPhotoPeopleAlbums()
        {
            // Builds one album per named person (ZMANUALORDER not -1, at least one face) with a
            // face-crop image, the person's photo keys and latest date, sorted newest first.
            // ZFACECROP must have a ZPERSON column, otherwise the list is empty.
            List<NewPhotoAlbum> photoPeopleAlbumList = new List<NewPhotoAlbum>();
            try
            {
                if (OpenConnection())
                {

                    if (CheckTableFieldIsExist("ZFACECROP", "ZPERSON"))
                    {
                        using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                        {
                            // The LEFT JOIN can return several rows per person, one per face crop;
                            // only the first row's crop is kept.
                            photoCommand.CommandText = "select P.Z_PK,ZFACECOUNT,ZFULLNAME,F.ZPERSON,F.ZRESOURCEDATA  from  ZPERSON AS P LEFT JOIN  ZFACECROP AS F ON  F.ZPERSON=P.Z_PK WHERE P.ZMANUALORDER !=-1 AND P.ZFACECOUNT >=1 ";
                            using (SQLiteDataReader reader = photoCommand.ExecuteReader())
                            {
                                int albumOffset = 1;
                                int burstNum = -4;
                                while (reader.Read())//query album info
                                {
                                    NewPhotoAlbum photoAlbum = new NewPhotoAlbum();
                                    photoAlbum.Key = 0;
                                    photoAlbum.Title = ((object)reader["ZFULLNAME"]) != DBNull.Value ? reader["ZFULLNAME"].ToString() : "";
                                    photoAlbum.PhotoPeopleID = ((object)reader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                    if (photoPeopleAlbumList.Find(p => p.PhotoPeopleID == photoAlbum.PhotoPeopleID) == null)
                                    {
                                        //access coverImage
                                        object conver = ((object)reader["ZRESOURCEDATA"]) != DBNull.Value ? reader["ZRESOURCEDATA"] : null;
                                        if (conver != null && conver is byte[])
                                        {
                                            photoAlbum.FaceDatas = (byte[])conver;
                                        }
                                        decimal lastDate = new Decimal();
                                        // Nested query with its own open and close; counted opens
                                        // leave this reader's connection open. A person without
                                        // photos gets a null PhotoKeyList and a lastDate of -1.
                                        photoAlbum.PhotoKeyList = GetPeoplePhotoZPK(photoAlbum.PhotoPeopleID, out lastDate);
                                        // AlbumKind is -5, as for burst albums; Key stays 0, so
                                        // people albums are told apart by PhotoPeopleID.
                                        photoAlbum.AlbumKind = burstNum - albumOffset;
                                        photoAlbum.LatestDate = GetDate(lastDate);
                                        photoAlbum.IsDeviceAlbum = true;
                                        // PhotoCount comes from ZFACECOUNT, not from the number of
                                        // keys found.
                                        photoAlbum.PhotoCount = ((object)reader["ZFACECOUNT"]) != DBNull.Value ? Convert.ToInt32(reader["ZFACECOUNT"]) : 0;
                                        photoPeopleAlbumList.Add(photoAlbum);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                Trace.TraceInformation("get photo People albums error:" + ex.Message.ToString());
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get photo People albums error:" + ex.Message.ToString());
            }
            finally
            {
                CloseConnection();
            }
            // Sorted by LatestDate, newest first.
            return photoPeopleAlbumList.OrderByDescending(p => p.LatestDate).ToList();
        }
        #endregion

        #region 获得最新的相册图片
        /// <summary>
        /// Builds place albums from ZMOMENT for versions above 10.0.0: each moment with at least
        /// one visible photo becomes an album titled from the database, the geo cache or a web
        /// lookup, and albums sharing a title are merged at the end. Column probes choose one of
        /// four query shapes.
        /// </summary>
        public List<NewPhotoAlbum> GetLoacationAlbums()
        {
            List<NewPhotoAlbum> locationAlbums = new List<NewPhotoAlbum>();

            // Exactly 10.0.0 and below skip the query, giving an empty list after MergeSameTitle.
            if (currentVersion > new System.Version("10.0.0"))
            {
                try
                {
                    if (OpenConnection())
                    {
                        string strsql = "";
                        // Column probes run on the connection opened above.
                        bool isExistLatitude = CheckTableFieldIsExist("ZMOMENT", "ZAPPROXIMATELATITUDE");
                        bool isExistLocationdata = CheckTableFieldIsExist("ZMOMENT", "ZAPPROXIMATELOCATIONDATA");
                        bool isExistRealLocationdata = CheckTableFieldIsExist("ZMOMENT", "ZREVERSELOCATIONDATA");
                        if (isExistRealLocationdata)
                        {
                            if (isExistLatitude)
                            {
                                // With separate coordinate columns, -180 marks a moment without
                                // location.
                                strsql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELATITUDE,ZAPPROXIMATELONGITUDE,ZREVERSELOCATIONDATA                                         
                                            FROM ZMOMENT as M
                                            WHERE ZAPPROXIMATELATITUDE != -180 and ZAPPROXIMATELONGITUDE != -180";
                            }
                            else if (isExistLocationdata)
                            {
                                strsql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELOCATIONDATA,ZREVERSELOCATIONDATA                                         
                                            FROM ZMOMENT as M
                                            WHERE  ZAPPROXIMATELOCATIONDATA is not Null";
                            }
                        }
                        else
                        {
                            if (isExistLatitude)
                            {
                                strsql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELATITUDE,ZAPPROXIMATELONGITUDE
                                            FROM ZMOMENT
                                            WHERE ZAPPROXIMATELATITUDE != -180 and ZAPPROXIMATELONGITUDE != -180";
                            }
                            else if (isExistLocationdata)
                            {
                                strsql = @"SELECT  Z_PK,ZCACHEDCOUNT,ZSTARTDATE,ZTITLE,ZAPPROXIMATELOCATIONDATA                                         
                                            FROM ZMOMENT as M
                                            WHERE  ZAPPROXIMATELOCATIONDATA is not Null";
                            }
                        }

                        if (!string.IsNullOrEmpty(strsql))
                        {
                            using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                            {
                                photoCommand.CommandText = strsql;
                                using (SQLiteDataReader mReader = photoCommand.ExecuteReader())
                                {
                                    if (mReader.HasRows)
                                    {
                                        // Geo cache keyed by device serial number; StartRead
                                        // reports whether it can be read, and EndRead in the
                                        // finally always releases it.
                                        GeoCacheManager Cache = GeoCacheManager.GetInstance();
                                        bool isCacheSuc = Cache.StartRead(_ipod.DeviceInfo.SerialNumber); //cache ready flag

                                        while (mReader.Read())
                                        {
                                            NewPhotoAlbum photoAlbum = new NewPhotoAlbum();
                                            photoAlbum.Key = ((object)mReader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(mReader["Z_PK"]) : 0;
                                            #region AddPhoto
                                            // Per-moment photo query, newest first, leaving out
                                            // subtypes 103 and 10 and hidden or trashed rows; the
                                            // moment key is concatenated as a number.
                                            strsql = @"SELECT  Z_PK,ZDATECREATED                             
                                            FROM " + AssetTable + @" 
                                            WHERE ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL " +
                                                    " AND ZKINDSUBTYPE Not in (103,10) AND ZTRASHEDSTATE = 0 AND ZHIDDEN = 0 AND ZMOMENT =" + photoAlbum.Key.ToString() +
                                                    " order by ZDATECREATED DESC";
                                            using (SQLiteCommand photoCom = new SQLiteCommand(_photoConnection))
                                            {
                                                photoCom.CommandText = strsql;
                                                using (SQLiteDataReader photoReader = photoCom.ExecuteReader())
                                                {
                                                    while (photoReader.Read())
                                                    {
                                                        // Newest-first order makes the first non-null date
                                                        // the latest one.
                                                        if (photoAlbum.LatestDate == DateTime.MinValue && !photoReader.IsDBNull(1))
                                                        {
                                                            decimal latestdate = photoReader.GetDecimal(1);
                                                            photoAlbum.LatestDate = GetDate(latestdate); //latest date
                                                        }
                                                        int fildKey = ((object)photoReader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(photoReader["Z_PK"]) : 0;
                                                        if (!photoAlbum.PhotoKeyList.Contains(fildKey))
                                                        {
                                                            photoAlbum.PhotoKeyList.Add(fildKey);
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                            // Moments without any visible photo produce no album.
                                            if(photoAlbum.PhotoKeyList.Count >= 1)
                                            {
                                                photoAlbum.Title = ((object)mReader["ZTITLE"]) != DBNull.Value ? mReader["ZTITLE"].ToString() : null; //Album title
                                                float latitude = -180, longitude = -180;
                                                // When only the location data column exists,
                                                // coordinates come from the first keyed-archive
                                                // object holding the latitude key, and the scan
                                                // stops once longitude is also read. Otherwise
                                                // they come from the approximate columns,
                                                // defaulting to -180.
                                                if (isExistLocationdata && !isExistLatitude)
                                                {
                                                    var result = PListReadWrite.readPlist((((object)mReader["ZAPPROXIMATELOCATIONDATA"])) != DBNull.Value ? ((object)mReader["ZAPPROXIMATELOCATIONDATA"]) as byte[] : null);
                                                    if (result != null && result is Dictionary<string, object>)
                                                    {
                                                        Dictionary<string, object> data = result as Dictionary<string, object>;
                                                        if (data.ContainsKey("$objects"))
                                                        {
                                                            List<object> objects = data["$objects"] as List<object>;
                                                            if (objects != null && objects.Count > 0)
                                                            {
                                                                foreach (var item in objects)
                                                                {
                                                                    Dictionary<string, object> detailInfo = item as Dictionary<string, object>;
                                                                    if (detailInfo != null && detailInfo.ContainsKey("kCLLocationCodingKeyCoordinateLatitude"))
                                                                    {
                                                                        if (detailInfo.ContainsKey("kCLLocationCodingKeyCoordinateLatitude")) latitude = Convert.ToSingle(detailInfo["kCLLocationCodingKeyCoordinateLatitude"]);
                                                                        if (detailInfo.ContainsKey("kCLLocationCodingKeyCoordinateLongitude"))
                                                                        {
                                                                            longitude = Convert.ToSingle(detailInfo["kCLLocationCodingKeyCoordinateLongitude"]);
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    latitude = ((object)mReader["ZAPPROXIMATELATITUDE"]) != DBNull.Value ? Convert.ToSingle(mReader["ZAPPROXIMATELATITUDE"]) : -180; //latitude
                                                    longitude = ((object)mReader["ZAPPROXIMATELONGITUDE"]) != DBNull.Value ? Convert.ToSingle(mReader["ZAPPROXIMATELONGITUDE"]) : -180; //Longitude
                                                }
                                                // A first sorted name from the reverse-location data
                                                // overrides ZTITLE.
                                                if(isExistRealLocationdata)
                                                {
                                                    var result = PListReadWrite.readPlist((((object)mReader["ZREVERSELOCATIONDATA"])) != DBNull.Value ? ((object)mReader["ZREVERSELOCATIONDATA"]) as byte[] : null);
                                                    if (result != null && result is Dictionary<string, object>)
                                                    {
                                                        Dictionary<string, object> data = result as Dictionary<string, object>;
                                                        if (data.ContainsKey("compoundNames"))
                                                        {
                                                            Dictionary<string, object> compoundNames = data["compoundNames"] as Dictionary<string, object>;
                                                            if(compoundNames.ContainsKey("sortedNames"))
                                                            {
                                                                List<object> sortedName = compoundNames["sortedNames"] as List<object>;
                                                                if(sortedName != null && sortedName.Count >0)
                                                                {
                                                                    photoAlbum.Title = sortedName.First().ToString();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Title fallbacks run in order: reverse-location
                                                // data of the moment's assets, the geo cache by
                                                // moment key, then the web lookup; whatever the last
                                                // two stages find is written back to the cache.
                                                if (string.IsNullOrWhiteSpace(photoAlbum.Title))
                                                {
                                                    photoAlbum.Title = QueryAdditionalTableLD(_photoConnection, photoAlbum.Key);
                                                }
                                                if (string.IsNullOrWhiteSpace(photoAlbum.Title))
                                                {
                                                    if (isCacheSuc)
                                                    {
                                                        photoAlbum.Title = Cache.QueryGeoTitleByMomentKey(photoAlbum.Key);
                                                    }
                                                    if (string.IsNullOrWhiteSpace(photoAlbum.Title))
                                                    {
                                                        photoAlbum.Title = GetGeoDataFromWeb(latitude, longitude);
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(photoAlbum.Title))
                                                    {
                                                        Cache.SaveGeoTitle(photoAlbum.Key, photoAlbum.Title); //save cache
                                                    }
                                                }

                                                // Place albums are not flagged as device albums,
                                                // unlike the smart albums.
                                                photoAlbum.IsDeviceAlbum = false;
                                                photoAlbum.PhotoCount = photoAlbum.PhotoKeyList.Count;
                                                if (locationAlbums.Find(p => p.Key == photoAlbum.Key) == null)
                                                {
                                                    locationAlbums.Add(photoAlbum);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    Trace.TraceInformation("get Location albums error:" + ex.Message.ToString());
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("get Location albums error:" + ex.Message.ToString());
                }
                finally
                {
                    // Runs even when the query threw, so the cache read started above is always
                    // ended.
                    GeoCacheManager.GetInstance().EndRead(_ipod.DeviceInfo.SerialNumber);
                    CloseConnection();
                }
            }
            return MergeSameTitle(locationAlbums);
        }

        /// <summary>
        /// Memoizes web lookups by "latitude,longitude" text so repeated coordinates trigger only
        /// one request; empty results are not stored and are asked again next time.
        /// </summary>
        private string GetGeoDataFromWeb(float latitude, float longitude)
        {
            string title = "";
            // The key uses the floats' default text. Example: 48.8566 and 2.3522 give
            // "48.8566,2.3522".
            string key = $"{latitude},{longitude}";
            if (location.ContainsKey(key))
            {
                title = location[key];
            }
            else
            {
                // Zoom 15 is fixed for every request.
                title = WebServicesHelper.QueryLocationDataFromWeb(string.Format(CultureInfo.InvariantCulture, QueryLocationUrl, latitude, longitude, 15));
                if (!string.IsNullOrEmpty(title))
                {
                    location.Add(key, title);
                }
            }
            return title;
        }

        /// <summary>
        /// Groups albums by title, keeps the newest of each group and appends the other albums'
        /// keys to it; the result is sorted newest first. Albums with a null title form one group
        /// too. Example: A (newer, keys [1,2]) and B (older, [3]) both titled X give A with
        /// [1,2,3].
        /// </summary>
        private List<NewPhotoAlbum> MergeSameTitle(List<NewPhotoAlbum> locationAlbums)
        {
            List<NewPhotoAlbum> photoAlbums = new List<NewPhotoAlbum>();
            if (locationAlbums != null && locationAlbums.Count > 0)
            {
                foreach (var group in locationAlbums.GroupBy(p => p.Title))
                {
                    var gro = group.OrderByDescending(p => p.LatestDate).ToList();
                    NewPhotoAlbum photoAlbum = gro.First();
                    foreach (var item in gro)
                    {
                        if (item.Key != photoAlbum.Key)
                        {
                            photoAlbum.PhotoKeyList.AddRange(item.PhotoKeyList);
                        }
                    }
                    photoAlbums.Add(photoAlbum);
                }
            }
            return photoAlbums.OrderByDescending(p => p.LatestDate).ToList();
        }

        /// <summary>
        /// Builds a title from reverse-location data of an asset in the moment. It scans the keyed
        /// archive's $objects for dictionaries with an area key: the object after area 100000 is
        /// prepended and the one after area 10000 appended, stopping after two. Example: either
        /// order yields the 100000 text followed by the 10000 text. The first row giving a
        /// non-blank title ends the search.
        /// </summary>
        private string QueryAdditionalTableLD(SQLiteConnection photoConnection, int momentID)
        {
            bool isExist = CheckTableFieldIsExist("ZADDITIONALASSETATTRIBUTES", "ZREVERSELOCATIONDATA");
            string title = "";
            if (isExist)
            {
                // momentID is an int, so the LIKE pattern is plain digits and acts as an equality
                // test on ZMOMENT.
                string strsql = @"SELECT G.Z_PK,ZREVERSELOCATIONDATA,ZMOMENT                                        
                                            FROM " + AssetTable + @" as G Left JOIN ZADDITIONALASSETATTRIBUTES  as A ON A.ZASSET= G.Z_PK
                                            WHERE ZMOMENT like '" + momentID.ToString() + @"' and ZREVERSELOCATIONDATA is not null";
                using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                {
                    photoCommand.CommandText = strsql;
                    using (SQLiteDataReader photoReader = photoCommand.ExecuteReader())
                    {
                        while (photoReader.Read())
                        {
                            byte[] ladData = ((object)photoReader["ZREVERSELOCATIONDATA"]) != DBNull.Value ? ((object)photoReader["ZREVERSELOCATIONDATA"]) as byte[] : null;
                            if (ladData != null)
                            {
                                #region for Debug
                                int key = ((object)photoReader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(photoReader["Z_PK"]) : 0;
                                int moment = ((object)photoReader["ZMOMENT"]) != DBNull.Value ? Convert.ToInt32(photoReader["ZMOMENT"]) : 0;
                                #endregion
                                object objData = PListReadWrite.readPlist(ladData);
                                if (objData != null && objData is Dictionary<string, object>)
                                {
                                    Dictionary<string, object> datadic = objData as Dictionary<string, object>;
                                    if (datadic.ContainsKey("$objects"))
                                    {
                                        List<object> objects = datadic["$objects"] as List<object>;
                                        int count = 0;
                                        for (int i = 0; i < objects.Count; i++)
                                        {
                                            if (objects[i] != null)
                                            {
                                                Dictionary<string, object> info = objects[i] as Dictionary<string, object>;
                                                if (info != null && info.ContainsKey("area"))
                                                {
                                                    long area = (long)Convert.ToInt64(info["area"]);
                                                    if (area == 100000L)
                                                    {
                                                        title = objects[i + 1].ToString() + title;
                                                        count++;
                                                    }
                                                    else if (area == 10000L)
                                                    {
                                                        title += objects[i + 1].ToString();
                                                        count++;
                                                    }
                                                    if (count == 2)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(title))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return title;
        }
        #endregion

        #region 获取指定人员中的照片ZPK
        /// <summary>
        /// 获取指定人员中的照片ZPK
        /// </summary>
        /// <param name="AlbumKey"></param>
        private List<int> GetPeoplePhotoZPK(int id, out decimal lastDate)
        {
            // Returns one person's photo keys, newest first, and the newest creation date through
            // lastDate; null and -1 when nothing matches. A photo with several detected faces of
            // that person appears once per face row.
            List<int> zpkKeyInfo = null;
            lastDate = decimal.MinusOne;
            List<string> photopaths = new List<string>();
            try
            {
                if (OpenConnection())
                {
                    if (CheckTableFieldIsExist("ZDETECTEDFACE", "ZPERSON"))
                    {
                        using (SQLiteCommand photoCommand = new SQLiteCommand(_photoConnection))
                        {
                            photoCommand.CommandText = @"select a.Z_PK,a.ZDATECREATED FROM " + AssetTable + @" as a 
                                left join ZDETECTEDFACE AS b
                                ON a.Z_PK = b.ZASSET
                                where ZDIRECTORY IS NOT NULL AND ZFILENAME IS NOT NULL AND a.ZTRASHEDSTATE = 0 AND a.ZHIDDEN = 0  AND b.ZPERSON = " + id.ToString() + @"
                            order by a.ZDATECREATED DESC";
                            using (SQLiteDataReader reader = photoCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    int photoKey = ((object)reader["Z_PK"]) != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : -1;
                                    if (lastDate == decimal.MinusOne && !reader.IsDBNull(1))
                                    {
                                        // Only the first non-null date is kept, which is the
                                        // latest because of the DESC order.
                                        lastDate = reader.GetDecimal(1);
                                    }
                                    if (zpkKeyInfo == null)
                                    {
                                        zpkKeyInfo = new List<int>();
                                    }
                                    zpkKeyInfo.Add(photoKey);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("GetAlumbePhotoZPK Exception:" + e.ToString());
            }
            finally
            {
                // Releases only this method's open count, so a caller's outer reader stays usable.
                CloseConnection();
            }
            return zpkKeyInfo;
        }
        #endregion
    }
}
