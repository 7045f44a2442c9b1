/*
 * Static helpers for device setup. They read a file's version, find and create a Backup folder for
 * the current user, fill a device info object's capability flags from the device configuration,
 * and read an integer offset for an iTunes version from a resource file. Both GetCigOffset
 * overloads pass the Backup folder to InitResource, read the "iTunes" section of the file it
 * returns, and then delete that file, so each call works on a fresh copy.
 */
using System;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.iDeviceConfig;
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Transfer.Util;
using calriVio.Core.iPhoneData.Converter.MediaEntity;

namespace calriVio.Core.iPhoneData.Util
{
    public class GlobalTools
    {
        /// <summary>
        /// Get the version from file
        /// </summary>
        /// <param name="FilePath">file full path</param>
        /// <returns>Version Num</returns>
        public static string GetFileVersion(string FilePath)
        {
            // Returns "" when the file is missing. FileVersion itself can be null when the file
            // has no version resource.
            string VersionNum = "";
            if (System.IO.File.Exists(FilePath))
            {
                VersionNum = System.Diagnostics.FileVersionInfo.GetVersionInfo(FilePath).FileVersion;
            }
            return VersionNum;
        }

        public static string GetAppDataTempPath()
        {
            string filePath = "";

            //Get the backup folder under the current user's application data folder
            calriVio.Utilities.RegistryOperation.Register rw = new Utilities.RegistryOperation.Register(
                @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\",
                Utilities.RegistryOperation.RegDomain.CURRENT_USER);
            // Reads the AppData value under the current user's Shell Folders key, falling back to
            // %TEMP% when the key or the value is missing. Every branch ends in
            // <base>\calriVio\Backup.
            if (rw.IsSubKeyExist())
            {
                object objPath = rw.ReadRegeditKey("AppData");
                if (objPath != null)
                {
                    filePath = System.IO.Path.Combine(objPath.ToString(), "calriVio");
                    filePath = System.IO.Path.Combine(filePath, "Backup");
                }
                else
                {
                    // The TEMP environment variable must exist; if it does not, the indexer
                    // returns null and ToString throws.
                    filePath = System.IO.Path.Combine(Environment.GetEnvironmentVariables()["TEMP"].ToString(), "calriVio");
                    filePath = System.IO.Path.Combine(filePath, "Backup");
                }
            }
            else
            {
                filePath = System.IO.Path.Combine(Environment.GetEnvironmentVariables()["TEMP"].ToString(), "calriVio");
                filePath = System.IO.Path.Combine(filePath, "Backup");
            }

            // The folder is created on any call that finds it missing, so callers can write into
            // it right away.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            return filePath;
        }

