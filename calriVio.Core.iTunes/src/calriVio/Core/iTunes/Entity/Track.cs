/*
 * Holds one library item's metadata as settable properties and derives display values from them: a
 * formatted size, a play time, tooltip text, and flags for video, book, media and existence.
 * Assigning Location is the only setter with side effects. For an existing path ending in .ipa, it
 * extracts just iTunesMetadata.plist from the package into a per-call temporary location and reads
 * it as a dictionary. It then fills AppKey, AppName and AppVersion from that dictionary. The media
 * kind is kept as a raw int and exposed as ItlMediaType, which VideoImg and IsBooks test. Failures
 * along the way are traced rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

using calriVio.Core.iTunes.LibraryWriteData;
using calriVio.Core.iTunes.Util;
using calriVio.Utilities.UnitConversion;
using calriVio.Utilities.ZIP;
using calriVio.Utilities.PTApplication;
using System.Diagnostics;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iTunes.Entity
{
    /// <summary>
    /// 挖掘歌曲信息
    /// </summary>
    public class Track
    {
        #region
        private int _trackid;
        /// <summary>
        /// 编号
        /// </summary>
        public int Trackid
        {
            get { return _trackid; }
            set { _trackid = value; }
        }
        /// <summary>
        /// String fields start as empty strings, so their getters return "" rather than null until
        /// a caller assigns null.
        /// </summary>
        private string _name = "";
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _artist = "";
        /// <summary>
        /// 艺术家
        /// </summary>
        public string Artist
        {
            get { return _artist; }
            set { _artist = value; }
        }

        private string _album = "";
        /// <summary>
        /// 专辑
        /// </summary>
        public string Album
        {
            get { return _album; }
            set { _album = value; }
        }

        private string _genre = "";
        /// <summary>
        /// 流派
        /// </summary>
        public string Genre
        {
            get { return _genre; }
            set { _genre = value; }
        }

        private string _kind = "";
        /// <summary>
        /// 类型
        /// </summary>
        public string Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        private string _localurl = "";
        /// <summary>
        /// 本地播放地址
        /// </summary>
        public string Localurl
        {
            get { return _localurl; }
            set { _localurl = value; }
        }

        private string _url = "";
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        private string _podcasturl = "";
        /// <summary>
        /// Podcast地址（手机歌曲中的播客）
        /// </summary>
        public string Podcasturl
        {
            get { return _podcasturl; }
            set { _podcasturl = value; }
        }

        private int _size;
        /// <summary>
        /// 文件大小
        /// </summary>
        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }
        private string _fileSize = "";

        public string FileSize
        {
            get
            {
                // Formats Size on each read, so FileSize follows every later change to Size.
                return UnitTool.GetFileSizeString((long)_size, 1);
            }
            set { _fileSize = value; }
        }

        private long _totaltime;
        /// <summary>
        /// 总时间
        /// </summary>
        public long Totaltime
        {
            get { return _totaltime; }
            set { _totaltime = value; }
        }

        private string _datemodified = "";
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public string Datemodified
        {
            get { return _datemodified; }
            set { _datemodified = value; }
        }
        private string _dateadded = "";
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public string Dateadded
        {
            get { return _dateadded; }
            set { _dateadded = value; }
        }
        private short _year;
        /// <summary>
        /// 年
        /// </summary>
        public short Year
        {
            get { return _year; }
            set { _year = value; }
        }
        private string _ituneskeywords = "";
        /// <summary>
        /// 关键字
        /// </summary>
        public string Ituneskeywords
        {
            get { return _ituneskeywords; }
            set { _ituneskeywords = value; }
        }
        private string _itunessubtitle = "";
        /// <summary>
        /// 副标题
        /// </summary>
        public string Itunessubtitle
        {
            get { return _itunessubtitle; }
            set { _itunessubtitle = value; }
        }
        private string _summary = "";
        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }
        private int _bitrate;
        /// <summary>
        /// 比特率
        /// </summary>
        public int Bitrate
        {
            get { return _bitrate; }
            set { _bitrate = value; }
        }
        private int _samplerate;
        /// <summary>
        /// 样品率
        /// </summary>
        public int Samplerate
        {
            get { return _samplerate; }
            set { _samplerate = value; }
        }
        private string _persistentid = "";
        /// <summary>
        /// Persistentid。查找不到时，会为空值。
        /// </summary>
        public string Persistentid
        {
            get { return _persistentid; }
            set { _persistentid = value; }
        }
        private string _tracktype = "";
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public string Tracktype
        {
            get { return _tracktype; }
            set { _tracktype = value; }
        }
        private string _location = "";
        /// <summary>
        /// 保存路径
        /// </summary>
        public string Location
        {
            get { return _location; }
            set 
            {
                // Every assignment reruns GetApplicationData, even when the path is the same. For
                // an existing .ipa file that can overwrite AppKey, AppName and AppVersion, so
                // assign Location before those properties if their values must survive.
                _location = value;
                GetApplicationData();
            }
        }
        /// <summary>
        /// 获取应用版本信息
        /// </summary>
        void GetApplicationData()
        {
            // An empty or missing path returns at once and leaves the App properties as they were,
            // so values from an earlier path are not cleared.
            if (string.IsNullOrEmpty(_location))
            {
                return;
            }
            if (!File.Exists(_location))
            {
                return;
            }
            // Only paths ending in .ipa are unpacked, and the test ignores case; other files
            // get only the existence checks above.
            if (_location.EndsWith(".ipa", StringComparison.OrdinalIgnoreCase))
            {
                // A new GUID with its hyphens removed is passed to
                // ApplicationTool.GetProgramTempPath, so every call asks for a different temporary
                // path.
                string temppath = ApplicationTool.GetProgramTempPath(Guid.NewGuid().ToString().Replace("-", ""));
                // The backslash is appended only when missing, so the path ends with exactly one
                // before AppMetadata is joined to it.
                if (!temppath.EndsWith(@"\"))
                {
                    temppath += @"\";
                }
                string metadataFolder = Path.Combine(temppath, "AppMetadata");
                string getFile = "";
                // i is a status flag. It stays 0 unless extraction throws; then it becomes -1 and
                // the method returns after tracing.
                int i = 0;
                try
                {
                    // Only the iTunesMetadata.plist entry is extracted into the AppMetadata
                    // folder. The returned path is what the rest of the method reads and later
                    // deletes.
                    getFile = ZipClass.UnZipExtractMetadata(_location, @"iTunesMetadata.plist", metadataFolder, "");
                }
                catch (Exception ex)
                {
                    i = -1;
                    Trace.TraceError("Un Make Zip Single File iTunesMetadata.plist is Error. Exception:" + ex.Message);
                }
                if (i != 0)
                {
                    Trace.TraceError("Un Make Zip Single File iTunesMetadata.plist Is Error.");
                    DeleteTempFolder(temppath);
                    return;
                }
                // If nothing is at the returned path, an error is traced and the App properties
                // keep their previous values.
                if (File.Exists(getFile))
                {
                    FileInfo fi = null;
                    long metadataSize = 0;
                    try
                    {
                        fi = new FileInfo(getFile);
                        // The extracted metadata file's length only decides whether it is parsed;
                        // the track's own Size is left as it is. If FileInfo fails, parsing is
                        // skipped.
                        metadataSize = fi.Length;
                    }
                    catch (Exception e)
                    {
                        metadataSize = 0;
                        Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                    }
                    if (metadataSize > 0)
                    {
                        Dictionary<string, object> listPlistKeyValue = null;
                        try
                        {
                            // The plist root must be a dictionary. Any other root, or unreadable
                            // content, throws and is traced, leaving the dictionary null so no App
                            // property changes.
                            listPlistKeyValue = (Dictionary<string, object>)PListReadWrite.readPlist(getFile);
                        }
                        catch (Exception e)
                        {
                            listPlistKeyValue = null;
                            Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                        }
                        // Each key is read only when present, and a present key with a null value
                        // yields an empty string; a missing key leaves that property unchanged.
                        if (listPlistKeyValue != null && listPlistKeyValue.Count > 0)
                        {
                            if (listPlistKeyValue.ContainsKey("softwareVersionBundleId"))
                            {
                                AppKey = listPlistKeyValue["softwareVersionBundleId"] != null ? listPlistKeyValue["softwareVersionBundleId"].ToString() : "";
                            }
                            // playlistName wins over itemName, which is read only when
                            // playlistName is absent.
                            if (listPlistKeyValue.ContainsKey("playlistName"))
                            {
                                AppName = listPlistKeyValue["playlistName"] != null ? listPlistKeyValue["playlistName"].ToString() : "";
                            }
                            else if (listPlistKeyValue.ContainsKey("itemName"))
                            {
                                AppName = listPlistKeyValue["itemName"] != null ? listPlistKeyValue["itemName"].ToString() : "";
                            }
                            if (listPlistKeyValue.ContainsKey("bundleShortVersionString"))
                            {
                                AppVersion = listPlistKeyValue["bundleShortVersionString"] != null ? listPlistKeyValue["bundleShortVersionString"].ToString() : "";
                                // bundleShortVersionString is kept only if System.Version can
                                // parse it. "2.1.3" parses and stays; "2.1 beta", a bare "5"
                                // (Version needs at least major.minor) or an empty string throws.
                                // bundleVersion then replaces it when that key exists; otherwise
                                // the unparseable text remains.
                                try
                                {
                                    Version ver = new Version(AppVersion);
                                }
                                catch
                                {
                                    if (listPlistKeyValue.ContainsKey("bundleVersion"))
                                    {
                                        AppVersion = listPlistKeyValue["bundleVersion"] != null ? listPlistKeyValue["bundleVersion"].ToString() : "";
                                    }
                                }
                            }
                            else if (listPlistKeyValue.ContainsKey("bundleVersion"))
                            {
                                // Without bundleShortVersionString, bundleVersion is taken as is,
                                // with no parse check.
                                AppVersion = listPlistKeyValue["bundleVersion"] != null ? listPlistKeyValue["bundleVersion"].ToString() : "";
                            }
                        }
                        try
                        {
                            // The extracted plist is deleted once parsing has been attempted,
                            // whether or not it succeeded; a failed delete is only traced.
                            File.Delete(getFile);
                        }
                        catch (Exception e)
                        {
                            Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                        }
                    }
                }
                else
                {
                    Trace.TraceError("Un Make Zip Single File iTunesMetadata.plist Is Not Exist");
                }
                DeleteTempFolder(temppath);
            }
        }

        private static void DeleteTempFolder(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
            }
        }

        private string _appKey = "";
        /// <summary>
        /// App程序Key
        /// </summary>
        public string AppKey
        {
            get { return _appKey; }
            set { _appKey = value; }
        }

        private string _appName = "";
        /// <summary>
        /// App程序名称
        /// </summary>
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        private string _appVersion = "";
        /// <summary>
        /// App程序版本
        /// </summary>
        public string AppVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }
        private int _filefoldercount;
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public int Filefoldercount { get => _filefoldercount; set => _filefoldercount = value; }
        private int _libraryfoldercount;
        /// <summary>
        /// （未知字段，暂时不用）
        /// </summary>
        public int Libraryfoldercount { get => _libraryfoldercount; set => _libraryfoldercount = value; }


        /// <summary>
        /// 歌曲所属播放列表
        /// </summary>
        private List<Playlist> playlistlist;

        /// <summary>
        /// 歌曲所属播放列表
        /// </summary>
        public List<Playlist> Playlistlist
        {
            // The list starts null and is handed out by reference; nothing here creates it.
            get { return playlistlist; }
            set { playlistlist = value; }
        }
        private int _playcount;
        /// <summary>
        /// 播放次数
        /// </summary>
        public int Playcount { get => _playcount; set => _playcount = value; }
        private int _lastplaydate;
        /// <summary>
        /// 上次播放日期
        /// </summary>
        public int Lastplaydate { get => _lastplaydate; set => _lastplaydate = value; }
        private int _rating;
        /// <summary>
        /// 评分 The rating of this song.  1 through 100.  Zero if the song is unrated.
        /// </summary>
        public int Rating
        {
            get { return _rating; }
            set { _rating = value; }
        }

        private byte[] _albumPersistentid;
        /// <summary>
        /// Album Key
        /// </summary>
        public byte[] AlbumPersistentid
        {
            // The getter hands out the stored array itself, so a caller changing its elements
            // changes this track's value.
            get { return _albumPersistentid; }
            set { _albumPersistentid = value; }
        }
        private bool _isVideo;
        /// <summary>
        /// 是否视频
        /// </summary>
        public bool IsVideo
        {
            get { return _isVideo; }
            set { _isVideo = value; }
        }
        /// <summary>
        /// 是否视频名称
        /// </summary>
        public string IsVideoName
        {
            get
            {
                // Returns fixed text for videos and an empty string otherwise; ToolTip appends it
                // as an extra line.
                if (IsVideo)
                {
                    return "It's a vedio file";
                }
                return "";
            }
        }
        /// <summary>
        /// 绑定的封面是否是视频截图
        /// </summary>
        public bool VideoImg
        {
            get
            {
                // True only when IsVideo is set and MediaType is one of the five kinds listed; any
                // other kind gives false even for a video.
                if (MediaType == ItlMediaType.iTunesUGroup || MediaType == ItlMediaType.iTunesU || MediaType == ItlMediaType.iTunesUVideo || MediaType == ItlMediaType.VideoPodcast || MediaType == ItlMediaType.MusicVideo)
                {
                    if (IsVideo)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 是否是电子书格式文件
        /// </summary>
        public bool IsBooks
        {
            get
            {
                if (MediaType == ItlMediaType.PDFBooks || MediaType == ItlMediaType.Books) return true;
                else return false;
            }
        }

        /// <summary>
        /// MediaType reads and writes this int directly. The cast is unchecked, so any int, e.g. 3,
        /// round-trips as an unnamed ItlMediaType value rather than failing.
        /// </summary>
        public int _mediaTypeInt;

        /// <summary>
        /// 媒体类型
        /// </summary>
        public ItlMediaType MediaType
        {
            get { return (ItlMediaType)_mediaTypeInt; }
            set { _mediaTypeInt = (int)value; }
        }

        public string MediaTime
        {
            get
            {
                // Formatted from Totaltime by UtilTool.GetTimeString on every read.
                return UtilTool.GetTimeString(Totaltime);
            }
        }

        #endregion

        /// <summary>
        /// 是否是有播放时间的文件
        /// </summary>
        public bool IsMediaFile
        {
            get
            {
                // Any case-insensitive ".ipa" after the first character marks the item as not
                // media, e.g. "C:\a.IPA" or "C:\x.ipa.mp3". An empty Location counts as media.
                if (!string.IsNullOrEmpty(Location) && Location.IndexOf(".ipa", StringComparison.InvariantCultureIgnoreCase) > 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool IsExist
        {
            get
            {
                // File.Exists returns false instead of throwing for a null, empty or malformed
                // path, so this getter does not throw.
                if (File.Exists(Location))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 提示
        /// </summary>
        public string ToolTip
        {
            get
            {
                string str = "";
                // Each part is its own line starting with a space. For example, Name "Song" gives
                // " Title: Song", then " Size:" followed by FileSize on the next line.
                str += string.Format(" Title: {0}\n Size:{1}", Name, FileSize);
                if (IsVideo)
                {
                    str += "\n " + IsVideoName;
                }
                if (!File.Exists(Location))
                {
                    str += "\n file doesn't exist!";
                }
                return str;
            }
        }


    }
}
