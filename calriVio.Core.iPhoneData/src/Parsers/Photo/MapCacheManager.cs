/*
 * Caches per-device map data in a MapCache.plist file stored in the same per-serial-number folders
 * as the geo cache, with values keyed by an integer key and a MapTypeEnum name. The single
 * instance builds a table from three-letter ISO region codes to RegionInfo when it is created, and
 * GetCountryName uses it to turn codes into display names. StartRead loads a device's file into a
 * two-level dictionary, GetMapProperty and SetMapProperty read and write it, and EndRead saves it
 * when changed and non-empty, then drops it. CheckedChinaCountry reports TW, MO and HK as CN,
 * using the entry under key -1 and refilling it through a caller-supplied callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using System.Globalization;
using System.Diagnostics;
using calriVio.Utilities;

namespace calriVio.Core.iPhoneData.Parsers.Photo
{
    /// <summary>
    /// 该缓存管理器为1版
    /// 用于缓存地图经纬度，缩放值，地图国家信息等
    /// </summary>
    public class MapCacheManager
    {
        public void SetLang(string lang)
        {
            this.Lang = lang;
        }

        /// <summary>
        /// Returns "en" when no language, or an empty one, was passed to SetLang; otherwise returns
        /// that value.
        /// </summary>
        private string GetLangFolder()
        {
            if (string.IsNullOrEmpty(Lang))
            {
                return "en";
            }
            return Lang;
        }

        private MapCacheManager()
        {
            InitCountryMap();
            InitCacheFile();
        }

        public void InitCountryMap()
        {
            try
            {
                // Rebuilt from scratch on every call, so calling it again replaces the whole
                // table.
                _countryCodesMapping = new Dictionary<string, RegionInfo>();
                var currentCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                foreach (var culture in currentCultures)
                {
                    try
                    {
                        RegionInfo region = new RegionInfo(culture.LCID);
                        // Several cultures share one region; for example, en-US and es-US both
                        // give "USA". The indexer overwrites rather than throwing on duplicates,
                        // so the last culture enumerated wins.
                        _countryCodesMapping[region.ThreeLetterISORegionName] = region;
                    }
                    catch (CultureNotFoundException)
                    {
                        // 输出格式化的错误信息，可以包含文化信息
                        var originalColor = Console.ForegroundColor;
                        // A culture whose LCID yields no region is printed in red and skipped, and
                        // the previous console colour is then restored.
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("Culture not found: " + culture.Name);
                        Console.ForegroundColor = originalColor; // 恢复原来的颜色
                    }




                }
            }
            catch (Exception EX)
            {
                // Any other failure keeps the entries added so far and is only traced.
                Trace.TraceError("InitCountryMap Exception:" + EX.ToString());
            }

        }

        private void InitCacheFile()
        {
            // Reuses the geo cache root, so a device's map and geo files share one serial-number
            // folder; a failure here leaves _cacheRoot null and is only traced.
            try
            {
                //首先需要判断代缓存的目录
                _cacheRoot = GeoCacheManager.GetGeoCacheFolderPath();
            }
            catch (Exception ex)
            {
                Trace.TraceError("InitCacheFile Exception:" + ex.ToString());
            }
        }


        public bool StartRead(string serialNumber)
        {
            bool isHasData = false;
            try
            {
                // The device folder is created up front, and the file path is recorded even when
                // no file exists yet.
                var deviceRoot = Path.Combine(_cacheRoot, serialNumber);
                if (!Directory.Exists(deviceRoot))
                {
                    Directory.CreateDirectory(deviceRoot);
                }
                deviceRoot = Path.Combine(deviceRoot, MAPCACHEFILEPATH);
                CacheFilePath = deviceRoot;

                if (File.Exists(deviceRoot))
                {
                    // A file that is not a string-keyed dictionary yields null here and is
                    // replaced by an empty dictionary below; isHasData is true only when a
                    // non-empty dictionary was loaded.
                    MapDataDic = PListReadWrite.readPlist(deviceRoot) as Dictionary<string, Object>;
                    if (MapDataDic != null && MapDataDic.Count > 0)
                    {
                        isHasData = true;
                    }
                }


            }
            catch (Exception ex)
            {
                Trace.TraceError("MapCacheManager StartRead Exception:" + ex.Message + "-- SerialNumber:" + serialNumber);
            }
            // Gives Get/SetMapProperty a dictionary; when no file exists, one left from a session
            // without EndRead stays in place.
            if (MapDataDic == null)
            {
                MapDataDic = new Dictionary<string, object>();
            }
            return isHasData;
        }

        public void EndRead(string serialNumber)
        {
            try
            {
                //如果数据之前更新过则需要更新内存数据缓存
                if (isChanged && MapDataDic != null && MapDataDic.Count > 0)
                {
                    // Writes only when something was set and the dictionary is non-empty; the path
                    // is rebuilt from the serial rather than taken from CacheFilePath.
                    var deviceRoot = Path.Combine(_cacheRoot, serialNumber);
                    if (!Directory.Exists(deviceRoot))
                    {
                        Directory.CreateDirectory(deviceRoot);
                    }

                    var filePath = Path.Combine(deviceRoot, MAPCACHEFILEPATH);


                    if (File.Exists(filePath))
                    {
                        //如果文件存在先删除
                        FileTool.DeleteFile(filePath);
                    }
                    // The old file is deleted first, so the whole dictionary replaces it as an XML
                    // plist; isChanged resets only after the write returns.
                    PListReadWrite.writeXml(MapDataDic, filePath);
                    isChanged = false;
                }

                // Dropped after every call that throws nothing, so the next StartRead reads from
                // disk; if an exception is thrown above, the dictionary and the dirty flag stay as
                // they were.
                MapDataDic = null;
            }
            catch (Exception ex)
            {
                Trace.TraceError("MapCacheManager EndRead Exception:" + ex.Message + "-- SerialNumber:" + serialNumber);
            }

        }

        /// <summary>
        /// Reads MapDataDic[key.ToString()][type.ToString()] and converts it with
        /// Convert.ChangeType; for example, a stored "12.5" read as double gives 12.5. A missing
        /// key, a null dictionary, a non-dictionary entry or a failed conversion all return def.
        /// </summary>
        public T GetMapProperty<T>(int key, MapTypeEnum type,T def = default(T))
        {
            try
            {
                if (MapDataDic.ContainsKey(key.ToString()))
                {
                    var currentMapItem = MapDataDic[key.ToString()] as Dictionary<string,Object>;
                    if (currentMapItem.ContainsKey(type.ToString()))
                    {
                        return (T)Convert.ChangeType(currentMapItem[type.ToString()], typeof(T));
                    }
                }
            }
            catch (Exception)
            {
            }
            return def;
        }

        public void SetMapProperty(int key, MapTypeEnum type, object value)
        {
            // The dirty flag is set first, so EndRead saves after any call; the value is stored as
            // given, without conversion.
            isChanged = true;
            if (MapDataDic.ContainsKey(key.ToString()))
            {
                var currentMapdic = MapDataDic[key.ToString()] as Dictionary<string, Object>;
                if (currentMapdic != null)
                {
                    // For an existing key the field named by the enum is added or overwritten; key
                    // 7 with Country is stored under "7", then "Country".
                    if (!currentMapdic.ContainsKey(type.ToString()))
                    {
                        currentMapdic.Add(type.ToString(), value);
                    }
                    else
                    {
                        currentMapdic[type.ToString()] = value;
                    }
                    
                }
                else
                {
                    var map0 = new Dictionary<string, Object>();
                    map0.Add(type.ToString(), value);
                    MapDataDic[key.ToString()] = map0;
                }
                
            }
            else
            {
                // A new key gets an inner dictionary holding just this one field.
                var map1 = new Dictionary<string, Object>();
                map1.Add(type.ToString(), value);
                MapDataDic.Add(key.ToString(), map1);
            }
        }
        /// <summary>
        /// 查找国家代码
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="countryName"></param>
        /// <param name="action"></param>
        public void CheckedChinaCountry(ref string countryCode, ref string countryName, Action<double,double> action)
        {
                //1、内地修改，中国按照南沙群岛规则，中国台湾、中国澳门、中国香港使用中国国标
                //2、在APP首次安装时，默认缓存并成功获取中国的GPS地图信息，获取成功后会在内存中缓存起来，
                //如果下次获取到中国台湾， 或中国香港、中国澳门的GPS地区信息时，直接使用缓存中的中国GPS经纬度信息显示。
            try
            {
                // Only the two-letter codes TW, MO and HK are handled, compared case-sensitively;
                // any other code leaves both ref values untouched.
                if (countryCode.Equals("TW") || countryCode.Equals("MO") || countryCode.Equals("HK"))
                {
                    // Created here so the method works even without a prior StartRead.
                    if (MapDataDic == null)
                    {
                        MapDataDic = new Dictionary<string, object>();
                    }
                    var resultISOCode = "CN";
                    // Key -1 holds the cached country name used for these regions; the empty
                    // default means nothing is cached.
                    var chinaCountry = GetMapProperty<string>(-1, MapTypeEnum.Country,"");
                    if (string.IsNullOrEmpty(chinaCountry))
                    {
                        //需要重新获取一次
                        //北京 39.90332615,116.40097668
                        if (action != null)
                        {
                            // The callback gets fixed coordinates, and the entry is read again
                            // afterwards. Only if the callback stored a Country value under key -1
                            // is a name found; otherwise countryName becomes empty below.
                            action(39.90332615, 116.40097668);
                        }
                        chinaCountry = GetMapProperty<string>(-1, MapTypeEnum.Country, "");
                    }
                    if (!string.IsNullOrEmpty(chinaCountry))
                    {
                            countryCode = resultISOCode;
                            countryName = chinaCountry;
                    }
                    else
                    {
                        countryCode = resultISOCode;
                        countryName = "";
                    }
                
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 传入三字母的iso编码获取国家名
        /// </summary>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public string GetCountryName(string countryCode)
        {
            string result = "";
            string ChinaISO = "CHN";
            // Upper-casing makes the lookup case-insensitive; for example, "twn" becomes "TWN" and
            // is then redirected to "CHN".
            countryCode = countryCode.ToUpper();
            if (countryCode.Equals("TWN") || countryCode.Equals("MAC") || countryCode.Equals("HKG"))
            {
                countryCode = ChinaISO;
            }
            if (_countryCodesMapping.ContainsKey(countryCode))
            {
                result = _countryCodesMapping[countryCode]?.DisplayName;
            }
            // Falls back to the upper-cased code when the region is unknown or has no display
            // name, so a non-empty input never yields an empty result.
            if (string.IsNullOrEmpty(result))
            {
                result = countryCode;
            }
            
            return result;
        }

        /// <summary>
        /// 三字母ISO国家代码与地区信息的对应关系
        /// </summary>
        Dictionary<string, RegionInfo> _countryCodesMapping = new Dictionary<string, RegionInfo>();

        /// <summary>
        /// 缓存文件跟目录
        /// </summary>
        private string _cacheRoot;
        /// <summary>
        /// 当前设备的缓存文件
        /// </summary>
        private string CacheFilePath = "";
        /// <summary>
        /// 缓存文件相对路径
        /// </summary>
        private static readonly string MAPCACHEFILEPATH = "MapCache.plist";
        /// <summary>
        /// Map 数据缓存
        /// </summary>
        private Dictionary<string, Object> MapDataDic;

        /// <summary>
        /// 数据是否被修改过
        /// </summary>
        private bool isChanged;

        /// <summary>
        /// 针对单例模式时还是单线程编写
        /// </summary>
        private static MapCacheManager _instance;

        public static MapCacheManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MapCacheManager();
            }

            return _instance;
        }

        private string Lang = "";
    }
}
