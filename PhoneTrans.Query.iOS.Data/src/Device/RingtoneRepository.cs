/*
 * Builds the device's ringtone list by copying two ringtone plists from the phone into the local
 * temp folder, parsing each entry into a Track, and checking the ringtone file on the device for
 * existence, creation time and size. GetRingtoneList drives the flow: it loads the device's media
 * tracks once into a TrackRepository, then calls CopyFileToTemp and ReadPlistData for the synced
 * plist and then the purchased plist. The loaded tracks serve two purposes: they supply the DBId
 * for matching plist entries, and they become the result when neither plist yields a ringtone.
 */
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

namespace PhoneTrans.Query.iOS.Data.Device
{
    class RingtoneRepository
    {
        private const string ringtonePlistDevicePath = "/iTunes_Control/iTunes/Ringtones.plist";
        private const string purchasedRingtonePlistDevicePath = "/Purchases/Ringtones.plist";
        private string _deviceNumber;
        /// <summary>
        /// Created by the first GetRingtoneList call and reused afterwards, so later calls see the
        /// track data loaded at that time.
        /// </summary>
        private TrackRepository _trackRepository;

        public RingtoneRepository(string deviceNumber)
        {
            _deviceNumber = deviceNumber;
        }

        public List<Track> GetRingtoneList()
        {
            List<Track> ret = new List<Track>();

            if (_trackRepository == null)
            {
                _trackRepository = new TrackRepository();
                // ReadPlistData reads SourceTracks from this repository, so it must be loaded
                // before any plist is parsed.
                _trackRepository.InitDeviceMediaData(CIPodManager.getInstance().GetCIPodByKey(_deviceNumber));
            }

            // Synced entries come first and purchased ones follow; a ringtone listed in both
            // plists appears twice, because nothing de-duplicates them.
            ret.AddRange(ReadPlistData(CopyFileToTemp(ringtonePlistDevicePath)));

            ret.AddRange(ReadPlistData(CopyFileToTemp(purchasedRingtonePlistDevicePath)));
            //后备数据中plist 文件不包含已购买的铃声信息，所以需要从track里面获取
            if(ret.Count==0)
            {
                // Runs only when both plists gave nothing, for example when the files are missing
                // or have no Ringtones key; the null-conditional covers a SourceTracks that was
                // set to null.
                var tempRingtoneList = _trackRepository.SourceTracks?.FindAll(p => p.MediaType == MediaType.Ringtones && p.FileIsExist);
                if(tempRingtoneList!=null)
                {
                    ret.AddRange(tempRingtoneList);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns a new local path under the temp Ringtone folder even when the device file does
        /// not exist, so the caller must check whether a file was actually written; an empty string
        /// means the device was not found.
        /// </summary>
        private string CopyFileToTemp(string sourcePath)
        {
            string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Ringtone");
            System.IO.Directory.CreateDirectory(tempPath);
            // The 32-digit hex GUID name keeps repeated calls from overwriting each other's
            // copies.
            string destPath = System.IO.Path.Combine(tempPath, Guid.NewGuid().ToString("N"));
            IPod device = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);
            if (device == null) return "";
            if (device.FileSystem.FileExists(sourcePath))
                device.FileSystem.CopyFileFromDevice(sourcePath, destPath);
            return destPath;
        }

        /// <summary>
        /// Returns an empty list when the file is missing, is not a dictionary, or has no non-empty
        /// Ringtones dictionary. Each key of that dictionary is the ringtone's file name on the
        /// device, and each value is its property dictionary.
        /// </summary>
        private List<Track> ReadPlistData(string filePath)
        {

            List<Track> ringtonesList = new List<Track>();
            if (filePath.IsExistsFile())
            {
                Dictionary<string, object> dict = PListReadWrite.readPlist(filePath) as Dictionary<string, object>;
                if (dict != null && dict.ContainsKey("Ringtones"))
                {
                    Dictionary<string, object> ringtoneInfo = dict["Ringtones"] as Dictionary<string, object>;
                    if (ringtoneInfo != null && ringtoneInfo.Count > 0)
                    {
                        // These are the candidates for the DBId match; reading SourceTracks also
                        // removes tracks whose files are flagged missing.
                        var trackList = _trackRepository.SourceTracks.FindAll(p => p.MediaType == MediaType.Ringtones && p.FileIsExist).ToList();
                        int noExistsRingtoneCount = 0;
                        IPod device = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);
                        foreach (string key in ringtoneInfo.Keys)
                        {
                            Dictionary<string, object> ringtoneKeyInfo = (Dictionary<string, object>)ringtoneInfo[key];
                            if (ringtoneKeyInfo != null)
                            {
                                Track track = new Track();
                                foreach (KeyValuePair<string, object> item in ringtoneKeyInfo)
                                {
                                    // Property names are compared in lower case, so Name and name
                                    // both map to Title.
                                    if (item.Key.ToLower() == "album")
                                    {
                                        track.Album = item.Value != null ? (string)item.Value : "";
                                    }
                                    else if (item.Key.ToLower() == "artist")
                                    {
                                        track.Artist = item.Value != null ? (string)item.Value : "";
                                    }
                                    else if (item.Key.ToLower() == "guid")
                                    {
                                        track.GUID = item.Value != null ? (string)item.Value : "";
                                    }
                                    else if (item.Key.ToLower() == "genre")
                                    {
                                        track.Genre = item.Value != null ? (string)item.Value : "";
                                    }
                                    else if (item.Key.ToLower() == "name")
                                    {
                                        track.Title = item.Value != null ? (string)item.Value : "";
                                    }
                                    else if (item.Key.ToLower() == "pid")
                                    {
                                        track.PersistentID = item.Value != null ? item.Value.ToString() : "";
                                    }
                                    else if (item.Key.ToLower() == "purchased")//针对自己购买的铃声路径
                                    {
                                        // The Purchased flag selects the device folder: false
                                        // gives /iTunes_Control/Ringtones/ plus the key, and true
                                        // gives /Purchases/ plus the key.
                                        track.IsPurchaseFile = item.Value != null ? (bool)item.Value : false;
                                        if (track.IsPurchaseFile == false)
                                            track.FilePath = "/iTunes_Control/Ringtones/" + key;
                                        else
                                            track.FilePath = "/Purchases/" + key;
                                        if (device.FileSystem.FileExists(track.FilePath))
                                        {
                                            long femaleDt = device.iPhoneObject.GetFileCreateTime(track.FilePath);
                                            // This date is provisional; when the file is later
                                            // found at the drive-letter path, the assignment
                                            // further down replaces it.
                                            track.DateAdded = new IPodDateTime((uint)femaleDt);
                                        }
                                    }
                                    else if(item.Key.ToLower()=="total time")
                                    {
                                        uint totolTime = 0;
                                        // A missing or non-numeric value leaves the length at 0.
                                        uint.TryParse(item.Value?.ToString(),out totolTime);
                                        track.Length = new IPodTrackLength(totolTime);
                                    }
                                }
                                // Entries without a Purchased key still get the synced ringtone
                                // folder as their path.
                                if (!ringtoneKeyInfo.ContainsKey("Purchased"))//暂无这个字段，官方数据也是这样
                                {
                                    track.FilePath = "/iTunes_Control/Ringtones/" + key;
                                }
                               
                                // This is a substring match, not equality: any loaded track whose
                                // path occurs inside the built path counts, and the first such
                                // track supplies the DBId.
                                Track ts = trackList.FirstOrDefault(p => track.FilePath.Contains(p.FilePath));
                                if (ts != null)
                                {
                                    track.DBId = ts.DBId;
                                }

                                track.MediaType = MediaType.Ringtones;

                                // The existence and size checks use this drive-letter-prefixed
                                // path with forward slashes, while the date lookup below uses the
                                // bare device path.
                                string ringPath = device.DriveLetter + track.FilePath.Replace("\\", "/");
                                if (device.FileSystem.FileExists(ringPath))
                                {
                                    track.FileIsExist = true;
                                    try
                                    {
                                        string dt = device.iPhoneObject.GetFileCreateTime(track.FilePath).ToString();
                                        if (!string.IsNullOrEmpty(dt))
                                        {
                                            // Drops the last nine decimal digits, so a value
                                            // printed as 1600000000123456789 becomes 1600000000. A
                                            // string of nine digits or fewer makes the parse
                                            // throw; the catch logs it and the earlier date stays.
                                            long femaleDt = long.Parse(dt.Substring(0, dt.Length-9));
                                            track.DateAdded = new IPodDateTime((uint)femaleDt, device.DeviceInfo.TimeZoneOffsetFromUTC, true);
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                        Trace.TraceError("convert ringtone date exception:" + ex.ToString());
                                    }
                                    try
                                    {
                                        long ringSize = device.iPhoneObject.GetFileSize(ringPath);
                                        track.FileSize = new IPodTrackSize((uint)ringSize);
                                        // The track is added only after its size is read, so a
                                        // size failure drops the ringtone while a date failure
                                        // does not.
                                        ringtonesList.Add(track);
                                    }
                                    catch(Exception ex)
                                    {
                                        Trace.TraceError("convert ringtone size exception:" + ex.ToString());
                                    }
                                    
                                }
                                else
                                {
                                    noExistsRingtoneCount++;
                                    // Ringtones whose files are not found are left out of the
                                    // result.
                                    track.FileIsExist = false;
                                }
                            }
                        }
                    }
                }
            }
            return ringtonesList;
        }
    }
}
