/*
 * Holds the conversion preferences: video format, auto-size, audio format and quality. It fills
 * them from one of two sources. The first constructor reads a binary plist kept in a folder under
 * the device's control path: it copies the plist to a local temp file and parses it there. The
 * second constructor maps a settings dictionary supplied by the caller. The two sources use
 * different keys and keywords. Any value that is missing or cannot be parsed keeps its field
 * default. CreateConfigFile writes a new plist locally, replaces the device copy with it, and then
 * removes the local file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Utilities.Plist;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Converter.DeviceConfig
{
    public class ConfigPlist
    {
        /// <summary>
        /// May be null. The first constructor then leaves both paths empty and skips parsing, so
        /// every value keeps its default.
        /// </summary>
        private IPod ipod;
        private readonly string ConfigName = "calriVioConvertConfig.plist";
        private readonly string DeviceConfigPath = "calriVioConfig";
        /// <summary>
        /// configDevicePath is the plist's location on the device, and configLocalPath is its temp
        /// copy on the computer. Both stay empty when the pod is null. With the dictionary
        /// constructor they stay empty until CreateConfigFile builds them.
        /// </summary>
        private string configDevicePath = "";
        private string configLocalPath = "";


        /// <summary>
        /// Together, the field defaults (MPEG4, auto-size on, AAC, HighQuality) are the result when
        /// no configuration is found.
        /// </summary>
        private MediaFormatEnum _mediaFormat = MediaFormatEnum.MPEG4;
        public MediaFormatEnum MediaFormat
        {
            get
            {
                return _mediaFormat;
            }
            set
            {
                _mediaFormat = value;
            }
        }

        private bool _autoSize = true;
        public bool AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                _autoSize = value;
            }
        }

        private MediaFormatEnum _audioFormat = MediaFormatEnum.AAC;
        public MediaFormatEnum AudioFormat
        {
            get
            {
                return _audioFormat;
            }
            set
            {
                _audioFormat = value;
            }
        }

        /// <summary>
        /// This class sets these flags only through their setters. Parsing signals "do not convert"
        /// through the noMediaConvert and noAudiaConvert formats instead.
        /// </summary>
        private bool _mediaNoConvert = false;
        public bool MediaNoConvert
        {
            get
            {
                return _mediaNoConvert;
            }
            set
            {
                _mediaNoConvert = value;
            }
        }

        private bool _audioNoConvert = false;
        public bool AudioNoConvert
        {
            get
            {
                return _audioNoConvert;
            }
            set
            {
                _audioNoConvert = value;
            }
        }

        private QualityTypeEnum _quality = QualityTypeEnum.HighQuality;
        public QualityTypeEnum Quality
        {
            get
            {
                return _quality;
            }
            set
            {
                _quality = value;
            }
        }

        public ConfigPlist(IPod pod)
        {
            ipod = pod;
            if (ipod != null)
            {
                BuildConfigPaths();

                // Runs only after both paths are fully built, because parsing copies from the
                // device path to the local path.
                ParseConfigFile();
            }
        }

        /// <summary>
        /// Touches no file and sets no path. The values come only from setDict, and ipod is just
        /// stored.
        /// </summary>
        public ConfigPlist(IPod pod, Dictionary<string, object> setDict)
        {
            ipod = pod;
            ParseConfigFile(setDict);
        }

        /// <summary>
        /// 创建设备plist配置文件
        /// </summary>
        public void CreateConfigFile(MediaFormatEnum ConvertFormat, bool AutoSize, MediaFormatEnum AudioFormat, QualityTypeEnum Quality)
        {
            // Layout: the root dictionary has one key, "calriVioConvertConfig", that wraps the four
            // settings. ParseConfigFile looks for the same key.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> subdict = new Dictionary<string, object>();
            // Enum names are written as text so they round-trip through the lower-case Contains
            // checks in ParseConfigFile. For example, MPEG4 is written as "MPEG4", read back as
            // "mpeg4" and mapped to MPEG4 again. The parameters shadow the properties, so this
            // object's own values are not changed.
            subdict.Add("MediaFormat", ConvertFormat.ToString());
            subdict.Add("AutoSize", AutoSize);
            subdict.Add("AudioFormat", AudioFormat.ToString());
            subdict.Add("Quality", Quality.ToString());

            dict.Add("calriVioConvertConfig", subdict);
            // With a pod, the file is always written locally first. It reaches the device only
            // when the local file is non-empty. Without a pod there is no path and nothing is
            // written.
            if (configLocalPath == "" && ipod != null)
            {
                BuildConfigPaths();
            }
            if (configLocalPath != "")
            {
                PListReadWrite.writeBinary(dict, configLocalPath);
            }

            if (ipod != null)
            {
                FileInfo Config = new FileInfo(configLocalPath);
                if (Config.Exists && Config.Length > 0)
                {
                    // Any existing device copy is deleted before the new file is copied over it.
                    if (ipod.FileSystem.FileExists(configDevicePath))
                    {
                        ipod.FileSystem.DeleteFile(configDevicePath);
                    }
                    ipod.FileSystem.CopyFileToDevice(configLocalPath, configDevicePath);

                    // A failed delete is ignored and leaves the temp copy in place. The next parse
                    // overwrites it.
                    try
                    {
                        File.Delete(configLocalPath);
                    }
                    catch
                    {
                    }
                }
            }
            GC.Collect();
        }

        private void BuildConfigPaths()
        {
            // The folder is created on the device before the file name is appended, so the
            // later CopyFileToDevice has a parent folder to write into.
            configDevicePath = Path.Combine(ipod.FileSystem.IPodControlPath, DeviceConfigPath);
            if (!(ipod.FileSystem.DirectoryExists(configDevicePath)))
            {
                ipod.FileSystem.CreateDirectory(configDevicePath);
            }
            // Path.Combine joins with backslashes on Windows, so the device path is normalised
            // to forward slashes.
            configDevicePath = Path.Combine(configDevicePath, ConfigName).Replace("\\", "/");

            configLocalPath = Path.Combine(ipod.Session.TempFilesPath, DeviceConfigPath);
            if (!(Directory.Exists(configLocalPath)))
            {
                Directory.CreateDirectory(configLocalPath);
            }
            configLocalPath = Path.Combine(configLocalPath, ConfigName);
        }

        /// <summary>
        /// 解析plist配置文件
        /// </summary>
        private void ParseConfigFile()
        {
            // If the device has no plist, nothing changes and the defaults stay.
            if (ipod.FileSystem.FileExists(configDevicePath))
            {
                ipod.FileSystem.CopyFileFromDevice(configDevicePath, configLocalPath);

                if (File.Exists(configLocalPath))
                {
                    try
                    {
                        // A plist whose root is not a dictionary makes this cast throw. The outer
                        // catch swallows it, and the values stay as they were.
                        Dictionary<string, object> plist = (Dictionary<string, object>)PListReadWrite.readPlist(configLocalPath);
                        Dictionary<string, object> valueDict = null;
                        if (plist != null && plist.Count > 0)
                        {
                            if (plist.ContainsKey("calriVioConvertConfig"))
                            {
                                valueDict = (Dictionary<string, object>)plist["calriVioConvertConfig"];
                            }

                            if (valueDict != null && valueDict.Count > 0)
                            {
                                string tagtype = "";
                                if (valueDict.ContainsKey("MediaFormat"))
                                {
                                    tagtype = valueDict["MediaFormat"].ToString().ToLower();
                                    Trace.TraceInformation(string.Format("Config'MediaFormat is {0}", tagtype));
                                    // Matching is by substring, checked in order. A value that
                                    // contains both "mpeg4" and "h264" picks MPEG4. Unrecognised
                                    // text falls back to MPEG4.
                                    if (tagtype.Contains("mpeg4"))
                                    {
                                        MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MPEG4;
                                    }
                                    else if (tagtype.Contains("h264"))
                                    {
                                        MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.H264;
                                    }
                                    else if (tagtype.Contains("nomediaconvert"))
                                    {
                                        MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.noMediaConvert;
                                    }
                                    else
                                    {
                                        MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MPEG4;
                                    }
                                }
                                // A missing key resets AutoSize to true. A value that
                                // Convert.ToBoolean rejects keeps the previous value.
                                if (valueDict.ContainsKey("AutoSize"))
                                {
                                    try
                                    {
                                        AutoSize = Convert.ToBoolean(valueDict["AutoSize"]);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    AutoSize = true;
                                }
                                if (valueDict.ContainsKey("AudioFormat"))
                                {
                                    tagtype = valueDict["AudioFormat"].ToString().ToLower();
                                    Trace.TraceInformation(string.Format("Config'AudioFormat is {0}", tagtype));
                                    // "aac" is tested before "mp". The written name
                                    // "noAudiaConvert" lowers to "noaudiaconvert", which contains
                                    // neither, so it reaches its own branch. MP is written as "MP"
                                    // and matches "mp".
                                    if (tagtype.Contains("aac"))
                                    {
                                        AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.AAC;
                                    }
                                    else if (tagtype.Contains("mp"))
                                    {
                                        AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MP;
                                    }
                                    else if (tagtype.Contains("noaudiaconvert"))
                                    {
                                        AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.noAudiaConvert;
                                    }
                                    else
                                    {
                                        AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.AAC;
                                    }
                                }

                                if (valueDict.ContainsKey("Quality"))
                                {
                                    tagtype = valueDict["Quality"].ToString().ToLower();
                                    Trace.TraceInformation(string.Format("Config'Quality is {0}", tagtype));
                                    // "highquality" and "lowquality" are the lowered enum names
                                    // that CreateConfigFile writes. Anything else means
                                    // HighQuality.
                                    if (tagtype.Contains("highquality"))
                                    {
                                        Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.HighQuality;
                                    }
                                    else if (tagtype.Contains("lowquality"))
                                    {
                                        Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.LowQuality;
                                    }
                                    else
                                    {
                                        Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.HighQuality;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // The device file existed, but the local copy was not produced, so the values
                    // keep their defaults.
                    Trace.TraceInformation(string.Format("local catch file {0} exsit state is {1}", configLocalPath, false));
                }
            }
        }

        /// <summary>
        /// 解析plist配置文件
        /// </summary>
        private void ParseConfigFile(Dictionary<string, object> setDict)
        {
            try
            {
                if (setDict != null)
                {
                    string tagtype = "";
                    // The caller's dictionary must use this exact key spelling. The keywords also
                    // differ from the device plist: "ignore" means no conversion.
                    if (setDict.ContainsKey("VideoForamt"))
                    {
                        tagtype = setDict["VideoForamt"].ToString().ToLower();
                        Trace.TraceInformation(string.Format("Config'MediaFormat is {0}", tagtype));
                        if (tagtype.Contains("mpeg4"))
                        {
                            MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MPEG4;
                        }
                        else if (tagtype.Contains("h264"))
                        {
                            MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.H264;
                        }
                        else if (tagtype.Contains("ignore"))
                        {
                            MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.noMediaConvert;
                        }
                        else
                        {
                            MediaFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MPEG4;
                        }
                    }

                    if (setDict.ContainsKey("AudioFormat"))
                    {
                        tagtype = setDict["AudioFormat"].ToString().ToLower();
                        Trace.TraceInformation(string.Format("Config'AudioFormat is {0}", tagtype));
                        if (tagtype.Contains("aac"))
                        {
                            AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.AAC;
                        }
                        else if (tagtype.Contains("mp3"))
                        {
                            AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.MP;
                        }
                        else if (tagtype.Contains("ignore"))
                        {
                            AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.noAudiaConvert;
                        }
                        else
                        {
                            AudioFormat = calriVio.Core.iPhoneData.Converter.MediaEntity.MediaFormatEnum.AAC;
                        }
                    }

                    // "normal" maps to LowQuality. Anything other than "highquality" or "normal"
                    // means HighQuality.
                    if (setDict.ContainsKey("VideoAndAudioQuality"))
                    {
                        tagtype = setDict["VideoAndAudioQuality"].ToString().ToLower();
                        Trace.TraceInformation(string.Format("Config'Quality is {0}", tagtype));
                        if (tagtype.Contains("highquality"))
                        {
                            Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.HighQuality;
                        }
                        else if (tagtype.Contains("normal"))
                        {
                            Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.LowQuality;
                        }
                        else
                        {
                            Quality = calriVio.Core.iPhoneData.Converter.MediaEntity.QualityTypeEnum.HighQuality;
                        }
                    }

                    // Here the auto-size flag comes from "SetImportImageSize". The rules are the
                    // same as the device plist's: a missing key gives true, and an unconvertible
                    // value keeps the previous one.
                    if (setDict.ContainsKey("SetImportImageSize"))
                    {
                        try
                        {
                            AutoSize = Convert.ToBoolean(setDict["SetImportImageSize"]);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        AutoSize = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Values assigned before the failure stay set, and
                // the rest keep their defaults.
                Trace.TraceInformation("ParseConfigFile Exception:" + ex.ToString());
            }
        }
    }
}
