/*
 * Builds NewTrack records for transfer to a device from four sources: a local file read through
 * MediaInfoHelper, a desktop library Track entry, or a parsed device iTunesDB or SQLite track.
 * File-based overloads open the file and copy General and Audio stream fields, reading empty
 * numeric values as zero. They derive IsVideo from the detected media kind or the extension, then
 * choose DBMediaType from an explicit import type, the selected library node, or IsVideo plus the
 * extension. Blank-track overloads fill the same fields with defaults when no metadata is read.
 * Separate helpers extract embedded resources into a temp folder, read and decrypt an integer from
 * an INI file, and make an eight-digit ID string.
 */
using calriVio.Utilities.EmbeddedResources;
using calriVio.Utilities.Helper;
using System;
using System.IO;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Transfer.Entity;
using calriVio.Core.iPhoneData.Util;
using System.Security.Principal;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using calriVio.Core.iTunesAPI;


namespace calriVio.Core.iPhoneData.Transfer.Util
{
    /// <summary>
    /// Static helpers only. Each track method creates its own MediaInfoHelper, so calls share no
    /// open file handle.
    /// </summary>
    public class UtilTools
    {
        public static string Extension = "";

        /// <summary>
        /// Reads tags from entity.FilePath and lets entity.MediaTypeInt or the selected node decide
        /// DBMediaType. Returns null before opening anything when MediaInfo gives no version
        /// string, so callers must handle null.
        /// </summary>
        public static NewTrack AnalyCreateTrack(TrackImportEntity entity, ref Nodes selectNode)
        {
            NewTrack NewTrackInfo = new NewTrack();

            MediaInfoHelper MediaHelpInfo = new MediaInfoHelper();

            // An empty Info_Version answer is taken to mean MediaInfo is unavailable, and no field
            // could be read.
            if (MediaHelpInfo.Option("Info_Version", "") == "")
            {
                return null;
            }

            MediaHelpInfo.Option("Info_Parameters");
            MediaHelpInfo.Option("Info_Codecs");

            MediaHelpInfo.Open(entity.FilePath);
            try
            {

            // FilePath is taken from MediaInfo's CompleteName, not from the input path. The title
            // fallback, the extension checks and the media type rules below all read this value.
            NewTrackInfo.FilePath = MediaHelpInfo.Get(StreamKind.General, 0, "CompleteName");

            NewTrackInfo.Album = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album"));

            NewTrackInfo.Artist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Performer"));

            // MediaInfo reports BitRate in bits per second, and integer division turns it into
            // kilobits: "320000" becomes 320 and "128999" becomes 128. An empty value becomes 0,
            // but a non-integer string makes Convert.ToUInt32 throw out of the method.
            NewTrackInfo.Bitrate = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) / 1000;

            NewTrackInfo.Genre = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Genre"));

            // Duration is stored as MediaInfo gives it, in milliseconds. This matches the
            // Length.MilliSeconds values the database overloads copy.
            NewTrackInfo.Length = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Duration")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Duration"));

            // Position and total are separate fields, so a "3 of 12" tag gives TrackNumber 3 here
            // and AlbumTrackCount 12 further down.
            NewTrackInfo.TrackNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position"));

            NewTrackInfo.AlbumArtist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album/Performer"));

            NewTrackInfo.Composer = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Composer"));

            try
            {
                // The "UTC" marker is stripped so DateTime.Parse can accept the text, e.g. "UTC
                // 2009-06-15 10:00:00" yields 2009. An empty or unparseable date lands in the
                // catch and leaves Year at 0.
                NewTrackInfo.Year = Convert.ToUInt32(DateTime.Parse(MediaHelpInfo.Get(StreamKind.General, 0,
                                    "Recorded_Date").Replace("UTC", "")).Year.ToString());
            }
            catch
            {
                NewTrackInfo.Year = 0;
            }

            NewTrackInfo.Comments = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Comment"));

