/*
 * Keeps one device's place-name lookup table in memory, backed by a GeoCache.plist file in a
 * per-serial-number folder under the app-data GeoCache directory. The single instance scans those
 * folders once when it is created. StartRead then picks the file for a device and loads it into a
 * string-keyed dictionary, or registers a new path when none exists. QueryGeoTitleByMomentKey and
 * SaveGeoTitle work on that dictionary, so they belong between StartRead and EndRead; EndRead
 * writes the dictionary back when it has changed and then drops it. Integer moment keys are stored
 * as their decimal strings.
 */
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using calriVio.Utilities.PTApplication;

namespace calriVio.Core.iPhoneData.Parsers.Photo
{
    /// <summary>
    /// 内存缓存地理位置名词
    /// </summary>
    public class GeoCacheManager
    {
        private GeoCacheManager() {
            InitCacheFile();
        }

        /// <summary>
        /// Set once at construction; StartRead creates device folders under it only when it is not
        /// blank.
        /// </summary>
        private string _cacheRoot;

        /// <summary>
        /// Full paths of cache files found at start-up, plus paths StartRead registers for devices
        /// seen for the first time; lookups match when the serial number appears anywhere in a
        /// path.
        /// </summary>
        private List<string> CacheFileList = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Map 数据缓存
        /// </summary>
        private Dictionary<string, Object> GeoDataDic;

        /// <summary>
        /// 数据是否被修改过
        /// </summary>
        private bool isChanged;

        /// <summary>
        /// 缓存文件名
        /// </summary>
        private static readonly string GEOCACHEFILEPATH = "GeoCache.plist";

        /// <summary>
        /// 缓存目录名
        /// </summary>
        private static readonly string CACHEFOLDERNAME = "GeoCache";

        private static GeoCacheManager _instance;

        public static GeoCacheManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GeoCacheManager();
            }

            return _instance;
        }

        private void InitCacheFile()
        {
            //首先需要判断代缓存的目录
            _cacheRoot = GetGeoCacheFolderPath();
            //现在的目录,并加载目录下的各设备的序列号
            var currentserialFolders = Directory.GetDirectories(_cacheRoot).ToList();
            // Each subfolder name is treated as a device serial number; folders without a cache
            // file stay out of the list until StartRead registers them.
            foreach (var folder in currentserialFolders)
            {
                //获取改目录下的缓存文件
                var filePath = Path.Combine(folder, GEOCACHEFILEPATH);
                if (File.Exists(filePath))
                {
                    //存在则吧路径存入集合，等待调用
                    //否则等待做数据缓存时创建
                    CacheFileList.Add(filePath);
                }
            }
        }


        public bool StartRead(string serialNumber)
        {
            var isHasData = false;
            //根据当前设备的序列号找到其对应的缓存文件
            try
            {
                // Takes the first registered path containing the serial as a substring; any
                // exception in this block is swallowed and the method goes on to return false.
                var currentPath = CacheFileList.Find(p => { return p.Contains(serialNumber); });
                if (!string.IsNullOrWhiteSpace(currentPath))
                {
                    if (File.Exists(currentPath))
                    {
                        GeoDataDic = PListReadWrite.readPlist(currentPath) as Dictionary<string, Object>;
                        if (GeoDataDic != null && GeoDataDic.Count > 0)
                        {
                            isHasData = true;
                        }
                    }
                }
                else
                {
                    //如果没找到说明可能是第一次
                    if (!string.IsNullOrWhiteSpace(_cacheRoot))
                    {
                        // For an unknown device only the folder is created and the future file
                        // path registered; no file is written here, and EndRead creates it if
                        // titles were saved.
                        var deviceRoot = Path.Combine(_cacheRoot, serialNumber);
                        if (!Directory.Exists(deviceRoot))
                        {
                            Directory.CreateDirectory(deviceRoot);
                        }
                        deviceRoot = Path.Combine(deviceRoot, GEOCACHEFILEPATH);
                        CacheFileList.Add(deviceRoot);
                    }
                }

            }
            catch (Exception)
            {
            }
            // Gives Query and Save a dictionary even when nothing was loaded; when no file is
            // found, a dictionary left from a session without EndRead is kept as it is.
            if (GeoDataDic == null)
            {
                GeoDataDic = new Dictionary<string, object>();
            }
            return isHasData;
        }

        public void EndRead(string serialNumber)
        {
            //如果数据之前更新过则需要更新内存数据缓存
            if (isChanged)
            {
                // Uses the same substring match as StartRead, so StartRead must have run for this
                // serial first to register the path.
                var currentPath = CacheFileList.Find(p => { return p.Contains(serialNumber); });

                if (File.Exists(currentPath))
                {
                    //如果文件存在先删除
                    FileTool.DeleteFile(currentPath);
                }
                // The old file is deleted first, so the whole dictionary replaces it as an XML
                // plist.
                PListReadWrite.writeXml(GeoDataDic, currentPath);
                isChanged = false;

            }

            // Cleared on every call, so the next StartRead reloads from disk and queries need a
            // new StartRead.
            GeoDataDic = null;
        }

        /// <summary>
        /// 根据key查询对应的地理位置文本
        /// </summary>
        /// <param name="key">地理位置 key</param>
        /// <returns></returns>
        public string QueryGeoTitleByMomentKey(int key)
        {
            // Key 42 is looked up as "42" and the stored value's ToString() is returned; an absent
            // key gives null.
            return GeoDataDic.ContainsKey(key.ToString())? GeoDataDic[key.ToString()].ToString():null;
        }



        public void SaveGeoTitle(int key, string value)
        {
            // The dirty flag is set before writing, so EndRead saves even when the value equals
            // the existing one.
            isChanged = true;
            if (GeoDataDic.ContainsKey(key.ToString()))
            {
                GeoDataDic[key.ToString()] = value;
            }
            else
            {
                GeoDataDic.Add(key.ToString(), value);
            }
        }

        /// <summary>
        /// 获取地理位置缓存目录，不存在则创建
        /// </summary>
        public static string GetGeoCacheFolderPath()
        {
            //必须要以当前用户的沙盒下的appdata文件夹目录
            var geopath = "";
            // An empty app-data path yields an empty string; otherwise the GeoCache folder is
            // created on demand, so callers get an existing directory.
            var localPath = ApplicationTool.GetAPPDATAPath();
            if (!string.IsNullOrEmpty(localPath))
            {
                geopath = Path.Combine(localPath, CACHEFOLDERNAME);
                if (!Directory.Exists(geopath))
                {
                    Directory.CreateDirectory(geopath);
                }
            }

            return geopath;
        }
    }
}