        internal static void GetiPodFamilyProperty(IPhoneDeviceInfo iDeviceInfo)
        {
            //get property from xml
            Dictionary<string, long> configValue;
            Dictionary<string, MediaFormat> iTmpMediaformat;
            // Looks up the device by ProType and returns its class entry, together with the value
            // table and the media format table that the entry indexes into.
            iDeviceClass _class = iDeviceConfigManager.Instance.Query(
                  iDeviceInfo.ProType, out configValue, out iTmpMediaformat);

            // Most fields of the chosen media format are keys into configValue rather than values,
            // and a missing key throws KeyNotFoundException. The format's propertyArray holds
            // support bits: bit 0 is MP3, bit 1 AAC, bit 2 MPEG4 and bit 3 H264.
            DeviceEntity iEntity = new DeviceEntity
            {
                AudioMaxBitrate = configValue[iTmpMediaformat[_class.mediaformatIndex].AudioMaxBitrate],
                H264AudioFormat = (MediaFormatEnum)iTmpMediaformat[_class.mediaformatIndex].H264AudioFormat,
                H264AudioMaxBitrate = configValue[iTmpMediaformat[_class.mediaformatIndex].H264AudioMaxBitrate],
                H264VideoMaxBitrate = configValue[iTmpMediaformat[_class.mediaformatIndex].H264VideoMaxBitrate],
                IsSupportMP3 = Convert.ToBoolean(iTmpMediaformat[_class.mediaformatIndex].propertyArray & 0x1),
                IsSupportAAC = Convert.ToBoolean((iTmpMediaformat[_class.mediaformatIndex].propertyArray >> 1) & 0x1),
                IsSupportMPEG4 = Convert.ToBoolean((iTmpMediaformat[_class.mediaformatIndex].propertyArray >> 2) & 0x1),
                IsSupportH264 = Convert.ToBoolean((iTmpMediaformat[_class.mediaformatIndex].propertyArray >> 3) & 0x1),
                MPEG4AudioFormat = (MediaFormatEnum)iTmpMediaformat[_class.mediaformatIndex].MPEG4AudioFormat,
                MPEG4AudioMaxBitrate = configValue[iTmpMediaformat[_class.mediaformatIndex].MPEG4AudioMaxBitrate],
                MPEG4VideoMaxBitrate = configValue[iTmpMediaformat[_class.mediaformatIndex].MPEG4VideoMaxBitrate],
                ScreenHeight = (int)configValue[iTmpMediaformat[_class.mediaformatIndex].ScreenHeight],
                ScreenWidth = (int)configValue[iTmpMediaformat[_class.mediaformatIndex].ScreenWidth],
                VideoMaxWidth = (int)configValue[iTmpMediaformat[_class.mediaformatIndex].VideoMaxWidth],
                VideoMaxHeight = (int)configValue[iTmpMediaformat[_class.mediaformatIndex].VideoMaxHeight]
            };
            iDeviceInfo.iDeviceEntity = iEntity;
            // Class propertyArray bits: bit 1 set means IsNoSaveCDB is false, since the flag is
            // inverted. Bits 2 to 6 map to iTunes U, video, HEIC, Shuffle and ISIOS5Sync, and bit
            // 0 is not read. Example: 0x0C sets iTunes U and video; bit 1 is clear, so IsNoSaveCDB
            // is true.
            iDeviceInfo.IsNoSaveCDB = !Convert.ToBoolean((_class.propertyArray >> 1) & 0x1);
            iDeviceInfo.IsSupportiTunesU = Convert.ToBoolean((_class.propertyArray >> 2) & 0x1);
            iDeviceInfo.IsSupportVideo = Convert.ToBoolean((_class.propertyArray >> 3) & 0x1);
            iDeviceInfo.isSupportHEIC = Convert.ToBoolean((_class.propertyArray >> 4) & 0x1);
            iDeviceInfo.IsShuffle = Convert.ToBoolean((_class.propertyArray >> 5) & 0x1);
            iDeviceInfo.ISIOS5Sync = Convert.ToBoolean((_class.propertyArray >> 6) & 0x1);
            iDeviceInfo.LatestVersion = _class.LatestVersion;
            iDeviceInfo.FriendlyName = _class.friendlyname;
            iDeviceInfo.FamilyIndex = _class.index;
        }

        /// <summary>
        /// GetCigOffset for the installed iTunes version
        /// </summary>
        public static int GetCigOffset()
        {
            int iOffset = 0;
            string filepath, sharefolderpath;
            // The lookup key is the installed iTunes version string in the "iTunes" section.
            // iOffset stays 0 when InitResource returns false.
            if (UtilTools.InitResource(GetAppDataTempPath(), out filepath, out sharefolderpath))
            {
                string iTunesVer = AppleComponentSupport.AppleComponentSupportManager.Instance().ITunesVersionStr;
                UtilTools.GetIniValue(filepath, "iTunes", iTunesVer, out iOffset);
            }
            // filepath is the out value from InitResource, and the file is deleted whether or not
            // the read succeeded.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
            return iOffset;
        }

        /// <summary>
        /// GetCigOffset with private iTunes version
        /// </summary>
        public static int GetCigOffset(string iTunesVer)
        {
            int iOffset = 0;
            string filepath, sharefolderpath;
            if (UtilTools.InitResource(GetAppDataTempPath(), out filepath, out sharefolderpath))
            {
                // Same lookup as the parameterless overload, but keyed by the caller's version
                // string, so the installed iTunes version is never queried.
                UtilTools.GetIniValue(filepath, "iTunes", iTunesVer, out iOffset);
            }
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
            return iOffset;
        }
    }
}