            NewTrackInfo.DiscNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position"));

            NewTrackInfo.TotalDiscCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total"));

            NewTrackInfo.AlbumTrackCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total"));

            NewTrackInfo.Title = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Title"));

            // MediaKind is a flag set. When no kind is detected, IsVideo falls back to the
            // extension list; otherwise any Video flag makes the track video, even when audio is
            // present too.
            if (MediaHelpInfo.MediaKind == MediaTypes.Undefined)
            {
                NewTrackInfo.IsVideo = IsVideoFile(NewTrackInfo.FilePath);
            }
            else
            {
                NewTrackInfo.IsVideo = (MediaHelpInfo.MediaKind & MediaTypes.Video) == MediaTypes.Video;
            }

            if (string.IsNullOrEmpty(NewTrackInfo.Title))
            {
                // With no Title tag, the file name minus its last extension is used:
                // "Live.At.Home.mp3" gives "Live.At.Home".
                FileInfo fileInfo = new FileInfo(NewTrackInfo.FilePath);
                string fileName = fileInfo.Name;
                NewTrackInfo.Title = Path.GetFileNameWithoutExtension(fileName);
            }

            NewTrackInfo.SampleRate = Convert.ToInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate"));

            // Media type is chosen last because both the import rules and the node rules read
            // IsVideo and FilePath, which are filled above.
            GetMediaType(entity, ref NewTrackInfo,ref selectNode);
            }
            finally
            {
            // Close releases the file MediaInfo opened. GC.Collect then forces a full collection
            // on every call.
            MediaHelpInfo.Close();
            GC.Collect();
            }
            
            return NewTrackInfo;
        }

        /// <summary>
        /// Reads tags the same way as the import overload. With no import entity or node, the media
        /// type comes only from IsVideo and the file extension.
        /// </summary>
        public static NewTrack AnalyCreateTrack(string filePath)
        {
            NewTrack NewTrackInfo = new NewTrack();

            MediaInfoHelper MediaHelpInfo = new MediaInfoHelper();

            if (MediaHelpInfo.Option("Info_Version", "") == "")
            {
                return null;
            }

            MediaHelpInfo.Option("Info_Parameters");
            MediaHelpInfo.Option("Info_Codecs");

            MediaHelpInfo.Open(filePath);
            try
            {

            NewTrackInfo.FilePath = MediaHelpInfo.Get(StreamKind.General, 0, "CompleteName");

            NewTrackInfo.Album = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album"));

            NewTrackInfo.Artist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Performer"));

            NewTrackInfo.Bitrate = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) / 1000;

            NewTrackInfo.Genre = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Genre"));

            NewTrackInfo.Length = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Duration")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Duration"));

            NewTrackInfo.TrackNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position"));

            NewTrackInfo.AlbumArtist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album/Performer"));

            NewTrackInfo.Composer = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Composer"));

            try
            {
                // Same date handling as above: the year or 0, never an exception.
                NewTrackInfo.Year = Convert.ToUInt32(DateTime.Parse(MediaHelpInfo.Get(StreamKind.General, 0,
                                    "Recorded_Date").Replace("UTC", "")).Year.ToString());
            }
            catch
            {
                NewTrackInfo.Year = 0;
            }

            NewTrackInfo.Comments = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Comment"));

            NewTrackInfo.DiscNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position"));

            NewTrackInfo.TotalDiscCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total"));

            NewTrackInfo.AlbumTrackCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total"));

            NewTrackInfo.Title = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Title"));

            if (MediaHelpInfo.MediaKind == MediaTypes.Undefined)
            {
                NewTrackInfo.IsVideo = IsVideoFile(NewTrackInfo.FilePath);
            }
            else
            {
                NewTrackInfo.IsVideo = (MediaHelpInfo.MediaKind & MediaTypes.Video) == MediaTypes.Video;
            }

            if (string.IsNullOrEmpty(NewTrackInfo.Title))
            {
                FileInfo fileInfo = new FileInfo(NewTrackInfo.FilePath);
                string fileName = fileInfo.Name;
                // Only the last dot splits off the extension, so inner dots stay in the title.
                NewTrackInfo.Title = Path.GetFileNameWithoutExtension(fileName);
            }

            NewTrackInfo.SampleRate = Convert.ToInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate"));

            // The extension rules decide here: a .m4b file becomes Audiobook whatever its IsVideo
            // value.
            CheckMediaType(ref NewTrackInfo);
            }
            finally
            {
            MediaHelpInfo.Close();
            GC.Collect();
            }

            return NewTrackInfo;
        }
        /// <summary>
        /// iTunes Track
        /// </summary>
        /// <param name="entity"></param>
        public static NewTrack AnalyCreateTrack(iTunes.Entity.Track entity,bool containRatingAndPlayCount)
        {
            // Tags are read afresh from the file at entity.Location rather than copied from the
            // library entry. Only play data and MediaType come from the entity.
            NewTrack NewTrackInfo = new NewTrack();

            MediaInfoHelper MediaHelpInfo = new MediaInfoHelper();

            if (MediaHelpInfo.Option("Info_Version", "") == "")
            {
                return null;
            }

            MediaHelpInfo.Option("Info_Parameters");
            MediaHelpInfo.Option("Info_Codecs");

            MediaHelpInfo.Open(entity.Location);
            try
            {

            NewTrackInfo.FilePath = MediaHelpInfo.Get(StreamKind.General, 0, "CompleteName");

            NewTrackInfo.Album = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album"));

            NewTrackInfo.Artist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Performer"));

            NewTrackInfo.Bitrate = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "BitRate")) / 1000;

            NewTrackInfo.Genre = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Genre"));

            NewTrackInfo.Length = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Duration")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Duration"));

            NewTrackInfo.TrackNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position"));

            NewTrackInfo.AlbumArtist = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Album/Performer"));

            NewTrackInfo.Composer = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Composer"));

            try
            {
                NewTrackInfo.Year = Convert.ToUInt32(DateTime.Parse(MediaHelpInfo.Get(StreamKind.General, 0,
                                    "Recorded_Date").Replace("UTC", "")).Year.ToString());
            }
            catch
            {
                NewTrackInfo.Year = 0;
            }

            NewTrackInfo.Comments = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Comment"));

            NewTrackInfo.DiscNumber = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position"));

            NewTrackInfo.TotalDiscCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Part/Position_Total"));

            NewTrackInfo.AlbumTrackCount = Convert.ToUInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total")) ? "0" : MediaHelpInfo.Get(StreamKind.General, 0, "Track/Position_Total"));

            NewTrackInfo.Title = Helpers.CheckEncode(MediaHelpInfo.Get(StreamKind.General, 0, "Title"));

            // The same flag-or-extension choice of IsVideo applies to library files.
            if (MediaHelpInfo.MediaKind == MediaTypes.Undefined)
            {
                NewTrackInfo.IsVideo = IsVideoFile(NewTrackInfo.FilePath);
            }
            else
            {
                NewTrackInfo.IsVideo = (MediaHelpInfo.MediaKind & MediaTypes.Video) == MediaTypes.Video;
            }

            if (string.IsNullOrEmpty(NewTrackInfo.Title))
            {
                FileInfo fileInfo = new FileInfo(NewTrackInfo.FilePath);
                string fileName = fileInfo.Name;
                NewTrackInfo.Title = Path.GetFileNameWithoutExtension(fileName);
            }

            NewTrackInfo.SampleRate = Convert.ToInt32(string.IsNullOrEmpty(MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate")) ? "0" : MediaHelpInfo.Get(StreamKind.Audio, 0, "SamplingRate"));

            // When containRatingAndPlayCount is false, play count, rating and last-played time are
            // set to 0 instead of copied.
            if (containRatingAndPlayCount)
            {
                NewTrackInfo.PlayCount = entity.Playcount;
                NewTrackInfo.Rating = entity.Rating;
                // Lastplaydate is cast directly to uint with no unit conversion.
                NewTrackInfo.LastPlayedInt = (uint)entity.Lastplaydate;
            }
            else
            {
                NewTrackInfo.PlayCount = 0;
                NewTrackInfo.Rating = 0;
                NewTrackInfo.LastPlayedInt = 0;
            }

            // DBMediaType comes from the library entry as is, so no extension or node rule applies
            // to this overload.
            NewTrackInfo.DBMediaType = (iPhoneData.Parsers.iTunesDB.MediaType)entity.MediaType;
            }
            finally
            {
            MediaHelpInfo.Close();
            GC.Collect();
            }

            return NewTrackInfo;
        }

        /// <summary>
        /// Track
        /// </summary>
        /// <param name="track"></param>
        public static NewTrack AnalyCreateTrack(iPhoneData.Parsers.iTunesDB.Track track, bool containRatingAndPlayCount)
        {
            // Copies a parsed device database track field by field without opening any file.
            // Length takes the millisecond value of the parsed length, and Rating takes Ratingnum.
            NewTrack NewTrackInfo = new NewTrack();
            NewTrackInfo.FilePath = track.FilePath;
            NewTrackInfo.Album = track.Album;
            NewTrackInfo.Artist = track.Artist;
            NewTrackInfo.Bitrate = track.Bitrate;
            NewTrackInfo.Genre = track.Genre;
            NewTrackInfo.Length = track.Length.MilliSeconds;
            NewTrackInfo.TrackNumber = track.TrackNumber;
            NewTrackInfo.AlbumArtist = track.AlbumArtist;
            NewTrackInfo.Composer = track.Composer;
            NewTrackInfo.Year = track.Year;
            NewTrackInfo.Comments = track.Comment;
            NewTrackInfo.DiscNumber = track.DiscNumber;
            NewTrackInfo.TotalDiscCount = track.TotalDiscCount;
            NewTrackInfo.AlbumTrackCount = track.AlbumTrackCount;
            NewTrackInfo.Title = track.Title;
            NewTrackInfo.IsVideo = track.IsVideo;
            NewTrackInfo.SampleRate = (int)track.SampleRate;
            if (containRatingAndPlayCount)
            {
                NewTrackInfo.PlayCount = track.PlayCount;
                NewTrackInfo.Rating = track.Rating.Ratingnum;
                NewTrackInfo.LastPlayedInt = track.DateLastPlayed.TimeStamp;
            }
            else
            {
                NewTrackInfo.PlayCount = 0;
                NewTrackInfo.Rating = 0;
                NewTrackInfo.LastPlayedInt = 0;
            }
            NewTrackInfo.DBMediaType = track.MediaType;
            // ArtworkFile is set empty, so no artwork path is carried over.
            NewTrackInfo.ArtworkFile = "";
            return NewTrackInfo;
        }

        public static NewTrack AnalyCreateTrack(iPhoneData.ParsesSqlite.TrackFromSqlite track, bool containRatingAndPlayCount)
        {
            NewTrack NewTrackInfo = new NewTrack();
            // The row keeps folder and file name apart. They are joined, then forward slashes
            // become backslashes: Path "Music/F00" with Location "ABCD.mp3" gives
            // "Music\F00\ABCD.mp3".
            NewTrackInfo.FilePath = System.IO.Path.Combine(track.Path, track.Location).Replace("/", "\\");
            NewTrackInfo.Album = track.Album;
            NewTrackInfo.Artist = track.Artist;
            NewTrackInfo.Bitrate = track.Bitrate;
            NewTrackInfo.Genre = track.Genre;
            NewTrackInfo.Length = track.TrackLength.MilliSeconds;
            NewTrackInfo.TrackNumber = track.TrackNumber;
            NewTrackInfo.AlbumArtist = track.AlbumArtist;
            NewTrackInfo.Composer = track.Composer;
            NewTrackInfo.Year = track.Year;
            NewTrackInfo.Comments = track.Comment;
            NewTrackInfo.DiscNumber = track.DiscNumber;
            NewTrackInfo.TotalDiscCount = track.DiscCount;
            NewTrackInfo.AlbumTrackCount = track.TrackCount;
            NewTrackInfo.Title = track.Title;
            // The Kind text decides IsVideo by a case-insensitive "video" match, so "Music Video"
            // counts as video.
            NewTrackInfo.IsVideo = track.Kind.ToLower().Contains("video");
            NewTrackInfo.SampleRate = (int)track.SampleRate;
            if (containRatingAndPlayCount)
            {
                // Play data uses the row's user counters, PlayCountUser and UserRating.
                NewTrackInfo.PlayCount = track.PlayCountUser;
                NewTrackInfo.Rating = track.UserRating;
                NewTrackInfo.LastPlayedInt = track.DatePlayed.TimeStamp;
            }
            else
            {
                NewTrackInfo.PlayCount = 0;
                NewTrackInfo.Rating = 0;
                NewTrackInfo.LastPlayedInt = 0;
            }
            NewTrackInfo.DBMediaType = track.Mediakind;
            NewTrackInfo.ArtworkFile = "";
            return NewTrackInfo;
        }
        /// <summary>
        /// 创建空白轨道信息
        /// </summary>
        /// <param name="entityInfo"></param>
        /// <param name="selectNode"></param>
        public static NewTrack CreateBlankTrack(ref TrackImportEntity entityInfo, ref Nodes selectNode)
        {
            // Makes a track without reading tags. Text fields are empty, numbers are 0 and the
            // title is the file name without its extension. The media type still follows the
            // import entity or the node.
            NewTrack NewTrackInfo = new NewTrack();

            NewTrackInfo.FilePath = entityInfo.FilePath;

            NewTrackInfo.Album = "";

            NewTrackInfo.Artist = "";

            NewTrackInfo.Bitrate = 0;

            NewTrackInfo.Genre = "";

            NewTrackInfo.Length = 0;

            NewTrackInfo.TrackNumber = 0;

            NewTrackInfo.AlbumArtist ="";

            NewTrackInfo.Composer = "";

            NewTrackInfo.Year = 0;

            NewTrackInfo.Comments = "";

            NewTrackInfo.DiscNumber = 0;

            NewTrackInfo.TotalDiscCount = 0;

            NewTrackInfo.AlbumTrackCount = 0;

            // Without MediaInfo, IsVideo rests only on the four-extension list.
            NewTrackInfo.IsVideo = IsVideoFile(NewTrackInfo.FilePath);

            NewTrackInfo.Title = Path.GetFileNameWithoutExtension(entityInfo.FilePath);

            NewTrackInfo.SampleRate = 0;

            GetMediaType(entityInfo, ref NewTrackInfo, ref selectNode);

            return NewTrackInfo;
        }
        /// <summary>
        /// 创建空白轨道信息
        /// </summary>
        /// <param name="filePath"></param>
        public static NewTrack CreateBlankTrack(string filePath)
        {
            // Path-only blank track. Its media type comes from IsVideo and the extension through
            // CheckMediaType.
            NewTrack NewTrackInfo = new NewTrack();

            NewTrackInfo.FilePath = filePath;

            NewTrackInfo.Album = "";

            NewTrackInfo.Artist = "";

            NewTrackInfo.Bitrate = 0;

            NewTrackInfo.Genre = "";

            NewTrackInfo.Length = 0;

            NewTrackInfo.TrackNumber = 0;

            NewTrackInfo.AlbumArtist = "";

            NewTrackInfo.Composer = "";

            NewTrackInfo.Year = 0;

            NewTrackInfo.Comments = "";

            NewTrackInfo.DiscNumber = 0;

            NewTrackInfo.TotalDiscCount = 0;

            NewTrackInfo.AlbumTrackCount = 0;

            NewTrackInfo.IsVideo = IsVideoFile(filePath);

            NewTrackInfo.Title = Path.GetFileNameWithoutExtension(filePath);

            NewTrackInfo.SampleRate = 0;

            CheckMediaType(ref NewTrackInfo);

            return NewTrackInfo;
        }
        /// <summary>
        /// 创建空白轨道信息 From iTunes
        /// </summary>
        /// <param name="entityInfo"></param>
        public static NewTrack CreateBlankTrack(ref iTunes.Entity.Track entityInfo)
        {
            // Copies what the library entry already holds. Track numbers, composer and comments
            // are left empty or 0.
            NewTrack NewTrackInfo = new NewTrack();

            NewTrackInfo.FilePath = entityInfo.Location;

            NewTrackInfo.Album = entityInfo.Album;

            NewTrackInfo.Artist = entityInfo.Artist;

            NewTrackInfo.Bitrate = (uint)entityInfo.Bitrate;

            NewTrackInfo.Genre = entityInfo.Genre;

            NewTrackInfo.Length = (uint)entityInfo.Totaltime;

            NewTrackInfo.TrackNumber = 0;

            NewTrackInfo.AlbumArtist = "";

            NewTrackInfo.Composer = "";

            NewTrackInfo.Year = (uint)entityInfo.Year;

            NewTrackInfo.Comments = "";

            NewTrackInfo.DiscNumber = 0;

            NewTrackInfo.TotalDiscCount = 0;

            NewTrackInfo.AlbumTrackCount = 0;

            NewTrackInfo.IsVideo = entityInfo.IsVideo;

            // Title is derived from the Location file name, not from a tag.
            NewTrackInfo.Title = Path.GetFileNameWithoutExtension(entityInfo.Location);

            NewTrackInfo.SampleRate = entityInfo.Samplerate;

            // No media type rule runs; the entry's MediaType is kept.
            NewTrackInfo.DBMediaType = (iPhoneData.Parsers.iTunesDB.MediaType)entityInfo.MediaType;

            return NewTrackInfo;
        }


        /// <summary>
        /// 是否是视频文件
        /// </summary>
        /// <param name="FilePath"></param>
        private static bool IsVideoFile(string FilePath)
        {
            // Four extensions count as video, compared case-insensitively: "Clip.MOV" is video,
            // while "song.m4a" and a null path are not.
            if (FilePath != null && (FilePath.EndsWith(".m4v", StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            else if (FilePath != null && (FilePath.EndsWith(".mp4", StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            else if (FilePath != null && (FilePath.EndsWith(".mov", StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            else if (FilePath != null && (FilePath.EndsWith(".wmv", StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取媒体类型 - 手动导入列表调用
        /// </summary>
        /// <param name="entityInfo"></param>
        /// <param name="newTrack"></param>
        /// <param name="selectNode"></param>
        private static void GetMediaType(TrackImportEntity entityInfo, ref NewTrack newTrack, ref Nodes selectNode)
        {
            // A positive MediaTypeInt is an explicit choice and is cast straight to MediaType. A
            // value of 0 or below falls back to the node rules.
            if (entityInfo.MediaTypeInt > 0)
            {
                newTrack.DBMediaType = (iPhoneData.Parsers.iTunesDB.MediaType)entityInfo.MediaTypeInt;

                // The group variant is stored as plain iTunesU.
                if (newTrack.DBMediaType == Parsers.iTunesDB.MediaType.iTunesUGroup)
                {
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.iTunesU;
                }
            }
            else
            {
                CheckMediaType(ref newTrack, ref selectNode);
            }
        }

        /// <summary>
        /// 获取媒体类型 - 手动导入对象
        /// </summary>
        /// <param name="newTrack"></param>
        private static void CheckMediaType(ref NewTrack newTrack)
        {
            // IsVideo sets the base type, then the first matching extension may replace it. A
            // video-flagged .m4r file still ends up as Ringtone.
            newTrack.DBMediaType = (newTrack.IsVideo == true) ? Parsers.iTunesDB.MediaType.Video : Parsers.iTunesDB.MediaType.Audio;

            if (newTrack.FilePath.EndsWith(".m4b", StringComparison.InvariantCultureIgnoreCase))
            {
                newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Audiobook;
            }
            else if (newTrack.FilePath.EndsWith(".m4r", StringComparison.InvariantCultureIgnoreCase))
            {
                newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Ringtone;
            }
            else if (newTrack.FilePath.EndsWith(".m4a", StringComparison.InvariantCultureIgnoreCase) && CheckMediaM4aIsRecording(newTrack.FilePath))
            {
                // A .m4a file that carries the recording mark maps to VoiceMemo, regardless of
                // IsVideo; any other .m4a file keeps the base type.
                newTrack.DBMediaType = Parsers.iTunesDB.MediaType.VoiceMemo;
            }
        }

        /// <summary>
        /// 获取媒体类型 - 刷新调用
        /// </summary>
        /// <param name="newTrack"></param>
        /// <param name="nodeType"></param>
        private static void CheckMediaType(ref NewTrack newTrack, ref Nodes nodeType)
        {
            // The node the user selected decides the type. Podcasts and iTunes U split on IsVideo,
            // while AllMedia and unknown nodes fall back to the extension rules.
            switch (nodeType)
            {
                case Nodes.Category_Movies:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Video;
                    break;
                case Nodes.Category_Music:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Audio;
                    break;
                case Nodes.Category_MusicVideo:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.MusicVideo;
                    break;
                case Nodes.Category_PodCasts:
                    if (newTrack.IsVideo == true)
                    {
                        newTrack.DBMediaType = Parsers.iTunesDB.MediaType.VideoPodcast;
                    }
                    else
                    {
                        newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Podcast;
                    }
                    break;
                case Nodes.Category_Ringtone:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Ringtone;
                    break;
                case Nodes.Category_TVShow:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.TVShow;
                    break;
                case Nodes.Category_VoiceMemos:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.VoiceMemo;
                    break;
                case Nodes.Category_Audiobook:
                    newTrack.DBMediaType = Parsers.iTunesDB.MediaType.Audiobook;
                    break;
                case Nodes.Category_iTunesU:
                    if (newTrack.IsVideo == true)
                    {
                        newTrack.DBMediaType = Parsers.iTunesDB.MediaType.iTunesUVideo;
                    }
                    else
                    {
                        newTrack.DBMediaType = Parsers.iTunesDB.MediaType.iTunesU;
                    }
                    break;
                case Nodes.Category_AllMedia:
                    CheckMediaType(ref newTrack);
                    break;
                // FileSystem, Applications and iTunesLib nodes leave DBMediaType as it was.
                case Nodes.Category_FileSystem:
                    break;
                case Nodes.Category_Applications:
                    break;
                case Nodes.Category_iTunesLib:
                    break;
                default:
                    CheckMediaType(ref newTrack);
                    break;
            }
        }
        /// <summary>
        /// 通过解析判断是否Voice memos
        /// </summary>
        /// <param name="path"></param>
        private static bool CheckMediaM4aIsRecording(string path)
        {
            // Takes the last 116 bytes of the file, decodes them as UTF-8 and lowercases them. The
            // file counts as a recording when that text contains "voicememo" or ends with the
            // "00000000 00000000" pattern. A file under 116 bytes makes the Seek throw an
            // IOException.
            bool IsRecord = false;
            FileStream fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read);
            fs.Seek(fs.Length - 116, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(fs);
            byte[] newSignature = reader.ReadBytes(116);
            reader.Close();
            fs.Close();
            string asciiString = System.Text.Encoding.UTF8.GetString(newSignature);
            if (!string.IsNullOrEmpty(asciiString))
            {
                asciiString = asciiString.ToLower();
                if (asciiString.Contains("voicememo"))
                {
                    IsRecord = true;
                }
                else if (asciiString.EndsWith("00000000 00000000"))
                {
                    IsRecord = true;
                }
                else
                {
                    IsRecord = false;
                }

            }
            return IsRecord;
        }

        public static bool InitResource(string tempPath,out string IniSourcePath,out string CigPath)
        {
            // Writes the embedded Config.ini into tempPath. The return value reports only whether
            // a non-empty copy exists there.
            IniSourcePath = System.IO.Path.Combine(tempPath, "Config.ini");
            EmbeddedResourcesTool.ReleasingResources(System.Reflection.Assembly.GetExecutingAssembly(), "calriVio.Core.iPhoneData.Lib.Config.ini", IniSourcePath);

            // CigPath is only built from the application base folder; its file is never checked.
            CigPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cig.dll");

            return CheckFileEffective(IniSourcePath);
        }

        public static string InitResourceiTunesCDB(string tempPath)
        {
            // Extracts the embedded iTunesCDB file. Returns its path, or an empty string when
            // extraction left no usable file.
            string temp = Path.Combine(tempPath, "iTunesCDB");
            EmbeddedResourcesTool.ReleasingResources(System.Reflection.Assembly.GetExecutingAssembly(), "calriVio.Core.iPhoneData.Lib.iTunesCDB", temp);

            if (CheckFileEffective(temp))
            {
                return temp;
            }
            else
            {
                return "";
            }
        }

        private static bool CheckFileEffective(string filepath)
        {
            // A file counts only if it exists with a length above 0. An empty file is deleted as a
            // side effect and reported as false.
            FileInfo fileinfo = new FileInfo(filepath);

            bool state = false;
            if (fileinfo.Exists)
            {
                if (fileinfo.Length > 0)
                {
                    state = true;
                }
                else
                {
                    fileinfo.Delete();
                    state = false;
                }
            }
            else
            {
                state = false;
            }
            return state;
        }
        /// <summary>
        /// 获取配置文件中的偏移量
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="Section"></param>
        /// <param name="keyStr"></param>
        /// <param name="offset"></param>
        public static bool GetIniValue(string filePath, string Section, string keyStr, out int offset)
        {
            // state starts true, so a missing INI file returns true with offset 0. Only an
            // existing file with an empty or undecodable value returns false.
            bool state = true;
            offset = 0;
            if (System.IO.File.Exists(filePath))
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
                // The 255-character buffer limits how much of the value is read. A missing section
                // or key, with the null default, leaves the result empty.
                AppleiTunesAPI.GetPrivateProfileString(Section, keyStr, null, temp, 255, filePath);
                string resultStr = temp.ToString();
                try
                {
                    if (string.IsNullOrEmpty(resultStr))
                    {
                        state = false;
                    }
                    else
                    {
                        // The stored text goes through DESEncode.DesDecrypt and is then parsed as
                        // Int32. Any exception from either step is caught, giving false with
                        // offset still 0.
                        offset = Convert.ToInt32(DESEncode.DesDecrypt(resultStr));
                    }
                }
                catch 
                {
                    state = false;
                }

            }
            return state;
        }

        public static string GenerateRandomID()
        {
            string result = "";
            // The generator is seeded from a new Guid's hash code, and only its
            // first Next() value is used. That value is a non-negative int of up to ten digits.
            result = new Random(Guid.NewGuid().GetHashCode()).Next().ToString();
            // Long values are cut to their first eight digits (1234567890 gives "12345678"), and
            // shorter ones are left-padded with zeros (4521 gives "00004521"). The result is
            // always eight characters.
            if (result.Length > 8)
            {
                result = result.Substring(0, 8);
            }
            else
            {
                result = string.Format("{0:D8}", Convert.ToInt32(result));
            }
            return result;
        }
    }
}
