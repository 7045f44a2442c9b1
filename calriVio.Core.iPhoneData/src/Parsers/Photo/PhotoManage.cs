/*
 * Holds, per device serial number, the loaded photo library (PhotoDataAccess) and the photo
 * statistics (PhotoStatsData), so each device is loaded once and then shared. The single instance
 * guards the library cache with photoLock and the statistics cache with photoStatsLock, so loading
 * one does not block the other. GetPhotoDataAccess loads a library on first request.
 * RefreshPhotoData reloads a cached library once per refresh cycle tracked by isRefreshComplete.
 * LoadPhotoStats reloads statistics on every call, and RemovePhotoDataCaches disposes and drops
 * both entries for a serial.
 */
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneDataParsers.Photo;
using calriVio.Utilities.FileOperation;
using System.Collections.Generic;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Parsers.Photo
{
    public class PhotoManage
    {
        private object photoStatsLock = new object();

        private object photoLock = new object();

        /// <summary>
        /// Set to true at the end of every RefreshPhotoData call; while it stays true, later
        /// refreshes return the cached library without reloading.
        /// </summary>
        public bool isRefreshComplete;

        private Dictionary<string, PhotoDataAccess> _cachesPhotoData= new Dictionary<string, PhotoDataAccess>();
        public Dictionary<string, PhotoDataAccess> CachesPhotoData
        {
            get { return _cachesPhotoData; }
            set { _cachesPhotoData = value; }
        }

        private Dictionary<string, PhotoStatsData> _cachesPhotoStatsData = new Dictionary<string, PhotoStatsData>();
        public Dictionary<string, PhotoStatsData> CachesPhotoStatsData
        {
            get { return _cachesPhotoStatsData; }
            set { _cachesPhotoStatsData = value; }
        }

        //单例
        private static PhotoManage _instence;
        //单例方法
        public static PhotoManage getInstence()
        {
            if (_instence == null)
            {
                _instence = new PhotoManage();

                return _instence;
            }
            return _instence;

        }

        /// <summary>
        /// 获得照片数据
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public PhotoDataAccess GetPhotoDataAccess(string serialNumber)
        {

            // Lookup, load and insert all run under one lock, so concurrent callers for the same
            // serial get a single loaded instance.
            lock (photoLock)
            {
                //判断是否存在缓存数据
                if (CachesPhotoData.ContainsKey(serialNumber))
                {
                    return CachesPhotoData[serialNumber];
                }

                //缓存不存在，加载
                var device = CIPodManager.getInstance().GetCIPodByKey(serialNumber);
                // Loading runs while the lock is held, so other photo-data calls wait until the
                // device's library is loaded.
                var currentPhotoData = new PhotoDataAccess();
                Trace.TraceInformation(string.Format("Start load ({0}) device photo.",serialNumber));
                currentPhotoData.LoadDevicePhotoData(device);
                if (!CachesPhotoData.ContainsKey(serialNumber))
                {
                    CachesPhotoData.Add(serialNumber, currentPhotoData);
                }
                return currentPhotoData;
                
            }

        }
        /// <summary>
        /// 重新加载照片数据
        /// </summary>
        /// <param name="serialNumber"></param>
        public PhotoDataAccess RefreshPhotoData(string serialNumber,NewPhotoAlbum photoAlbum = null,bool isRefreshAll = true, bool isSetRefreshCompleteToFalse = false)
        {
            lock (photoLock)
            {
                // Passing isSetRefreshCompleteToFalse as true makes this call reload; otherwise a
                // refresh that already completed makes it return the cached library unchanged.
                if (isSetRefreshCompleteToFalse)
                {
                    isRefreshComplete = false;
                }
                // Stays null when the serial has no cached library, so nothing is loaded for a
                // device not yet opened through GetPhotoDataAccess.
                PhotoDataAccess photoda = null;
                var device = CIPodManager.getInstance().GetCIPodByKey(serialNumber);
                //判断是否存在缓存数据
                if (CachesPhotoData.ContainsKey(serialNumber))
                {
                    photoda = CachesPhotoData[serialNumber];

                    if (!isRefreshComplete)
                    {
                        photoda.PhotoNativeDbPath = "";
                        //删除本地数据库后重新加载
                        if (FileTool.DeleteFile(photoda.PhotoNativeDbPath))
                        {
                            if (isRefreshAll)
                            {
                                photoda.LoadDevicePhotoData(device);
                            }
                        }
                        // A partial refresh reloads everything when the library has no device
                        // attached yet; otherwise it refreshes the database for the given album,
                        // which may be null.
                        if (!isRefreshAll)
                        {
                            if (photoda._ipod == null)
                            {
                                photoda.LoadDevicePhotoData(device);
                            }
                            else
                            {
                                photoda.RefreshDevicePhotoDb(photoAlbum);
                            }
                        }
                    }
                }
                isRefreshComplete = true;
                return photoda;
            }
        }
        /// <summary>
        /// 移除照片数据缓存
        /// </summary>
        /// <param name="serialNumber"></param>
        public void RemovePhotoDataCaches(string serialNumber)
        {
            if (CachesPhotoData.ContainsKey(serialNumber))
            {
                // The library is disposed before removal, so the next GetPhotoDataAccess or
                // LoadPhotoStats for this serial loads fresh data.
                CachesPhotoData[serialNumber].OnDisposable();
                CachesPhotoData.Remove(serialNumber);
            }
            if (CachesPhotoStatsData.ContainsKey(serialNumber))
            {
                CachesPhotoStatsData.Remove(serialNumber);
            }
        }

        public PhotoStatsData LoadPhotoStats(string serialNumber,string lang = "")
        {
            lock (photoStatsLock)
            {
                PhotoStatsData _stats = null;
                //判断是否存在缓存数据
                if (CachesPhotoStatsData.ContainsKey(serialNumber))
                {
                    _stats = CachesPhotoStatsData[serialNumber];
                }
                if (_stats == null)
                {
                    //缓存不存在，加载
                    var device = CIPodManager.getInstance().GetCIPodByKey(serialNumber);
                    // New statistics are built for the device only when none are cached.
                    _stats = new PhotoStatsData(device);
                }
                if (!CachesPhotoStatsData.ContainsKey(serialNumber))
                {
                    CachesPhotoStatsData.Add(serialNumber, _stats);
                }
                // Runs on every call, cached or not, so each request reloads the statistics in the
                // given language.
                _stats.UpdateLang(lang);
                _stats.LoadPhotoStats();

                return _stats;
            }
        }
    }
}
