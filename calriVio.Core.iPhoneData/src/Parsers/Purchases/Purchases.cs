/*
 * Turns the store-purchase record files on a connected device into Track objects and collects them
 * in a PurchasesInfo. GetPurchases takes the .plist entries from the operation's file list and
 * passes each to ReadTrackPlist. ReadTrackPlist copies the file into the session temp folder,
 * parses it and maps its keys onto a Track. GetPurchases keeps only tracks whose titles it has not
 * seen yet. CheckForUpdate compares the device's StorePurchasesInfo.plist edit time with a
 * caller's last update time, so a caller can decide whether to scan again.
 */
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneConnector;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows;
using System.IO;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Parsers.Purchases
{
    public class Purchases
    {
        private IPod _iPod;
        /// <summary>
        /// Set by the one-argument constructor and again by GetPurchases. The three-argument
        /// constructor leaves it null, so CheckForUpdate returns false until GetPurchases has run.
        /// </summary>
        private IPhone iPhone;
        private PurchasesInfo _pInfo;
        /// <summary>
        /// Supplies the device file list that GetPurchases scans. Without it GetPurchases returns
        /// null.
        /// </summary>
        private PurchaseOperation _operation;
        public Purchases(IPod iPod)
        {
            _iPod = iPod;
            iPhone = _iPod.iPhoneObject;
        }
        /// <summary>
        /// Used when purchases are read. A caller-supplied PurchasesInfo is filled in place, so
        /// tracks it already holds are kept and act as duplicates for the title check.
        /// </summary>
        public Purchases(IPod iPod, PurchasesInfo pInfo, PurchaseOperation purchaseOperation)
        {
            _iPod = iPod;
            _pInfo = pInfo;
            _operation = purchaseOperation;
        }

        public PurchasesInfo GetPurchases()
        {
            if (_pInfo == null)
            {
                _pInfo = new PurchasesInfo();
            }
            // _pInfo has already been created at this point, so it stays allocated even when this
            // returns null because the device or the operation is missing.
            if (_iPod == null || _operation == null)
            {
                return null;
            }
            iPhone = _iPod.iPhoneObject;
            if (_operation.FileList != null && _operation.FileList.Count > 0)
            {
                // Only entries whose name ends in ".plist" with that exact lowercase suffix and a
                // size above zero are read. Empty record files are skipped without being copied.
                var list = _operation.FileList.FindAll(f => { return f.Name.EndsWith(".plist") && f.Size > 0; });
                // One try surrounds the whole loop. An exception from one file ends the scan, the
                // remaining files are not read, and tracks already added stay in the list.
                try
                {
                    foreach (var item in list)
                    {
                        Track track = ReadTrackPlist(item.Name, item.Path);
                        if (track != null)
                        {
                            // Titles are compared exactly. A second purchase with the same title
                            // is dropped even when its artist or album differs.
                            if (_pInfo.PurchasesTracks.Find(p => { return p.Title == track.Title; }) == null)
                            {
                                _pInfo.PurchasesTracks.Add(track); //Add Track
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                }
                // This only ever sets the flag to true. An info object passed in with HasPurchases
                // already true keeps that value even if no tracks are found.
                if (_pInfo.PurchasesTracks.Count > 0)
                {
                    _pInfo.HasPurchases = true;
                }
            }
            return _pInfo;
        }

        private Track ReadTrackPlist(string fileName, string filePath)
        {
            // The temp name is the device file name alone. Two device files with the same name
            // therefore overwrite the same local copy.
            string tempPath = Path.Combine(_iPod.Session.TempFilesPath, fileName);
            _iPod.FileSystem.CopyFileFromDevice(filePath, tempPath);
            // If the copy left no local file, no Track is built and null is returned.
            if (File.Exists(tempPath))
            {
                Dictionary<string, object> Item = null;
                try
                {
                    // The root of the plist must be a dictionary. Any other root type fails the
                    // cast, lands in the catch and makes the method return null.
                    Item = (Dictionary<string, object>)PListReadWrite.readPlist(tempPath);
                }
                catch
                {
                    Item = null;
                    Trace.TraceInformation("Read Purchases.plist File Is Error.");
                }
                if (Item != null)
                {
                    Track track = new Track();
                    // itemName is the one required key. A record without it yields null, so it
                    // never reaches the purchase list. A key present with a null value gives an
                    // empty title instead.
                    if (Item.ContainsKey("itemName"))
                    {
                        track.Title = Item["itemName"] != null ? (string)Item["itemName"] : "";
                    }
                    else
                    {
                        return null;
                    }
                    if (Item.ContainsKey("artistName"))
                    {
                        track.Artist = Item["artistName"] != null ? (string)Item["artistName"] : "";
                    }

                    if (Item.ContainsKey("playlistArtistName"))
                    {
                        track.AlbumArtist = Item["playlistArtistName"] != null ? (string)Item["playlistArtistName"] : "";
                    }
                    if (Item.ContainsKey("playlistName"))
                    {
                        track.Album = Item["playlistName"] != null ? (string)Item["playlistName"] : "";
                    }
                    if (Item.ContainsKey("genre"))
                    {
                        track.Genre = Item["genre"] != null ? (string)Item["genre"] : "";
                    }
                    if (Item.ContainsKey("asset-info"))
                    {
                        Dictionary<string, object> assetInfo = null;
                        try
                        {
                            assetInfo = (Dictionary<string, object>)Item["asset-info"];
                        }
                        catch
                        {
                            assetInfo = null;
                        }
                        if (assetInfo != null && assetInfo.ContainsKey("file-size"))
                        {
                            try
                            {
                                // The unboxing cast needs a boxed long. A value of another type
                                // throws, the empty catch swallows it and the track keeps its
                                // default size.
                                long size = assetInfo["file-size"] != null ? (long)assetInfo["file-size"] : 0L;
                                track._fileSize = new IPodTrackSize((uint)size);
                            }
                            catch
                            { }
                        }
                    }
                    if (Item.ContainsKey("duration"))
                    {
                        try
                        {
                            // Like file-size, duration must be a boxed long. Otherwise the track
                            // length is left unset.
                            long duration = Item["duration"] != null ? (long)Item["duration"] : 0L;
                            track._trackLength = new IPodTrackLength((uint)duration);
                        }
                        catch
                        { }
                    }
                    // mediaAssetFilename and artworkAssetFilename are kept as paths relative to
                    // the device drive under "Purchases". They are checked against DriveLetter to
                    // set FileIsExist and the artwork path. A failed cast here skips the rest of
                    // this block.
                    if (Item.ContainsKey("com.apple.iTunesStore.downloadInfo"))
                    {
                        try
                        {
                            Dictionary<string, object> iTunesStoreInfo = (Dictionary<string, object>)Item["com.apple.iTunesStore.downloadInfo"];
                            if (iTunesStoreInfo.ContainsKey("mediaAssetFilename"))
                            {
                                track.FilePath = Path.Combine("Purchases", (string)iTunesStoreInfo["mediaAssetFilename"]);
                                if (_iPod.FileSystem.FileExists(Path.Combine(_iPod.FileSystem.DriveLetter, track.FilePath)))
                                {
                                    track.FileIsExist = true;
                                }
                            }
                            if (iTunesStoreInfo.ContainsKey("artworkAssetFilename"))
                            {
                                string art = Path.Combine("Purchases", (string)iTunesStoreInfo["artworkAssetFilename"]);
                                if (_iPod.FileSystem.FileExists(Path.Combine(_iPod.FileSystem.DriveLetter, art)))
                                {//Art
                                    // The artwork path is set only when the file exists, so a null
                                    // PurchasesArtworkPath means no usable artwork was found.
                                    track.PurchasesArtworkPath = art;
                                }
                            }
                        }
                        catch
                        { }
                    }
                    string kind = "";
                    if (Item.ContainsKey("kind"))
                    {
                        kind = Item["kind"] != null ? (string)Item["kind"] : "";
                    }
                    // The three exact matches are compared after lowercasing. The substring checks
                    // below use kind as read, so they are case-sensitive. Their order matters:
                    // "tone" wins over "movie", which wins over "tv". For example, "ringtone"
                    // gives Ringtone and "feature-movie" gives Video.
                    switch (kind.ToLower())
                    {
                        case "song":
                            track.MediaType = MediaType.Audio;
                            break;
                        case "book":
                            track.MediaType = MediaType.Audiobook;
                            break;
                        case "music-video":
                            track.MediaType = MediaType.MusicVideo;
                            break;
                        default:
                            if (kind.Contains("tone"))
                            {
                                track.MediaType = MediaType.Ringtone;
                            }
                            else if (kind.Contains("movie"))
                            {
                                track.MediaType = MediaType.Video;
                            }
                            else if (kind.Contains("tv"))
                            {
                                track.MediaType = MediaType.TVShow;
                            }
                            else if (track.FilePath != null)
                            {
                                string fileExtension = Path.GetExtension(track.FilePath);
                                // The extension comparison is case-sensitive. ".MP4" falls to the
                                // default and is treated as Audio, as is any unlisted extension.
                                switch (fileExtension)
                                {
                                    case ".mp3":
                                    case ".m4a":
                                        track.MediaType = MediaType.Audio;
                                        break;
                                    case ".mov":
                                    case ".mp4":
                                    case ".m4v":
                                    case ".m4p":
                                        track.MediaType = MediaType.Video;
                                        break;
                                    default:
                                        track.MediaType = MediaType.Audio;
                                        break;
                                }
                            }
                            break;
                    }
                    return track;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the device has StorePurchasesInfo.plist and its edit time is
        /// strictly later than LastUpdateTime. A missing file, an empty or "0" edit value, or a
        /// null iPhone all give false.
        /// </summary>
        public bool CheckForUpdate(DateTime LastUpdateTime)
        {
            if (iPhone != null)
            {
                string devicePath = Path.Combine(_iPod.FileSystem.ITunesFolderPath, "Purchases/StorePurchasesInfo.plist");
                if ((_iPod.FileSystem.FileExists(devicePath)))
                {
                    string date = iPhone.GetFileInfo(devicePath).LastEdited.ToString();
                    if (!string.IsNullOrEmpty(date) && date != "0")
                    {
                        // Only the first 10 characters are kept. A 19-digit LastEdited value is
                        // cut to its leading 10 digits before being parsed as a 1970-based
                        // timestamp in the device's time zone offset. A non-numeric value makes
                        // long.Parse throw to the caller.
                        date = date.Length > 10 ? date.Substring(0, 10) : date;
                        DateTime startTime = Helpers.GetDateTimeFromTimeStamp1970(long.Parse(date), _iPod.DeviceInfo.TimeZoneOffsetFromUTC);
                        if (startTime > LastUpdateTime)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
