/*
 * Turns user-chosen PC files into import-ready NewTrack and AppModel entries for one connected
 * device, identified by a device number and a target Nodes category. Construction reads the
 * device's OS version and its supported and convertible extension lists. Each Prepare* entry point
 * opens the shared MediaInfo helper, sorts every file by extension into app, book, photo or media,
 * and builds an entry from tags, EXIF data or package plists. Each entry then goes to
 * PrepareTracks, TransApps or the ConvertTracks queue. ConvertMedia hands the queue to the
 * singleton MediaConverter, blocks on an AutoResetEvent until its callbacks signal, and turns each
 * encoded output back into a track. Results go out through the public events and to
 * ResultDataManager, so callers get no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using calriVio.Core.Backup.Model;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Converter;
using calriVio.Core.iPhoneData.Converter.ConvertTools;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.Application;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.Photo;
using calriVio.Core.iTunes.Entity;
using calriVio.Utilities;
using calriVio.Utilities.Converts;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Device;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Helper;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.Win32;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.ZIP;
using PhoneTrans.Enums.DeviceData;
using calriVio.Utilities.Plist;
using calriVio.Core.iPhoneData.Applications;
using Track = calriVio.Core.iTunes.Entity.Track;

namespace PhoneTrans.Transmission.DataConversion.Data
{
    /// <summary>
    /// Runs on a ThreadControl worker: each entry point blocks the calling thread through analysis
    /// and conversion, and the file loops stop when IsSkip is true. Per-run state lives in fields:
    /// the track lists, the current iTunes item, the MediaInfo helper and _prepareNode. The lists
    /// are only cleared by PreparePlaylistFile, so results from several calls on one instance pile
    /// up.
    /// </summary>
    public class PrepareTransmissionData : ThreadControl
    {
        #region event

        /// <summary>
        /// Raised with the file name without extension just before a file is analysed, including
        /// files that later fail or go to conversion. Missing files and files with an empty
        /// extension are rejected first and never raise it.
        /// </summary>
        public event Action<string> PrepareFileNameEvent = null;

        /// <summary>
        /// Raised once at the end of each public Prepare* entry point, after ConvertMedia has
        /// returned, so subscribers see the final PrepareTracks, TransApps and PreparePlaylists.
        /// </summary>
        public event Action PrepareAllCompleted = null;

        /// <summary>
        /// Per-item result. The first argument is a NewTrack for media, books and photos, or an
        /// AppModel for apps, and the state is Success, Failed or NotSupport. Files queued for
        /// conversion are reported as Success when queued, before any encoding happens.
        /// </summary>
        public event Action<object, StateType> PrepareSignleCompleted = null;

        /// <summary>
        /// Forwards converter progress as the file name without folder or extension, plus the
        /// converter's per-file progress value.
        /// </summary>
        public event Action<string, double> ConvertFileEvent = null;

        #endregion

        #region properties

        /// <summary>
        /// Filled by reference in GetSupportFile and passed to every converter check alongside
        /// _supportAudio, so the converter knows what the device plays natively.
        /// </summary>
        private bool _supportVideo;

        private bool _supportAudio;

        /// <summary>
        /// Copied from the device info; when false, .heic files are turned into JPEG copies in
        /// PrepareSingleFile before any other check.
        /// </summary>
        private bool _isSupportHEIC;

        /// <summary>
        /// Set when PrepareSingleFile has emptied the Convert cache folder in this run. It is
        /// static because iOSConvert builds a new instance for each file.
        /// </summary>
        private static bool _isConvertCacheCleared;

        /// <summary>
        /// True for device OS major version 7 or later; enables the store-tag test in
        /// AnalyCreateTrack that marks untagged videos as home video.
        /// </summary>
        private bool _supportHomeVideo;

        /// <summary>
        /// Set to true together with _supportAudioConvert in InitSupportData and passed unchanged
        /// to every converter call.
        /// </summary>
        private bool _supportVideoConvert;

        private bool _supportAudioConvert;

        /// <summary>
        /// Extension patterns the device imports directly, split from a semicolon list. Matching
        /// removes '*' and trims, so '*.mp3' matches '.mp3'. Null when the tool returns nothing,
        /// and then every file falls through to the conversion path.
        /// </summary>
        private string[] _supportExt;

        /// <summary>
        /// Patterns the converter accepts for the current node, matched like _supportExt; null
        /// makes CheckIsConvertFile reject everything.
        /// </summary>
        private string[] _convertExt;

        /// <summary>
        /// Key for every CIPodManager lookup and for the per-device temp folders used by books and
        /// apps.
        /// </summary>
        private string _deviceNumber;

        /// <summary>
        /// Target category that drives the support lists, the media-type mapping and the
        /// converter's node. CheckIsSupportImportFile can change it from Audio to IBook for one
        /// file.
        /// </summary>
        private Nodes _prepareNode;

        /// <summary>
        /// Set per item only by PrepareiTunesFile. When non-null, AnalyCreateTrack copies play
        /// count, rating and last-played time from it instead of starting from zero.
        /// </summary>
        private Track _currentPrepareiTunesItem;

        /// <summary>
        /// Shared MediaInfo wrapper: created by InitMediaInfo, opened and closed once per file in
        /// AnalyCreateTrack, and closed again by each entry point after its file loop.
        /// </summary>
        private MediaInfoHelper mediaInfoHepler;


        public bool PreparePlaylist { get; set; }

        /// <summary>
        /// Tracks ready to import as they are. Converted outputs are added here by
        /// PrepareConvertedSignleFile as each encode finishes.
        /// </summary>
        public List<NewTrack> PrepareTracks { get; set; } = new List<NewTrack>();

        /// <summary>
        /// Queue handed to the converter by ConvertMedia. Each item's Id is the Guid the converter
        /// echoes back in MediaConv_EncodeFinishedEvent, which is how results are matched to queued
        /// tracks.
        /// </summary>
        List<NewTrack> ConvertTracks { get; set; } = new List<NewTrack>();

        /// <summary>
        /// Apps that passed CheckDeviceSupportApp; rejected apps are only reported through
        /// PrepareSignleCompleted.
        /// </summary>
        public List<AppModel> TransApps { get; set; } = new List<AppModel>();

        /// <summary>
        /// Maps a converted output path to the thumbnail the converter made for it, so
        /// GetMediaArtWork can attach that image when the output is analysed.
        /// </summary>
        public Dictionary<string, string> ConvertArtwork { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Playlist name to its prepared tracks. Filled by PreparePlaylistFile and, for the
        /// Nodes.None target, by converted tracks in MediaConv_EncodeFinishedEvent.
        /// </summary>
        public Dictionary<string, List<NewTrack>> PreparePlaylists { get; set; } = new Dictionary<string, List<NewTrack>>();

        /// <summary>
        /// Number of paths across all playlists, summed by PreparePlaylistFile; each call adds to
        /// it and nothing resets it.
        /// </summary>
        public int _totalCount = 0;

        /// <summary>
        /// Number of items queued by the latest ConvertMedia call.
        /// </summary>
        double _convertTotalCount = 0;

        double _convertedCount = 0;

        /// <summary>
        /// Starts unsignalled. ConvertMedia waits on it until a converter callback or its own catch
        /// block calls Set; as an AutoResetEvent, one Set releases one wait and then resets.
        /// </summary>
        AutoResetEvent resetEvent = new AutoResetEvent(false);

        #endregion

        #region ctor
        /// <summary>
        /// Requires the device to be registered in CIPodManager under deviceNumber, because
        /// InitSupportData dereferences its DeviceInfo straight away.
        /// </summary>
        public PrepareTransmissionData(string deviceNumber, Nodes nodes)
        {
            _deviceNumber = deviceNumber;
            _prepareNode = nodes;
            InitSupportData();
        }

        /// <summary>
        /// Loads all device-dependent state and re-initialises the shared MediaConverter for this
        /// device. It runs again whenever CheckIsSupportImportFile falls back from Audio to IBook,
        /// and again when PrepareSingleFile switches back after that file, so every step here must
        /// give the same result when repeated.
        /// </summary>
        private void InitSupportData()
        {
            var device = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);

            Version deviceSystemVersion = ConvertTool.ConverStringToVersion(device.DeviceInfo.Version);

            _isSupportHEIC = device.DeviceInfo.isSupportHEIC;

            // Example: a version string of 6.1.3 gives major 6 and leaves home-video tagging off;
            // any version from 7 up turns it on.
            _supportHomeVideo = deviceSystemVersion.Major >= 7;

            // The last argument is true for OS major 11 or later. GetSupportFile also writes
            // _supportVideo and _supportAudio through the ref parameters before returning the
            // pattern list.
            var extStr = GetSupportFileTool.GetSupportFile(_prepareNode.ToString(), ref _supportVideo, ref _supportAudio, device.DeviceInfo.IsSupportVideo, deviceSystemVersion.Major >= 11 ? true : false);

            if (!string.IsNullOrEmpty(extStr))
            {
                // RemoveEmptyEntries drops the blank left by a trailing ';', so '*.mp3;*.m4a;'
                // gives two entries.
                this._supportExt = extStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            var convertStr = GetSupportFileTool.GetConvertFile(_prepareNode.ToString());

            if (!string.IsNullOrEmpty(convertStr))
            {
                this._convertExt = convertStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            this._supportAudioConvert = true;

            this._supportVideoConvert = true;

            var broker = MediaConverter.getInstence();
            broker.ReInit();
            // The converter is a singleton shared with other code, so ReInit drops state from any
            // earlier device before this device's capabilities are loaded.
            broker.LoadDeviceSupportEntity(CIPodManager.getInstance().GetCIPodByKey(_deviceNumber));
        }

        #endregion

        #region method

        /// <summary>
        /// Wraps one file in a list so a single file goes through the same open, analyse, close,
        /// convert and complete sequence.
        /// </summary>
        public void PrepareSelectFile((string filePath, string extension) file)
        {
            var list = new List<(string filePath, string extension)>() { file };

            PrepareSelectFile(list);
        }

        /// <summary>
        /// The order matters. MediaInfo must exist before PrepareFile, because AnalyCreateTrack
        /// reads through it. ConvertMedia runs after the loop and blocks until conversion ends, so
        /// PrepareAllCompleted fires only after converted tracks are in PrepareTracks.
        /// </summary>
        public void PrepareSelectFile(List<(string filePath, string extension)> files)
        {
            InitMediaInfo();

            this.PrepareFile(files);

            this.mediaInfoHepler.Close();

            // Runs even when the loop was skipped part-way, so files queued before the skip are
            // still converted.
            ConvertMedia();

            PrepareAllCompleted?.Invoke();
        }

        /// <summary>
        /// Imports tracks picked from an iTunes library. Each Track is stored in
        /// _currentPrepareiTunesItem before analysis so the new NewTrack carries its play count,
        /// rating and last-played time. The extension is taken from the Location path.
        /// </summary>
        public void PrepareiTunesFile(List<Track> datas)
        {
            InitMediaInfo();

            foreach (var item in datas)
            {
                // A skip only ends the file loop: the helper is still closed, queued files are
                // still converted and PrepareAllCompleted still fires.
                if (IsSkip)
                    break;

                CheckThread();

                _currentPrepareiTunesItem = item;

                PrepareSingleFile((item.Location, CorrectStringTool.TryGetExtension(item.Location)));
            }

            this.mediaInfoHepler.Close();

            ConvertMedia();

            PrepareAllCompleted?.Invoke();
        }

        /// <summary>
        /// Prepares several named playlists in one run. PrepareTracks and ConvertTracks are cleared
        /// for each playlist, so after PrepareFile they hold only that playlist's results. The
        /// ready tracks are copied into PreparePlaylists and the queued ones collected in
        /// tempConverts, so one ConvertMedia call handles every playlist at the end.
        /// </summary>
        public void PreparePlaylistFile(Dictionary<string, List<string>> dataArray)
        {
            PreparePlaylist = true;

            InitMediaInfo();

            // Adds each playlist's path count, e.g. lists of 3 and 5 paths add 8 to _totalCount.
            dataArray.ToList().ForEach(p => _totalCount += p.Value.Count);

            var tempfiles = new List<(string filePath, string extension)>();

            var tempConverts = new List<NewTrack>();

            foreach (var item in dataArray)
            {
                tempfiles.Clear();
                // Clearing here also drops anything PrepareTracks held from earlier calls on this
                // instance.
                PrepareTracks.Clear();
                ConvertTracks.Clear();

                item.Value.ForEach(p => tempfiles.Add((p, CorrectStringTool.TryGetExtension(p))));

                PrepareFile(tempfiles);

                // Only the first result for a name is stored; if PreparePlaylists already holds
                // that name from an earlier call, the new tracks are dropped.
                if (!PreparePlaylists.ContainsKey(item.Key))
                {
                    var tracks = new List<NewTrack>();
                    tracks.AddRange(PrepareTracks);
                    PreparePlaylists.Add(item.Key, tracks);
                }

                if (ConvertTracks != null && ConvertTracks.Count > 0)
                {
                    // Album is set to the playlist name so that, under Nodes.None,
                    // MediaConv_EncodeFinishedEvent can put the converted track into the right
                    // playlist.
                    ConvertTracks.ForEach(p => p.Album = item.Key);
                    tempConverts.AddRange(ConvertTracks);
                }
            }

            // Replaces the last playlist's queue with the queue collected over all playlists,
            // which is what ConvertMedia walks.
            ConvertTracks.Clear();

            ConvertTracks.AddRange(tempConverts);

            this.mediaInfoHepler.Close();

            ConvertMedia();

            PrepareAllCompleted?.Invoke();
        }

        /// <summary>
        /// Returns early on IsSkip, leaving later files neither prepared nor reported; CheckThread
        /// runs before each file.
        /// </summary>
        private void PrepareFile(List<(string filePath, string extension)> files)
        {
            foreach (var file in files)
            {
                if (IsSkip)
                    return;

                CheckThread();

                PrepareSingleFile(file);
            }
        }

        /// <summary>
        /// Builds a fresh helper for each run and sets its options before any file is opened, since
        /// AnalyCreateTrack expects the helper to exist.
        /// </summary>
        private void InitMediaInfo()
        {
            this.mediaInfoHepler = new MediaInfoHelper();

            this.mediaInfoHepler.Option("Info_Version", "");
            this.mediaInfoHepler.Option("Info_Parameters");
            this.mediaInfoHepler.Option("Info_Codecs");
        }

        /// <summary>
        /// Validates one file, turns HEIC into JPEG when the device cannot read HEIC, and then
        /// branches. Supported extensions are parsed by type and routed by AddPrepareTracks;
        /// unsupported ones go to CreateConvertTrack. Every path ends with a PrepareSignleCompleted
        /// call, except the early missing-file and empty-extension returns, which only write a
        /// trace.
        /// </summary>
        private void PrepareSingleFile((string filePath, string extension) file)
        {
            var filePath = file.filePath;

            if (!filePath.IsExistsFile())
            {
                Trace.TraceError($"<{filePath}> is not exists");

                return;
            }

            var extension = file.extension;
            if (extension.IsNullOrEmpty())
            {
                Trace.TraceError($"<{filePath}>'s format is null");

                return;
            }

            // The name is taken from the original path, so a HEIC file converted below keeps its
            // own name in events and results.
            var fileName = CorrectStringTool.TryGetFileNameWithoutExtension(filePath);

            // before analy file ,save file name.
            this.PrepareFileNameEvent?.Invoke(fileName);

            // The extension is lowercased for the test, so '.HEIC' qualifies too. The Convert
            // cache folder is emptied before the first such file of this run only, since the
            // tracks prepared from earlier files point at their converted copies in it.
            if (extension.ToLower().Equals(".heic") && !_isSupportHEIC)
            {
                var cachePath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "Convert");

                if (!_isConvertCacheCleared)
                {
                    FolderTool.DeleteFolder(cachePath);
                    _isConvertCacheCleared = true;
                }

                Directory.CreateDirectory(cachePath);

                var sourcePath = Path.Combine(cachePath, fileName + extension);

                // A 0 return from CopyFile is treated as success. If copying or conversion fails,
                // filePath and extension still point at the HEIC original, which then goes through
                // the normal support checks.
                if (FileTool.CopyFile(filePath, sourcePath) == 0)
                {
                    var destPath = Path.Combine(cachePath, fileName + ".jpg");

                    // GetAvailableFilePath returns a free name if the .jpg already exists in the
                    // folder.
                    destPath = FileTool.GetAvailableFilePath(destPath);

                    if (HEICTool.ConvertToJPG(sourcePath, destPath, true))
                    {
                        filePath = destPath;

                        extension = ".jpg";
                    }
                }
            }

            NewTrack tempTrack = null;

            bool isConvertFile = false;

            // The type comes from the extension alone, before support is checked, so a converted
            // HEIC is classified by its new '.jpg'.
            ImportType importType = CheckImportFileType(extension);

            // Returns the lowercased extension when it is supported and an empty string otherwise.
            // It can switch _prepareNode from Audio to IBook as a side effect, which holds for
            // this file only and is undone at the end of this method.
            var prepareNode = this._prepareNode;
            var ext = CheckIsSupportImportFile(extension);
            if (!string.IsNullOrEmpty(ext))
            {
                if (importType == ImportType.App)
                {
                    // Apps never get a NewTrack: PrepareTransApps adds to TransApps and reports
                    // its own result.
                    this.PrepareTransApps(filePath);
                }
                else
                {
                    if (importType == ImportType.Book)
                    {
                        tempTrack = CreateBookTrack(filePath, extension);
                    }
                    else if (importType == ImportType.Photo)
                    {
                        var photoInfo = PhotoOperateInfo.getInstence();

                        // Three album choices: a new album, an album the user picked with its key,
                        // or the device's default album under a localised name. The new album is
                        // named after the photo's folder unless the user gave AlbumName.
                        if (photoInfo.IsCreateAlbums)
                        {
                            // Example: for a photo inside a folder named Trip with no AlbumName
                            // set, GetDirectoryName gives the folder path and GetFileName of that
                            // path gives Trip.
                            var createAlbumName = System.IO.Path.GetDirectoryName(filePath);

                            if (string.IsNullOrEmpty(photoInfo.AlbumName))
                                createAlbumName = System.IO.Path.GetFileName(createAlbumName);
                            else
                                createAlbumName = photoInfo.AlbumName;

                            tempTrack = CreatePhotoTrack(filePath, createAlbumName, -1000);
                        }
                        else if (photoInfo.IsUseCurrentAlbum)
                        {
                            tempTrack = CreatePhotoTrack(filePath, photoInfo.AlbumName, photoInfo.AlbumKey);
                        }
                        else
                        {
                            var albumName = ResourceManager.GetResourceValue("MSG_AddPhotoToDefaultAlbum");
                            tempTrack = CreatePhotoTrack(filePath, albumName, photoInfo.GetDefAlbumKey(CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber)));
                        }
                    }
                    else if (importType == ImportType.Media)
                    {
                        // ext is the lowercased extension returned by the support check, not the
                        // caller's casing.
                        tempTrack = CreateMediaTrack(filePath, ext);
                    }

                    // 解析成功添加
                    if (tempTrack != null)
                    {
                        // A track parsed from a supported extension may still be queued for
                        // conversion here, for videos the device rejects or for .webp images.
                        this.AddPrepareTracks(filePath, fileName, extension, tempTrack);
                    }
                    else  // 解析失败
                    {
                        // A file that passed the support check but could not be parsed counts
                        // toward the result total. It is reported Failed with a placeholder track
                        // that carries only its name and extension.
                        var result = ResultDataManager.Instance;
                        result.Record(TransmissionType.ImportDevice, EnumTransferResult.DataAnalysisError, fileName);

                        result.AddTotalCount(1);

                        tempTrack = new NewTrack();

                        tempTrack.FileName = fileName;
                        tempTrack.Extension = extension;
                        PrepareSignleCompleted?.Invoke(tempTrack, StateType.Failed);
                    }
                }
            }
            else
            {
                isConvertFile = true;
            }

            // 解析器支持不了格式,都去转换器测试是否支持
            if (isConvertFile)
            {
                CreateConvertTrack(filePath, fileName, extension);
            }

            if (this._prepareNode != prepareNode)
            {
                this._prepareNode = prepareNode;
                InitSupportData();
            }
        }

        /// <summary>
        /// Called from MediaConv_EncodeFinishedEvent for every successful encode outside
        /// Nodes.None. filePath is the converted output and artworkPath the converter's thumbnail.
        /// The track goes into PrepareTracks without another PrepareSignleCompleted, because the
        /// source was already reported when it was queued.
        /// </summary>
        public void PrepareConvertedSignleFile(string filePath, string artworkPath, MediaTypeEnum convertType, Guid guid = default)
        {
            var fileName = CorrectStringTool.TryGetFileNameWithoutExtension(filePath);
            var extension = CorrectStringTool.TryGetExtension(filePath);

            var result = ResultDataManager.Instance;

            if (!string.IsNullOrEmpty(extension))
            {
                ImportType importType = CheckImportFileType(extension);

                NewTrack tempTrack = null;

                if (importType == ImportType.Media)
                {
                    try
                    {
                        // Recorded before analysis because AnalyCreateTrack, with isAnalyConvert
                        // true, looks up the thumbnail in ConvertArtwork by this same path. A
                        // later entry for the same path replaces the earlier one.
                        if (ConvertArtwork.ContainsKey(filePath))
                        {
                            ConvertArtwork[filePath] = artworkPath;
                        }
                        else
                        {
                            ConvertArtwork.Add(filePath, artworkPath);
                        }

                        // isAnalyConvert true makes GetMediaArtWork ignore embedded cover data and
                        // use the converter's thumbnail instead.
                        tempTrack = AnalyCreateTrack(filePath, false, extension, true);

                        if (tempTrack != null)
                        {
                            // The media type from analysis is then adjusted to the kind of output
                            // the converter produced.
                            GetConvertMediaType(tempTrack, convertType);

                            PrepareTracks.Add(tempTrack);
                        }
                    }
                    catch (Exception ep)
                    {
                        // A failure here is recorded as a processing error rather than an analysis
                        // error, and the output is not added.
                        ResultDataManager.Instance.Record(TransmissionType.ImportDevice, EnumTransferResult.DataProcessIsError, fileName, ep);
                        tempTrack = null;
                        Trace.TraceError("Analy File Tag Exception:" + ep.Message + "\r\n  StackTrace:" + ep.StackTrace);
                    }

                }
                else if (importType == ImportType.Photo)
                {
                    // Converted photos always go to the device's default album, whatever album
                    // option was chosen for the source file.
                    var albumName = ResourceManager.GetResourceValue("MSG_AddPhotoToDefaultAlbum");
                    tempTrack = CreatePhotoTrack(filePath, albumName, PhotoOperateInfo.getInstence().GetDefAlbumKey(CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber)));
                    PrepareTracks.Add(tempTrack);
                }
                else
                {
                    // Outputs that are neither media nor photo, and outputs without an extension,
                    // are only recorded as not supported.
                    result.Record(TransmissionType.ImportDevice, EnumTransferResult.NotSuport, fileName);
                }
            }
            else
            {
                result.Record(TransmissionType.ImportDevice, EnumTransferResult.NotSuport, fileName);
            }
        }

        /// <summary>
        /// Reconciles the media type from analysis with the converter's output kind. Music keeps
        /// iTunes U, podcast, voice memo and ringtone types and otherwise becomes Audio. Movie
        /// keeps home video, music video and TV show types and otherwise becomes Movie. Ringtone
        /// and None overwrite the type outright, and any other value leaves it unchanged.
        /// </summary>
        private void GetConvertMediaType(NewTrack newTrack, MediaTypeEnum convertType)
        {
            switch (convertType)
            {
                case MediaTypeEnum.Music:
                    if (newTrack.DBMediaType != MediaType.ITunesU && newTrack.DBMediaType != MediaType.Podcast && newTrack.DBMediaType != MediaType.VoiceMemo && newTrack.DBMediaType != MediaType.Ringtone)
                    {
                        newTrack.DBMediaType = MediaType.Audio;
                    }
                    break;
                case MediaTypeEnum.Ringtone:
                    newTrack.DBMediaType = MediaType.Ringtone;//手机铃声 = 16384
                    break;
                case MediaTypeEnum.Movie:
                    if (newTrack.DBMediaType != MediaType.HomeVideo && newTrack.DBMediaType != MediaType.MusicVideo && newTrack.DBMediaType != MediaType.TVShow)
                    {
                        newTrack.DBMediaType = MediaType.Movie;
                    }
                    break;
                case MediaTypeEnum.None:
                    newTrack.DBMediaType = MediaType.Audio;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a MediaInfo format name to an output extension for the current node, after
        /// lowercasing. Unknown names get a per-node default: 'flac' under MovieNode gives '.wmv'
        /// when isVideo is set and '.wma' otherwise, and under tones it gives '.m4a'. StandMovie
        /// always gives '.mp4', and nodes not listed give an empty string.
        /// </summary>
        private string GetExtentsion(string formatStr, bool isVideo = false)
        {
            // A null formatStr stays null after the ?. call, matches no name, and so takes each
            // node's default branch.
            formatStr = formatStr?.ToLower();

            string extension = "";

            if (this._prepareNode == Nodes.MovieNode)
            {
                if (formatStr == "mpeg audio")
                {
                    extension = ".mp3";
                }
                else if (formatStr == "aac audio")
                {
                    extension = ".m4a";
                }
                else if (formatStr == "wav audio")
                {
                    extension = ".wav";
                }
                else if (formatStr == "mpeg-4 video")
                {
                    extension = ".mp4";
                }
                else if (formatStr == "mpeg-4")
                {
                    extension = ".mp4";
                }
                else if (formatStr == "windows media")
                {
                    extension = ".wma";
                }
                else if (formatStr == "matroska")
                {
                    extension = ".mka";
                }
                else
                {
                    if (isVideo)
                    {
                        extension = ".wmv";
                    }
                    else
                    {
                        extension = ".wma";
                    }
                    Trace.TraceInformation("no extension format:" + formatStr);
                }
            }
            else if (this._prepareNode == Nodes.StandMusic)
            {
                if (formatStr == "mpeg audio")
                {
                    extension = ".mp3";
                }
                else if (formatStr == "aac audio")
                {
                    extension = ".m4a";
                }
                else if (formatStr == "wav audio")
                {
                    extension = ".wav";
                }
                else if (formatStr == "matroska")
                {
                    extension = ".mka";
                }
                else
                {
                    extension = ".wma";
                }
            }
            else if (this._prepareNode == Nodes.tones)
            {
                if (formatStr == "mpeg audio")
                {
                    extension = ".mp3";
                }
                else
                {
                    extension = ".m4a";
                }
            }
            else if (this._prepareNode == Nodes.StandMovie)
            {
                if (formatStr == "mpeg-4 video")
                {
                    extension = ".mp4";
                }
                else
                {
                    extension = ".mp4";
                }
            }
            else if (this._prepareNode == Nodes.Photos)
            {
                if (isVideo)
                {
                    if (formatStr == "mpeg-4")
                    {
                        extension = ".mp4";
                    }
                    else
                    {
                        extension = ".mp4";
                    }
                }
                else if (formatStr == "bitmap")
                {
                    extension = ".bmp";
                }
                else if (formatStr == "png")
                {
                    extension = ".png";
                }
                else
                {
                    extension = ".jpg";
                }
            }
            return extension;
        }

        /// <summary>
        /// Lowercases the extension and looks for it among the _supportExt patterns after removing
        /// '*' and trimming. Under Nodes.Audio a miss switches the node to IBook until
        /// PrepareSingleFile is done with this file, reloads the support data and retries once.
        /// The retry cannot recurse again because the node is no longer Audio.
        /// </summary>
        private string CheckIsSupportImportFile(string extension)
        {
            var fileExt = "";

            bool isSupported = false;

            fileExt = extension.ToLower();
            if (!string.IsNullOrEmpty(fileExt)
                && _supportExt != null)
            {
                try
                {
                    // Only the input is lowercased: a pattern '*.M4B' becomes '.M4B' and does not
                    // equal '.m4b'.
                    isSupported = _supportExt.Where(e => e.Replace('*', ' ').Trim() == fileExt).ToList().Count > 0;
                }
                catch
                {
                    isSupported = false;
                }
            }

            if (isSupported)
                return fileExt;

            // This fallback makes an Audio run also accept audiobook formats, but only for files
            // that miss the audio list.
            if (this._prepareNode == Nodes.Audio)
            {
                this._prepareNode = Nodes.IBook;
                InitSupportData();

                return CheckIsSupportImportFile(extension);
            }

            return "";
        }

        /// <summary>
        /// Classifies by extension alone, ignoring dots and case. pdf and epub are books, the
        /// listed image formats including heic and webp are photos, and ipa and pxl are apps.
        /// Anything else is media unless the video-as-photo rule below applies. A null or empty
        /// extension yields Media.
        /// </summary>
        private ImportType CheckImportFileType(string extension)
        {
            var importType = ImportType.Media;

            string fileExtension = "";

            if (!string.IsNullOrEmpty(extension))
            {
                fileExtension = extension.ToLower();

                // Removing every dot lets both '.JPG' and 'jpg' reach the same case label.
                fileExtension = fileExtension.Replace(".", "");

                switch (fileExtension)
                {
                    case "pdf":
                    case "epub":
                        importType = ImportType.Book;
                        break;
                    case "png":
                    case "jpg":
                    case "gif":
                    case "jpeg":
                    case "bmp":
                    case "tiff":
                    case "heic":
                    case "webp":
                        importType = ImportType.Photo;
                        break;
                    case "ipa":
                    case "pxl":
                        importType = ImportType.App;
                        break;
                    default:
                        // When photo conversion is on and the device accepts videos as photos, an
                        // extension found in any of the device's photo-video format strings is
                        // treated as a photo. Contains is a substring test, so it matches any
                        // entry that includes those letters.
                        if (DataConvertAdapter.IsConvertPhoto)
                        {
                            var device = CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber);
                            //支持视频转为照片
                            if (device.IsImportVideoToPhoto)
                            {
                                var photoSubFormat = device.GetPhotoSupportVideoFormat();

                                if (photoSubFormat?.FirstOrDefault(p => p.Contains(fileExtension)) != null)
                                {
                                    importType = ImportType.Photo;
                                    break;
                                }
                            }
                        }

                        importType = ImportType.Media;
                        break;
                }
            }
            return importType;
        }

        /// <summary>
        /// Sets DBMediaType from the target node. Podcast and iTunes U set a type only when IsVideo
        /// is known, choosing the video or audio variant. Photo nodes leave the type as it is.
        /// MovieNode and any unlisted node fall back to the extension rules of the one-argument
        /// overload.
        /// </summary>
        private void CheckMediaType(NewTrack newTrack, Nodes nodeType)
        {
            switch (nodeType)
            {
                case Nodes.StandMovie:
                    newTrack.DBMediaType = MediaType.Movie;
                    break;
                case Nodes.HomeVideo:
                    newTrack.DBMediaType = MediaType.HomeVideo;
                    break;
                case Nodes.StandMusic:
                    newTrack.DBMediaType = MediaType.Audio;
                    break;
                case Nodes.None:
                    newTrack.DBMediaType = MediaType.Audio;
                    break;
                case Nodes.MusicVideo:
                    newTrack.DBMediaType = MediaType.MusicVideo;
                    break;
                case Nodes.Podcast:
                    if (newTrack.IsVideo.HasValue)
                    {
                        if (newTrack.IsVideo.Value)
                        {
                            newTrack.DBMediaType = MediaType.VideoPodcast;
                        }
                        else
                        {
                            newTrack.DBMediaType = MediaType.Podcast;
                        }
                    }
                    break;
                case Nodes.tones:
                    newTrack.DBMediaType = MediaType.Ringtone;
                    break;
                case Nodes.TVShow:
                    newTrack.DBMediaType = MediaType.TVShow;
                    break;
                case Nodes.Voicememo:
                    newTrack.DBMediaType = MediaType.VoiceMemo;
                    break;
                case Nodes.IBook:
                    newTrack.DBMediaType = MediaType.AudioBook;
                    break;
                case Nodes.itunesU:
                    if (newTrack.IsVideo.HasValue)
                    {
                        if (newTrack.IsVideo.Value)
                        {
                            newTrack.DBMediaType = MediaType.ITunesUVideo;
                        }
                        else
                        {
                            newTrack.DBMediaType = MediaType.ITunesU;
                        }
                    }
                    break;
                case Nodes.MovieNode:
                    CheckMediaType(newTrack);
                    break;
                case Nodes.photoLibrary:
                case Nodes.CameraRoll:
                case Nodes.PhotoStream:
                    break;
                default:
                    CheckMediaType(newTrack);
                    break;
            }
        }

        /// <summary>
        /// Used when the node does not fix a type. With IsVideo known, the base is Movie or Audio,
        /// and then the path's extension overrides it case-insensitively: .m4b is audiobook, .m4r
        /// ringtone, and .m4a with the recording mark voice memo. With IsVideo null, as for tracks
        /// queued by CreateConvertTrack, only the .ogg rule below applies.
        /// </summary>
        private void CheckMediaType(NewTrack newTrack)
        {
            if (newTrack.IsVideo != null)
            {
                newTrack.DBMediaType = (newTrack.IsVideo.Value ? MediaType.Movie : MediaType.Audio);

                if (newTrack.FilePath.EndsWith(".m4b", StringComparison.InvariantCultureIgnoreCase))  // 音频书籍 MediaType.AudioBook
                {
                    newTrack.DBMediaType = MediaType.AudioBook;
                }
                else if (newTrack.FilePath.EndsWith(".m4r", StringComparison.InvariantCultureIgnoreCase)) // 铃声 MediaType.Ringtone
                {
                    newTrack.DBMediaType = MediaType.Ringtone;
                }
                else if (newTrack.FilePath.EndsWith(".m4a", StringComparison.InvariantCultureIgnoreCase) && CheckMediaM4aIsRecording(newTrack.FilePath)) // 录音 MediaType.VoiceMemo
                {
                    newTrack.DBMediaType = MediaType.VoiceMemo;
                }
            }
            else 
            {
                // GetExtension keeps the original case, so only a lowercase '.ogg' becomes a
                // ringtone here and 'song.OGG' does not.
                if (System.IO.Path.GetExtension(newTrack.FilePath) == ".ogg")
                {
                    newTrack.DBMediaType = MediaType.Ringtone;
                }
            }
        }

        /// <summary>
        /// Final routing for a parsed track. Videos are checked against the device by the
        /// converter: a zero result queues the track for conversion with a node-based media type,
        /// and any other result adds it as it is. Non-video tracks are added directly unless their
        /// extension is .webp. Every path reports Success first, so queued files also show as
        /// successes.
        /// </summary>
        private void AddPrepareTracks(string item, string fileName, string extension, NewTrack tempTrack)
        {
            tempTrack.FileName = fileName;
            tempTrack.Extension = extension;

            if (tempTrack.IsVideo == true)
            {
                var result = MediaConverter.getInstence().CheckDeviceConvert(item, _supportVideoConvert, _supportAudioConvert, _supportVideo, _supportAudio);

                if (result != 0)
                {
                    PrepareSignleCompleted?.Invoke(tempTrack, StateType.Success);

                    PrepareTracks.Add(tempTrack);
                }
                else
                {
                    tempTrack.FileName = fileName;

                    tempTrack.Title = fileName;

                    tempTrack.FilePath = item;

                    // IsConvertTrack and FilePath let ConvertMedia and the finished handler treat
                    // this entry as a conversion source rather than an import.
                    tempTrack.IsConvertTrack = true;

                    PrepareSignleCompleted?.Invoke(tempTrack, StateType.Success);

                    CheckMediaType(tempTrack, this._prepareNode);

                    ConvertTracks.Add(tempTrack);
                }
            }
            else
            {
                PrepareSignleCompleted?.Invoke(tempTrack, StateType.Success);

                // webp PC能解析出来，但是手机不支持，需要添加到转换队里
                if (tempTrack.Extension?.ToLower().Equals(".webp") ?? false)
                {
                    ConvertTracks.Add(tempTrack);
                }
                else
                {
                    PrepareTracks.Add(tempTrack);
                }
            }
        }

        /// <summary>
        /// Queues a file the device cannot import directly, if its extension is in _convertExt.
        /// Otherwise it logs a warning, records the file as not supported and reports NotSupport
        /// with a track that holds only name and title. Queued tracks get a new Id for matching
        /// converter callbacks, IsConvertTrack set, and a node-based media type.
        /// </summary>
        private void CreateConvertTrack(string item, string fileName, string extension)
        {
            NewTrack tempTrack = new NewTrack();

            tempTrack.Id = Guid.NewGuid();

            // 判断转换器是否支持,加入转换队列
            if (CheckIsConvertFile(extension))
            {
                tempTrack = new NewTrack();
                tempTrack.FileName = fileName;
                tempTrack.Id = Guid.NewGuid();
                tempTrack.Title = fileName;
                tempTrack.FilePath = item;
                tempTrack.IsConvertTrack = true;

                // IsVideo is still null on this fresh track, so outside the nodes that fix a type
                // only the .ogg ringtone rule can apply.
                CheckMediaType(tempTrack, this._prepareNode);
                PrepareSignleCompleted?.Invoke(tempTrack, StateType.Success);
                ConvertTracks.Add(tempTrack);
            }
            else
            {
                this.WriteWarning($"<{extension}> is not support to convert, prepare node: {this._prepareNode}");

                if (tempTrack == null)
                {
                    tempTrack = new NewTrack();
                }

                tempTrack.FileName = fileName;
                tempTrack.Title = fileName;

                // log
                ResultDataManager.Instance.Record(TransmissionType.ImportDevice, EnumTransferResult.NotSuport, fileName);

                // UI
                PrepareSignleCompleted?.Invoke(tempTrack, StateType.NotSupport);
            }
        }

        /// <summary>
        /// Same pattern matching as CheckIsSupportImportFile, but against _convertExt and without
        /// the node fallback; a null list rejects every extension.
        /// </summary>
        private bool CheckIsConvertFile(string extension)
        {
            bool isConvertible = false;

            var fileExt = "";

            fileExt = extension.ToLower();

            if (!string.IsNullOrEmpty(fileExt)
                && _convertExt != null)
            {
                isConvertible = _convertExt.Where(e => e.Replace('*', ' ').Trim() == fileExt).ToList().Count > 0;
            }

            return isConvertible;
        }

        /// <summary>
        /// Wraps AnalyCreateTrack for a source file and turns any exception into null, which
        /// callers report as an analysis failure.
        /// </summary>
        private NewTrack CreateMediaTrack(string filePath, string extension)
        {
            NewTrack tempTrack = null;

            try
            {
                tempTrack = AnalyCreateTrack(filePath, false, extension, false);
            }
            catch (Exception ep)
            {
                tempTrack = null;

                Trace.TraceInformation("Analy File Tag Exception:" + ep.Message + "\r\n  StackTrace:" + ep.StackTrace);
            }

            return tempTrack;
        }

        /// <summary>
        /// Builds a NewTrack from the MediaInfo tags of one file. It opens the file in the shared
        /// helper, decides audio or video, and rejects videos without usable dimensions or aspect
        /// ratios. It then reads tags with localised defaults, fetches artwork while the file is
        /// still open, closes the helper, and fills play data. Returns null when the file cannot be
        /// opened or a video is rejected; other failures reach the caller as exceptions.
        /// </summary>
        private NewTrack AnalyCreateTrack(string filePath, bool containRatingAndPlayCount, string extension, bool isAnalyConvert)
        {
            var track = new NewTrack();
            track.Extension = extension;

            #region 解析

            var returnVal = this.mediaInfoHepler.Open(filePath);
            if (returnVal < 0)
            {
                Trace.TraceInformation("Crate track: open failed, file path:" + filePath);

                return null;
            }

            bool isAnalySuccess = true; //是否继续解析数据库属性，数据
            MediaTypeEnum newType = MediaTypeEnum.Music;

            // Image media is treated like video here. Unknown media falls back to the file
            // extension, where .m4v, .mp4, .mov and .wmv count as video.
            if (this.mediaInfoHepler.MediaKind == MediaTypes.AudioMedia)
            {
                newType = MediaTypeEnum.Music;
            }
            else if(this.mediaInfoHepler.MediaKind == MediaTypes.VideoMedia)
            {
                newType = MediaTypeEnum.Movie;
                isAnalySuccess = true;
            }
            else if(this.mediaInfoHepler.MediaKind == MediaTypes.ImageMedia)
            {
                newType = MediaTypeEnum.Movie;
            }
            else if (this.mediaInfoHepler.MediaKind == MediaTypes.UnknownMedia)
            {
                track.IsVideo = IsVideoFile(filePath);

                if (track.IsVideo == true)
                {
                    newType = MediaTypeEnum.Movie;
                }
            }

            if (newType == MediaTypeEnum.Movie)
            {
                // Nodes that only hold audio force video files to Music, so a video added as a
                // ringtone, podcast or voice memo is handled as audio and skips the dimension
                // checks.
                if (this._prepareNode == Nodes.StandMusic || this._prepareNode == Nodes.Podcast || this._prepareNode == Nodes.None || this._prepareNode == Nodes.tones || this._prepareNode == Nodes.IBook || this._prepareNode == Nodes.Voicememo)
                {
                    newType = MediaTypeEnum.Music;
                }
            }

            if (newType == MediaTypeEnum.Movie)
                track.IsVideo = true;
            else
                track.IsVideo = false;

            if (newType == MediaTypeEnum.Movie)
            {
                var ret = false;
                try
                {
                    // Width and height default to 0 when MediaInfo has no value. A non-numeric
                    // value throws into the catch, which leaves ret false and lets the file
                    // through.
                    var widthString = MediaGetProperty(StreamKind.Video, "Width");
                    var heightString = MediaGetProperty(StreamKind.Video, "Height");
                    var width = Convert.ToInt32((string.IsNullOrEmpty(widthString) ? "0" : widthString));
                    var height = Convert.ToInt32((string.IsNullOrEmpty(heightString) ? "0" : heightString));

                    string wString = "";
                    string hString = "";

                    // The aspect ratios are only tested for presence; the 'ratio:1' strings built
                    // from them serve only that test.
                    var ratio = MediaGetProperty(StreamKind.Video, "PixelAspectRatio");
                    if (!string.IsNullOrEmpty(ratio))
                    {
                        wString = string.Format("{0}:{1}", ratio, 1);
                    }
                    else
                    {
                        wString = "";
                    }
                    var displayRatio = MediaGetProperty(StreamKind.Video, "DisplayAspectRatio");
                    if (!string.IsNullOrEmpty(displayRatio))
                    {
                        hString = string.Format("{0}:{1}", displayRatio, 1);
                    }
                    else
                    {
                        hString = "";
                    }

                    // On devices at OS 7 or later, a video missing either store tag becomes
                    // HomeVideo, or Movie when the target is StandMovie. CheckMediaType later in
                    // this method replaces this type for most nodes.
                    if (_supportHomeVideo)
                    {
                        //PS：如果有主分类，那么需要全部数据存在，比如：AppleStoreAccount、AppleStoreCatalogID、iTunesAccountID等，哪怕是空值也得赋值，否则会变成电影分类。
                        var tempString = MediaGetProperty(StreamKind.General, "AppleStoreAccount");
                        var appleStore = !string.IsNullOrEmpty(tempString) ? Helpers.CheckEncode(tempString) : "";
                        var tempString2 = MediaGetProperty(StreamKind.General, "AppleStoreCatalogID");
                        var catlog = !string.IsNullOrEmpty(tempString2) ? Helpers.CheckEncode(tempString2) : "";

                        if (string.IsNullOrEmpty(appleStore) || string.IsNullOrEmpty(catlog))
                        {
                            if (this._prepareNode == Nodes.StandMovie)
                            {
                                track.DBMediaType = MediaType.Movie;
                            }
                            else
                            {
                                track.DBMediaType = MediaType.HomeVideo;
                            }
                        }
                    }

                    // Example: a stream reporting 1920 by 1080 but no DisplayAspectRatio still
                    // fails this test, so the helper is closed and null returned.
                    if (width == 0 || height == 0 || string.IsNullOrEmpty(hString) || string.IsNullOrEmpty(wString))
                    {
                        Trace.TraceInformation("File Bitrate or SampleRate not found. Skip!");
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    ret = false;
                    Trace.TraceInformation("Analyse video file Exception:" + e.Message + "\r\n StackTrace:" + e.StackTrace);
                }
                if (ret)
                {
                    track = null;

                    this.mediaInfoHepler.Close();

                    return null;
                }
            }

            var mFileLength = MediaGetProperty(StreamKind.General, "FileSize");
            // long.Parse throws on a non-numeric size, and that exception leaves the method.
            track.fileSize = (!string.IsNullOrEmpty(mFileLength) ? long.Parse(mFileLength) : 0L);

            track.FilePath = filePath;

            var bitRateString = MediaGetProperty(StreamKind.Audio, "BitRate");
            // MediaInfo reports bit rate in bits per second, so 320000 becomes 320 kbps. Any
            // fractional part is cut by ConvertToUInt32 before the division.
            track.Bitrate = ConvertToUInt32(string.IsNullOrEmpty(bitRateString) ? "0" : bitRateString) / 1000;  //默认kbps

            var positionString = MediaGetProperty(StreamKind.General, "Track/Position");
            track.TrackNumber = ConvertToUInt32(string.IsNullOrEmpty(positionString) ? "0" : positionString);

            track.FileName = System.IO.Path.GetFileNameWithoutExtension(filePath);

            var totalDiscCountString = MediaGetProperty(StreamKind.General, "Part/Position_Total");
            track.TotalDiscCount = ConvertToUInt32(string.IsNullOrEmpty(totalDiscCountString) ? "0" : totalDiscCountString);

            var tagTrackCountString = MediaGetProperty(StreamKind.General, "Track/Position_Total");
            track.AlbumTrackCount = ConvertToUInt32(string.IsNullOrEmpty(tagTrackCountString) ? "0" : tagTrackCountString);

            var titleStr = MediaGetProperty(StreamKind.General, "Title");
            track.Title = !string.IsNullOrEmpty(titleStr) ? Helpers.CheckEncode(titleStr) : "";

            // Ringtones always take the file name as title, whatever their Title tag says.
            if (string.IsNullOrEmpty(track.Title) || this._prepareNode == Nodes.tones)
            {
                track.Title = CorrectStringTool.TryGetFileNameWithoutExtension(filePath);
            }

            var transFlag = false;

            if (extension.Contains("m4a"))//自带音乐导入ipad后import 会被标记为TRANS,阻止不掉,文件变文件录音,m4a导出后会带一段voicememo数据，转换下导出去除兼容手机。
            {
                if (this._prepareNode == Nodes.MovieNode || this._prepareNode == Nodes.Voicememo)
                {
                    // Here only .m4a files under MovieNode or Voicememo are checked for the
                    // recording marker; a positive result sends the track down the voice-memo
                    // branch below.
                    transFlag = this.CheckMediaM4aIsRecording(filePath);
                }
            }

            var lengthString = MediaGetProperty(StreamKind.General, "Duration");
            // MediaInfo gives the general Duration in milliseconds; any fractional part is
            // dropped.
            track.Length = ConvertToUInt32(string.IsNullOrEmpty(lengthString) ? "0" : lengthString);

            var composerStr = MediaGetProperty(StreamKind.General, "Composer");
            track.Composer = !string.IsNullOrEmpty(composerStr) ? Helpers.CheckEncode(composerStr) : "";

            var commentStr = MediaGetProperty(StreamKind.General, "Comment");
            track.Comments = !string.IsNullOrEmpty(commentStr) ? Helpers.CheckEncode(commentStr) : "";

            // 如果为STAND模式，丢弃如下信息
            if (!transFlag)
            {
                // Album and Genre are taken raw and fall back to localised resource strings when
                // empty.
                track.Album = MediaGetProperty(StreamKind.General, "Album");
                if (string.IsNullOrEmpty(track.Album))
                {
                    track.Album = ResourceManager.GetResourceValue("mediaView_id_4");
                }

                track.Genre = MediaGetProperty(StreamKind.General, "Genre");
                if (string.IsNullOrEmpty(track.Genre))
                {
                    track.Genre = ResourceManager.GetResourceValue("mediaView_id_6");
                }

                var tempString = MediaGetProperty(StreamKind.General, "Album/Performer");
                track.AlbumArtist = !string.IsNullOrEmpty(tempString) ? Helpers.CheckEncode(tempString) : "";

                track.Artist = MediaGetProperty(StreamKind.General, "Performer");

                // Artist fallbacks chain: an empty album artist takes the performer, or else a
                // localised default, and an empty performer then takes the album artist. Example:
                // only Performer set gives both fields that value; neither set gives both the
                // default.
                if (string.IsNullOrEmpty(track.AlbumArtist))
                {
                    if (!string.IsNullOrEmpty(track.Artist))
                    {
                        track.AlbumArtist = track.Artist;
                    }
                    else
                    {
                        track.AlbumArtist = ResourceManager.GetResourceValue("mediaView_id_3");
                    }
                }
                if (string.IsNullOrEmpty(track.Artist))
                    track.Artist = track.AlbumArtist;

                if (isAnalySuccess)
                {
                    CheckMediaType(track, this._prepareNode);
                }

                // Artwork is read before the helper is closed below, because GetMediaArtWork pulls
                // Cover_Data from the still-open file.
                this.GetMediaArtWork(track, filePath, isAnalyConvert);
            }
            else
            {
                // Recordings get fixed voice-memo fields, no artwork and no node-based type
                // mapping.
                track.Artist = "Voice Memos";
                track.Genre = "Voice Memos";
                track.AlbumArtist = "Voice Memos";
                track.IsVideo = false;
                track.DBMediaType = MediaType.VoiceMemo;
            }

            var diskNumberStr = MediaGetProperty(StreamKind.General, "Part/Position");
            track.DiscNumber = ConvertToUInt32(string.IsNullOrEmpty(diskNumberStr) ? "0" : diskNumberStr);

            var mediaSampleString = MediaGetProperty(StreamKind.Audio, "SamplingRate");
            // SamplingRate can hold several values joined by '/'; ConvertToInt32 then falls back
            // to CheckSpecialText.
            track.SampleRate = ConvertToInt32(string.IsNullOrEmpty(mediaSampleString) ? "0" : mediaSampleString);

            this.mediaInfoHepler.Close();

            #endregion

            #region 额外数据

            // Files not picked from iTunes start with no plays, and their rating comes from
            // GetAudioRating.
            if (this._currentPrepareiTunesItem == null)
            {
                track.Rating = GetAudioRating(filePath);
                track.PlayCount = 0;
                track.LastPlayedInt = 0;
            }
            else
            {
                track.PlayCount = _currentPrepareiTunesItem.Playcount;

                // Ratings above 10 are divided by 20, so 100 becomes 5 and 60 becomes 3; values of
                // 10 or less are kept.
                if (_currentPrepareiTunesItem.Rating > 10)
                {
                    track.Rating = _currentPrepareiTunesItem.Rating / 20;
                }
                else
                {
                    track.Rating = _currentPrepareiTunesItem.Rating;
                }

                // Lastplaydate is cast straight to uint with no conversion of its units.
                track.LastPlayedInt = (uint)_currentPrepareiTunesItem.Lastplaydate;
            }

            #endregion

            return track;
        }

        /// <summary>
        /// Case-insensitive suffix test used only when MediaInfo cannot tell the media kind.
        /// </summary>
        private bool IsVideoFile(string FilePath)
        {
            if (FilePath.EndsWith(".m4v", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            if (FilePath.EndsWith(".mp4", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            if (FilePath.EndsWith(".mov", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            if (FilePath.EndsWith(".wmv", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the last 116 bytes of the file as UTF-8 and, after lowercasing, reports a
        /// recording if they contain 'voicememo' or end with the pattern tested below. A shorter
        /// file, or one that cannot be opened for read and write, throws inside the try and gives
        /// false.
        /// </summary>
        private bool CheckMediaM4aIsRecording(string path)
        {
            bool isRecording = false;

            string tailText = "";
            try
            {
                FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.ReadWrite);

                // 结尾文件信息，决定文件属性
                fileStream.Seek(fileStream.Length - 116L, SeekOrigin.Begin);
                BinaryReader br = new BinaryReader(fileStream);

                var tailBytes = br.ReadBytes(116);

                br.Close();
                fileStream.Close();

                tailText = Encoding.UTF8.GetString(tailBytes);
            }
            catch
            {
                tailText = "";
            }

            if (!string.IsNullOrEmpty(tailText))
            {
                tailText = tailText.ToLower();
                if (tailText.Contains("voicememo"))
                {
                    isRecording = true;
                }
                else if (tailText.EndsWith("00000000 00000000"))
                {
                    isRecording = true;
                }
            }

            return isRecording;
        }

        /// <summary>
        /// Reads from the first stream of the given kind only. Any exception becomes an empty
        /// string, which callers treat as a missing value.
        /// </summary>
        private string MediaGetProperty(StreamKind streamKind, string propertyName)
        {
            string returnStr = "";
            try
            {
                returnStr = this.mediaInfoHepler.Get(streamKind, 0, propertyName);
            }
            catch (Exception ep)
            {
                returnStr = "";
                Trace.TraceInformation("Media get " + propertyName + " value exception:" + ep.Message);
            }
            return returnStr;
        }

        /// <summary>
        /// Keeps the integer part of decimal strings, so '245.7' gives 245. Empty, negative,
        /// non-numeric or out-of-range values throw and give 0.
        /// </summary>
        private uint ConvertToUInt32(string value)
        {
            uint length = 0;
            try
            {
                if (value.Contains("."))
                {
                    string[] lengthTempString = value.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (lengthTempString != null && lengthTempString.Count() > 0)
                    {
                        length = Convert.ToUInt32(lengthTempString[0]);
                    }
                    else
                    {
                        length = 0;
                    }
                }
                else
                {
                    length = Convert.ToUInt32(value);
                }
            }
            catch (Exception)
            {
                length = 0;
            }

            return length;
        }

        /// <summary>
        /// A plain integer parses directly. Anything else gives -1 and is retried with
        /// CheckSpecialText, as is a literal '-1', which then becomes 0 because it has no '/'.
        /// </summary>
        private int ConvertToInt32(string value)
        {
            int i = 0;
            try
            {
                i = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                i = -1;
            }

            if (i == -1)
            {
                i = CheckSpecialText(value);
            }

            return i;
        }

        /// <summary>
        /// Splits on '/' and, walking backwards, returns the first part that parses as an integer
        /// after trimming; the first part is never tried. Example: '44100 / 48000' gives 48000,
        /// while '48000 / x' gives 0 because only ' x' is tried. Input without '/' gives 0.
        /// </summary>
        private int CheckSpecialText(string value)
        {
            int result = 0;
            if (value.Contains("/"))
            {
                string[] tempStr = value.Split(new char[] { '/' });
                if (tempStr != null && tempStr.Length > 0)
                {
                    for (int i = tempStr.Length - 1; i > 0; i--)
                    {
                        var tempS = tempStr[i];
                        if (!string.IsNullOrEmpty(tempS))
                        {
                            try
                            {
                                result = Convert.ToInt32(tempS.Trim());
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Embedded cover data is used when present and the file is not a converted output.
        /// Otherwise movie, home video, music video and iTunes U types get a generated image:
        /// converted outputs use the converter's thumbnail from ConvertArtwork, and other videos
        /// get a frame from FFmpeg. Audio without a cover gets no artwork.
        /// </summary>
        private void GetMediaArtWork(NewTrack newTrack, string filePath, bool isAnalyConvert)
        {
            string artwork = mediaInfoHepler.Get(StreamKind.General, 0, "Cover_Data");

            if (!string.IsNullOrEmpty(artwork)
                && !isAnalyConvert)
            {
                byte[] data = null;

                try
                {
                    // Several covers come back joined by ' / ', and the first non-empty one is
                    // decoded. If plain Base64 decoding fails, the split route is tried as well.
                    if (artwork.IndexOf(" / ") > 0)
                    {
                        data = ReadMoreArtwork(artwork);
                    }
                    else
                    {
                        data = Convert.FromBase64String(artwork);
                    }
                }
                catch (Exception ep)
                {
                    Trace.TraceInformation("Read Media Artwork Exception:" + ep.Message);
                    data = ReadMoreArtwork(artwork);
                }

                if (data != null && data.Length > 0)
                {
                    newTrack.AlbumArtData = data;
                }
            }
            // 手机不支持Artwork。PC支持Artwork。没封面的需要抽取下
            else if (newTrack.DBMediaType == MediaType.Movie
                || newTrack.DBMediaType == MediaType.HomeVideo
                || newTrack.DBMediaType == MediaType.MusicVideo
                || newTrack.DBMediaType == MediaType.ITunesU
                || newTrack.DBMediaType == MediaType.ITunesUVideo)
            {
                try
                {
                    if (isAnalyConvert)
                    {
                        // Used only when no artwork is set yet and PrepareConvertedSignleFile
                        // recorded a thumbnail for this exact path.
                        if (newTrack.AlbumArtData == null && ConvertArtwork.Count > 0 && ConvertArtwork.ContainsKey(filePath))
                        {
                            Bitmap bitmap = ReadLocalArtworkDate(ConvertArtwork[filePath]);
                            if (bitmap != null)
                            {
                                CreateTrackArtworkData(bitmap, newTrack);
                            }
                        }
                    }
                    else
                    {
                        GetArtworkThumbnail(newTrack);
                    }
                }
                catch (Exception ep)
                {
                    Trace.TraceInformation("Read video artwork exception:" + ep.Message);
                }

            }
        }

        /// <summary>
        /// Extracts one frame with FFmpeg into a uniquely named cache file and passes the bitmap to
        /// CreateTrackArtworkData. It tries the 1-second mark and then the 2-second mark. A missing
        /// ffmpeg binary or a failed extraction leaves the track without artwork.
        /// </summary>
        private void GetArtworkThumbnail(NewTrack newTrack)
        {
            var ffPath = new FFMPEGTool()._ffmpegPath;

            if (!File.Exists(ffPath))
            {
                Trace.TraceInformation("ffmpeg.exe not exist!");
                return;
            }

            var cachePath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "ThumnailCachesPath");

            if (!Directory.Exists(cachePath))
            {
                Directory.CreateDirectory(cachePath);
            }

            // Ticks make the name unique per call; the delete clears any leftover file of the same
            // name.
            var fileName = Path.Combine(cachePath, DateTime.Now.Ticks.ToString() + "_thumbnail.jpg");
            FileTool.DeleteFile(fileName);

            try
            {
                var tool = new calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync.ConvertEncoder
                {
                    FFmpegPath = ffPath
                };
                if (tool.GetVideoThumbnail(newTrack.FilePath, fileName, "00:00:01"))
                {
                    var tempBitmap = new Bitmap(fileName);
                    if (tempBitmap != null)
                    {
                        CreateTrackArtworkData(tempBitmap, newTrack);
                    }
                }
                else if (tool.GetVideoThumbnail(newTrack.FilePath, fileName, "00:00:02"))
                {
                    var tempBitmap = new Bitmap(fileName);
                    if (tempBitmap != null)
                    {
                        CreateTrackArtworkData(tempBitmap, newTrack);
                    }
                }
                else
                {
                    Trace.TraceWarning($"get thumbnail of <{newTrack.FilePath}> failed");
                }
            }
            catch (Exception eq)
            {
                Trace.TraceError($"Get Import Thumbnail Exception:{eq.Message}");
            }
        }

        /// <summary>
        /// Stores the bitmap as PNG bytes in AlbumArtData. Larger home video and music video images
        /// are fitted into 640 wide by 480 high, and larger movie images into 600 wide by 1024
        /// high. Other types, and images within the limits, are saved at their own size.
        /// </summary>
        private void CreateTrackArtworkData(Bitmap bitmap, NewTrack newTrack)
        {
            if (bitmap != null)
            {
                if (newTrack.DBMediaType == MediaType.HomeVideo || newTrack.DBMediaType == MediaType.MusicVideo)
                {
                    if (bitmap.Height > 480 || bitmap.Width > 640)
                    {
                        // GetThumbnail disposes the bitmap passed to it, so the original is not
                        // touched after this call.
                        Bitmap thumbitmap = GetThumbnail(bitmap, 480, 640);

                        if (thumbitmap != null)
                        {
                            using (MemoryStream reader = new MemoryStream())
                            {
                                thumbitmap.Save(reader, ImageFormat.Png);
                                newTrack.AlbumArtData = reader.GetBuffer();
                            }
                        }
                    }
                    else
                    {
                        using (MemoryStream reader = new MemoryStream())
                        {
                            bitmap.Save(reader, ImageFormat.Png);
                            newTrack.AlbumArtData = reader.GetBuffer();
                        }
                    }
                }
                else if (newTrack.DBMediaType == MediaType.Movie)
                {
                    if (bitmap.Width > 600 || bitmap.Height > 1024)
                    {
                        Bitmap thumbitmap = GetThumbnail(bitmap, 1024, 600);

                        if (thumbitmap != null)
                        {
                            using (MemoryStream reader = new MemoryStream())
                            {
                                thumbitmap.Save(reader, ImageFormat.Png);
                                newTrack.AlbumArtData = reader.GetBuffer();
                            }
                        }
                    }
                    else
                    {
                        using (MemoryStream reader = new MemoryStream())
                        {
                            bitmap.Save(reader, ImageFormat.Png);
                            newTrack.AlbumArtData = reader.GetBuffer();
                        }
                    }
                }
                else
                {
                    using (MemoryStream reader = new MemoryStream())
                    {
                        bitmap.Save(reader, ImageFormat.Png);
                        newTrack.AlbumArtData = reader.GetBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// Scales the image to fit inside destWidth by destHeight, keeping its aspect ratio, and
        /// centres it on a canvas of exactly that size. Example: 1920 by 1080 into 640 by 480
        /// compares 1920*480=921600 with 1080*640=691200, so width limits: it draws 640 by 360, 60
        /// pixels down. The source bitmap b is disposed before returning.
        /// </summary>
        public Bitmap GetThumbnail(Bitmap b, int destHeight, int destWidth)
        {
            Image imgSource = b;
            ImageFormat thisFormat = imgSource.RawFormat;
            int sW = 0, sH = 0;
            int toW = imgSource.Width;
            int toH = imgSource.Height;

            //判断是否需要等比缩放
            if (toH > destHeight || toW > destWidth)//等比缩放
            {
                //计算等比缩放的大小
                if (toW * destHeight > toH * destWidth)
                {
                    sW = destWidth;
                    sH = (destWidth * toH) / toW;
                }
                else
                {
                    sH = destHeight;
                    sW = (toW * destHeight) / toH;
                }
            }
            else
            {
                sW = toW;
                sH = toH;
            }
            //新建一个bmp图片

            Bitmap outbmp = new Bitmap(destWidth, destHeight, PixelFormat.Format16bppRgb555);
            //新建一个画板
            Graphics g = Graphics.FromImage(outbmp);
            //清空画布并以透明背景色填充
            g.Clear(Color.Transparent);
            g.CompositingQuality = CompositingQuality.HighQuality;

            //设置高质量,低速度呈现平滑程度
            g.SmoothingMode = SmoothingMode.HighQuality;

            //设置高质量插值法
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //在指定位置并且按指定大小绘制原图片的指定部分
            g.DrawImage(imgSource, new Rectangle((destWidth - sW) / 2, (destHeight - sH) / 2, sW, sH),
                0, 0, imgSource.Width, imgSource.Height, GraphicsUnit.Pixel);
            g.Dispose();

            EncoderParameters ep = new EncoderParameters();
            long[] qy = new long[1];
            qy[0] = 100;//设置压缩的比例1-100
            EncoderParameter eqy = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
            ep.Param[0] = eqy;

            imgSource.Dispose();
            return outbmp;
        }

        /// <summary>
        /// Splits the ' / '-joined cover list and decodes the first non-empty entry. A decode error
        /// returns null rather than trying later entries.
        /// </summary>
        private static byte[] ReadMoreArtwork(string data)
        {
            byte[] bytes = null;
            string[] artwork = null;

            try
            {
                artwork = data.Split(new string[] { " / " }, StringSplitOptions.RemoveEmptyEntries);

                if (artwork != null && artwork.Length > 0)
                {
                    for (int i = 0; i < artwork.Length; i++)
                    {
                        var imgStr = artwork[i];

                        if (!string.IsNullOrEmpty(imgStr))
                        {
                            bytes = Convert.FromBase64String(imgStr);
                            break;
                        }
                    }
                }
            }
            catch (Exception ep)
            {
                Trace.TraceError("Read Media Artwork Two Exception:" + ep.Message);
                bytes = null;
            }
            return bytes;
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read as an image.
        /// </summary>
        private Bitmap ReadLocalArtworkDate(string filePath)
        {
            Bitmap artwork = null;

            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    FileStream openMusicFile = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read);

                    artwork = (Bitmap)Bitmap.FromStream(openMusicFile);

                    openMusicFile.Close();
                }
                catch (Exception ep)
                {
                    Trace.TraceError("Read Media Artwork Is Error. Exception:" + ep.Message);
                    artwork = null;
                }
            }

            return artwork;
        }

        /// <summary>
        /// Returns 0 on Windows XP before reading anything. Otherwise only the leading digits of
        /// ratingStr count: '4 stars' gives 4, and a string that starts with a non-digit gives 0.
        /// </summary>
        private int GetAudioRating(string filePath)
        {
            if (WindowsTool.VerifySystemIsXp())//xp 系统下,如果目录下有图片不能打开当前文件夹直接退出
            {
                return 0;
            }

            var ratingStr = "";

            if (string.IsNullOrEmpty(ratingStr))
            {
                return 0;
            }

            string star = "";
            for (int i = 0; i < ratingStr.Length; i++)
            {
                if (char.IsNumber(ratingStr[i]))
                {
                    star += ratingStr[i].ToString();
                }
                else
                {
                    break;
                }
            }


            if (!string.IsNullOrEmpty(star))
            {
                return System.Convert.ToInt32(star);
            }
            return 0;

        }

        /// <summary>
        /// Normalises the extension by removing dots and lowercasing, then builds a pdf or epub
        /// track. Any other extension, and any read failure, returns null, which PrepareSingleFile
        /// reports as an analysis failure.
        /// </summary>
        protected NewTrack CreateBookTrack(string filePath, string extension)
        {
            extension = (!string.IsNullOrEmpty(extension) ? extension.Replace(".", "").ToLower() : "");
            NewTrack track = null;
            if (extension != null)
            {
                if (extension == "pdf")//PDF
                {
                    track = GetPDFBookData(filePath);
                    if (track != null)
                    {
                        track.DBMediaType = MediaType.PDFBook;
                    }
                }
                else if (extension == "epub")//EPUB
                {
                    track = GetEPUBBookData(filePath);
                    if (track != null)
                    {
                        track.DBMediaType = MediaType.EBook;
                    }
                }
            }

            return track;
        }

        /// <summary>
        /// Needs the file to exist. Size comes from FileInfo when possible, and the title is the
        /// file name with '.pdf' or '.PDF' removed, so a '.Pdf' suffix stays. PackageHash is the
        /// MD5 of the whole file, and an exception while hashing returns null.
        /// </summary>
        private NewTrack GetPDFBookData(string filePath)
        {
            NewTrack book = null;

            if (System.IO.File.Exists(filePath))
            {
                String fileName = "";
                book = new NewTrack();

                try
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                    fileName = file.Name;

                    book.fileSize = file.Length;
                }
                catch (Exception)
                {
                    fileName = System.IO.Path.GetFileName(filePath);
                }

                try
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        fileName = fileName.Replace(".pdf", "").Replace(".PDF", "");
                    }

                    book.Title = fileName;

                    book.IsVideo = false;

                    book.FilePath = filePath;

                    book.DBMediaType = MediaType.PDFBook;

                    book.PackageHash = FileTool.GetFileMD5(filePath);

                }
                catch (Exception ep)
                {
                    book = null;

                    Trace.TraceError("create pdf track failed: " + ep.Message);
                }
            }

            return book;
        }

        /// <summary>
        /// Reads EPUB metadata from the OPF package file and an optional iTunesMetadata.plist into
        /// a NewTrack. On devices above OS 7 the whole book is unzipped into a per-device Books
        /// folder and FilePath points at that folder. On older ones only the two metadata files are
        /// extracted and FilePath stays the .epub. Returns null when no OPF is found or it cannot
        /// be parsed.
        /// </summary>
        private NewTrack GetEPUBBookData(string filePath)
        {
            var cachePath = Path.Combine(ApplicationTool.GetProgramTempPath(_deviceNumber), "Books");
            Directory.CreateDirectory(cachePath);

            var iBooksDataPath = "";

            Directory.CreateDirectory(Path.Combine(cachePath, "Artwork"));

            string contentPath = Path.Combine(cachePath, "content.opf");
            // The fixed file names are reused on every call; if the old file cannot be deleted, a
            // timestamp-based name is used instead.
            if (!FileTool.DeleteFile(contentPath))
            {
                contentPath = Path.Combine(cachePath, System.DateTime.Now.ToString("yyyyMMddHHMMss") + ".opf");
            }

            iBooksDataPath = Path.Combine(cachePath, "iTunesMetadata.plist");
            if (!FileTool.DeleteFile(iBooksDataPath))
            {
                iBooksDataPath = Path.Combine(cachePath, System.DateTime.Now.ToString("yyyyMMddHHMMss"));
            }

            NewTrack book = new NewTrack();

            if (CheckIsHigthVersion())
            {
                var tempFileName = Path.GetFileName(filePath);
                book.Title = Path.GetFileNameWithoutExtension(filePath);
                
                var unZipPath = Path.Combine(cachePath, tempFileName);

                long unRelFileSize = 0;

                // unRelFileSize receives the total unzipped size, kept in fileSize until the
                // archive's own length replaces it further down.
                ZipClass.UnZipEPUBFiles(filePath, unZipPath, null, ref unRelFileSize);

                book.fileSize = unRelFileSize;

                if (Directory.Exists(unZipPath))
                {
                    bool isContinuteFind = true;

                    string[] filePaths = Directory.GetFiles(unZipPath);
                    if (filePaths != null && filePaths.Length > 0)
                    {
                        // Searches the top level first, taking an iTunesMetadata.plist and an .opf
                        // found directly in the unzipped folder. Only when no top-level .opf
                        // exists is each subfolder except META-INF searched, one level deep, for
                        // the first .opf.
                        var plists = filePaths.Where(f => f.EndsWith("iTunesMetadata.plist"));

                        if (plists != null && plists.Count() > 0)
                        {
                            iBooksDataPath = plists.First().ToString();
                        }

                        var opfs = filePaths.Where(f => f.EndsWith(".opf"));

                        if (opfs != null && opfs.Count() > 0)
                        {
                            isContinuteFind = false;

                            contentPath = opfs.First().ToString();
                        }
                    }

                    if (isContinuteFind)
                    {
                        var directorys = Directory.GetDirectories(unZipPath);

                        if (directorys != null && directorys.Length > 0)
                        {
                            var files = directorys.Where(d => !d.EndsWith("META-INF"));

                            if (files != null && files.Count() > 0)
                            {
                                foreach (var item in files)
                                {
                                    var fs = Directory.GetFiles(item);

                                    if (fs != null && fs.Length > 0)
                                    {
                                        var contents = fs.Where(f => f.EndsWith(".opf"));

                                        if (contents != null && contents.Count() > 0)
                                        {
                                            contentPath = contents.First().ToString();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    book.FilePath = unZipPath;
                }
                else
                {
                    // When unzipping produced no folder, both paths are cleared so the book is
                    // rejected below.
                    contentPath = "";
                    iBooksDataPath = "";
                }
            }
            else
            {
                book.FilePath = filePath;

                ZipClass.GetiBookOPFFile(filePath, contentPath, iBooksDataPath, null);
            }

            if (File.Exists(contentPath))
            {
                XmlDocument xml = new XmlDocument();
                // A null XmlResolver stops external DTDs and entities from being fetched while the
                // OPF loads.
                xml.XmlResolver = null;

                string srcStr = "";
                using (StreamReader sr = new StreamReader(contentPath, System.Text.Encoding.UTF8))
                {
                    // Bare ' & ' sequences are escaped so the XML parser accepts them, and the
                    // changed text is written back to the OPF before parsing.
                    srcStr = sr.ReadToEnd().Replace(" & ", " &amp;");
                }

                using (System.IO.FileStream fileStream = new System.IO.FileStream(contentPath, System.IO.FileMode.OpenOrCreate))
                {
                    using (StreamWriter writer = new StreamWriter(fileStream))
                    {
                        writer.Write(srcStr);
                    }
                }

                try
                {
                    // A parse failure is only traced; the empty document then has no
                    // DocumentElement, and the book becomes null.
                    xml.LoadXml(srcStr);
                }
                catch (Exception)
                {
                    Trace.TraceError("Load epub content.opf xml faild .");
                }

                XmlElement docment = xml.DocumentElement;

                if (docment != null)
                {
                    // Only the first child whose name contains 'metadata' is read. Names are
                    // matched by substring after lowercasing, so prefixed names such as dc:title
                    // and dc:creator match. A title is taken only when none was set, so on the
                    // unzip path the file name wins.
                    foreach (XmlNode XPlistNode in docment.ChildNodes)
                    {
                        if (XPlistNode.Name.Contains("metadata"))
                        {
                            foreach (XmlNode xmld in XPlistNode.ChildNodes)
                            {
                                string name = xmld.Name.ToLower();
                                if (name.Contains("title"))
                                {
                                    if (string.IsNullOrEmpty(book.Title))
                                    {
                                        book.Title = xmld.InnerText;
                                    }
                                }
                                else if (name.Contains("creator"))
                                {
                                    book.Artist = xmld.InnerText;
                                }
                                else if (name.Contains("subject"))
                                {
                                    book.Genre = xmld.InnerText;
                                }
                                else if (name.Contains("identifier") || name.Contains("bookid"))
                                {
                                    // With several identifier elements, the last one read wins.
                                    book.PublisherUniqueID = xmld.InnerText;
                                }
                            }
                            break;
                        }
                    }

                    book.IsVideo = false;
                    book.DBMediaType = MediaType.EBook;

                    // fileSize is reset to the size of the original .epub, replacing the unzipped
                    // size recorded above.
                    System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                    book.fileSize = file.Length;

                    // The package hash is the MD5 of the OPF file, not of the whole book as for
                    // PDFs.
                    book.PackageHash = FileTool.GetFileMD5(contentPath);

                    if (File.Exists(iBooksDataPath))
                    {
                        object plistObject = "";
                        try
                        {
                            plistObject = PListReadWrite.readPlist(iBooksDataPath);
                        }
                        catch
                        {
                            plistObject = null;
                        }

                        if (plistObject != null && plistObject is Dictionary<string, object>)
                        {
                            Dictionary<string, object> dict = plistObject as Dictionary<string, object>;

                            // The plist's publisher-unique-id is used only when the OPF gave no
                            // identifier.
                            if (string.IsNullOrEmpty(book.PublisherUniqueID)
                                && dict.ContainsKey("book-info")
                               && dict["book-info"] is Dictionary<string, object>)
                            {
                                Dictionary<string, object> tempDict = dict["book-info"] as Dictionary<string, object>;

                                if (tempDict != null)
                                {
                                    if (tempDict.ContainsKey("publisher-unique-id"))
                                    {
                                        book.PublisherUniqueID = (tempDict["publisher-unique-id"] != null ? tempDict["publisher-unique-id"].ToString() : "");
                                    }
                                }
                            }

                            if (dict.ContainsKey("com.apple.iTunesStore.downloadInfo")
                                && dict["com.apple.iTunesStore.downloadInfo"] is Dictionary<string, object>)
                            {
                                Dictionary<string, object> tempDict = dict["com.apple.iTunesStore.downloadInfo"] as Dictionary<string, object>;

                                if (tempDict != null)
                                {
                                    // AppID is taken from the AppleID entry of the download
                                    // account info when present.
                                    if (tempDict.ContainsKey("accountInfo"))
                                    {
                                        Dictionary<string, object> dict2 = tempDict["accountInfo"] as Dictionary<string, object>;

                                        if (dict2.ContainsKey("AppleID"))
                                        {
                                            book.AppID = (dict2["AppleID"] != null ? dict2["AppleID"].ToString() : "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    book = null;
                }
            }
            else
            {
                book = null;
            }

            return book;
        }

        /// <summary>
        /// True for device OS major version 8 and above; decides whether EPUBs are fully unzipped.
        /// </summary>
        private bool CheckIsHigthVersion()
        {
            var device = CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber);

            if (ConvertTool.ConverStringToVersion(device.DeviceInfo.Version).Major > 7)
                return true;
            return false;
        }

        /// <summary>
        /// Builds a photo track for an existing file, with the album name and key chosen by the
        /// caller. The creation time is the EXIF DateTime when it can be read and parsed, and the
        /// file system creation time otherwise. Returns null when the file does not exist.
        /// </summary>
        private NewTrack CreatePhotoTrack(string filePath, string albumName, Int32 albumKey)
        {
            NewTrack track = null;

            if (System.IO.File.Exists(filePath))
            {
                var file = new System.IO.FileInfo(filePath);

                var fileName = CorrectStringTool.TryGetFileNameWithoutExtension(filePath);

                track = new NewTrack();

                track.fileSize = file.Length;

                track.AlbumKey = albumKey;

                track.Album = albumName;

                track.Title = fileName;

                track.IsVideo = false;

                track.FilePath = filePath;

                PropertyItem[] propertyItems = null;

                var extension = Path.GetExtension(filePath);
                if (CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber).IsImportVideoToPhoto && !string.IsNullOrEmpty(extension))
                {
                    propertyItems = GetExifProperties(filePath);
                }
                else
                {
                    propertyItems = GetExifProperties(filePath);
                }

                if (propertyItems != null)
                {
                    string takePicDate = GetTakePicDateTime(propertyItems);

                    if (!string.IsNullOrEmpty(takePicDate) && takePicDate != "N/A")
                    {
                        // The EXIF value is ASCII text shaped YYYY:MM:DD HH:MM:SS with a trailing
                        // NUL. Removing the NUL and turning the date colons into slashes gives a
                        // string Convert.ToDateTime parses under the current culture.
                        takePicDate = takePicDate.Replace("\0", "");

                        string[] str = takePicDate.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        if (str != null && str.Length > 1)
                        {
                            StringBuilder sb = new StringBuilder();

                            try
                            {
                                sb.Append(str[0].Replace(":", "/"));

                                sb.Append(" ");

                                sb.Append(str[1]);

                                DateTime dt = System.Convert.ToDateTime(sb.ToString());

                                track.CreateTime = dt;
                            }
                            catch (Exception ep)
                            {
                                track.CreateTime = file.CreationTime;
                                Trace.TraceInformation("Get photo shoot time exception:" + ep.Message + "\r\n ShootTimeString:" + sb.ToString());
                            }
                        }
                        else
                        {
                            track.CreateTime = file.CreationTime;
                        }
                    }
                    else
                    {
                        track.CreateTime = file.CreationTime;
                    }
                }
                else
                {
                    track.CreateTime = file.CreationTime;
                }

                // Set last, so every photo track is typed Photo even when its date came from the
                // file system.
                track.DBMediaType = MediaType.Photo;
            }

            return track;
        }

        /// <summary>
        /// Loads the image without validating its data, only to read its property items. Any
        /// failure, such as a format GDI+ cannot open, yields null.
        /// </summary>
        public PropertyItem[] GetExifProperties(string filePath)
        {
            PropertyItem[] propertyItems = null;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Image img = Image.FromStream(fs, true, false);
                    propertyItems = img.PropertyItems;

                    fs.Close();
                    img.Dispose();
                }
            }
            catch (Exception)
            {
            }

            return propertyItems;
        }

        /// <summary>
        /// Looks for EXIF tag 306 and decodes it as ASCII; returns 'N/A' when the tag is missing or
        /// reading fails.
        /// </summary>
        private string GetTakePicDateTime(PropertyItem[] parr)
        {
            string result = "N/A";
            try
            {
                Encoding ascii = Encoding.ASCII;
                foreach (PropertyItem pitem in parr)
                {
                    if (pitem.Id == 306) //DateTime the image was taken in EXIF format
                    {
                        result = ascii.GetString(pitem.Value);
                        break;
                    }
                }
            }
            catch (Exception ep)
            {
                result = "N/A";
                Trace.TraceInformation("Get take pic date exception:" + ep.Message);
            }
            return result;
        }

        /// <summary>
        /// Extracts Info.plist and iTunesMetadata.plist from the package into a timestamped
        /// per-device folder and reads the bundle identifier. The app is added to TransApps if the
        /// device can run it. Reports Success, NotSupport, or Failed when Info.plist is missing or
        /// not a dictionary. The temporary folder is deleted only when Info.plist was found.
        /// </summary>
        private void PrepareTransApps(string filePath)
        {
            var cachePath = GetAppCachePath();

            var appTempPath = DateTime.Now.ToString("yyyyMMddHHMMss");

            cachePath = System.IO.Path.Combine(cachePath, appTempPath);

            if (!Directory.Exists(cachePath))
            {
                Directory.CreateDirectory(cachePath);
            }

            var appModel = new AppModel();

            appModel.LocationPath = filePath;

            appModel.AppName = System.IO.Path.GetFileNameWithoutExtension(filePath);

            ZipClass.GetAppSyncFile(filePath, cachePath, "");

            var appInfoPath = System.IO.Path.Combine(cachePath, "Info.plist");

            var metaDataPath = System.IO.Path.Combine(cachePath, "iTunesMetadata.plist");

            var state = StateType.Failed;

            if (!string.IsNullOrEmpty(appInfoPath) && System.IO.File.Exists(appInfoPath))
            {
                var plistObject = calriVio.Utilities.Plist.PListReadWrite.readPlist(appInfoPath) as Dictionary<string, object>;

                if (plistObject != null)
                {
                    if (plistObject.ContainsKey("CFBundleIdentifier"))
                    {
                        appModel.AppKey = plistObject["CFBundleIdentifier"] != null ? plistObject["CFBundleIdentifier"].ToString() : "";
                    }

                    if (CheckDeviceSupportApp(plistObject, metaDataPath))
                    {
                        TransApps.Add(appModel);

                        state = StateType.Success;
                    }
                    else
                    {
                        state = StateType.NotSupport;
                    }
                }

                FolderTool.DeleteFolder(cachePath);
            }

            this.PrepareSignleCompleted?.Invoke(appModel, state);
        }

        /// <summary>
        /// Requires both MinimumOSVersion and UIDeviceFamily in Info.plist; without them, or with
        /// an empty family list, the app is rejected. A supported family then passes only if the
        /// minimum version is not above the device version, e.g. minimum 9.0 on a device at 12.1
        /// passes. An empty minimum passes, and an unparsable one throws, is traced and rejects.
        /// </summary>
        private bool CheckDeviceSupportApp(Dictionary<string, object> InfoDicts, string metaDataPath)
        {
            string minVersion = "";

            bool deivceSupport = false;

            if (InfoDicts.ContainsKey("MinimumOSVersion")
                && InfoDicts.ContainsKey("UIDeviceFamily"))
            {
                minVersion = InfoDicts["MinimumOSVersion"] != null ? InfoDicts["MinimumOSVersion"].ToString() : "";

                //UIDeviceFamily：1:iPhone  2:iPad
                List<object> deivceFamilys = InfoDicts["UIDeviceFamily"] != null ? InfoDicts["UIDeviceFamily"] as List<object> : null;

                if (deivceFamilys != null && deivceFamilys.Count > 0)
                {
                    var familys = deivceFamilys.Select(i => Convert.ToInt32(i)).ToList();

                    try
                    {
                        deivceSupport = CheckAppAvailable(familys);
                    }
                    catch
                    {
                        deivceSupport = false;
                    }
                }
            }

            if (deivceSupport)
            {
                bool isAvailable = false;
                try
                {
                    Version deviceVersion = ConvertTool.ConverStringToVersion(CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber).DeviceInfo.Version);

                    if (!string.IsNullOrEmpty(minVersion))
                    {
                        isAvailable = (new Version(minVersion) <= deviceVersion);
                    }
                    else
                    {
                        isAvailable = true;
                    }

                }
                catch (Exception ep)
                {
                    Trace.TraceInformation("CheckDeviceAllowInstall version compare exception:" + ep.ToString());
                }

                return isAvailable;
            }

            return false;
        }

        private string GetAppCachePath()
        {
            var cachePath = Path.Combine(ApplicationTool.GetProgramTempPath(_deviceNumber), "Application");
            Directory.CreateDirectory(cachePath);
            return cachePath;
        }

        /// <summary>
        /// Family 1 sets both flags, and 2, 3 or 4 set only isIpadApp. iPhone and iPod touch accept
        /// an app only when family 1 is listed, while iPads accept any listed family. Example: [2]
        /// is rejected on an iPhone and accepted on an iPad, and [1, 2] is accepted on both. Other
        /// device types are always rejected.
        /// </summary>
        private bool CheckAppAvailable(List<int> DeviceFamilyList)
        {
            bool isAvailable = false;

            bool isIpadApp = false;//是否是iPad app
            bool isUniversalApp = false;//是否是通用app

            //应用没有指定(1或2),则认为该应用属于iPhone应用.如CJ6(1)
            if (DeviceFamilyList == null || DeviceFamilyList.Count() <= 0)
            {
                isIpadApp = true;
                isUniversalApp = true;
            }
            else
            {
                foreach (var item in DeviceFamilyList)
                {
                    if (item == 1)
                    {
                        isIpadApp = true;
                        isUniversalApp = true;
                    }
                    else if (item == 2 || item == 3 || item == 4)
                    {
                        isIpadApp = true;
                    }
                }
            }


            var device = CIPodManager.getInstance().GetCIPodByKey(this._deviceNumber);

            if (device.DeviceInfo.DeviceType == DeviceTypeEnum.iPhone || device.DeviceInfo.DeviceType == DeviceTypeEnum.iPodTouch)
            {
                isAvailable = isUniversalApp;
            }
            else if (device.DeviceInfo.DeviceType == DeviceTypeEnum.iPad)
            {
                isAvailable = isIpadApp;
            }

            return isAvailable;
        }

        /// <summary>
        /// Feeds ConvertTracks to the singleton MediaConverter and blocks until the run signals
        /// completion. Each item is queued with its Id, and ringtones with the last flag set to
        /// true. When the converter's queue ends up empty, the method returns without waiting.
        /// Handlers are detached before being attached, because the converter outlives this object
        /// and a second attach would run each handler twice.
        /// </summary>
        private void ConvertMedia()
        {
            try
            {
                var broker = MediaConverter.getInstence();

                // The converter reads the node from this shared field, so it must be set before
                // any item is queued.
                broker._nodes = this._prepareNode;

                _convertTotalCount = ConvertTracks.Count;

                for (int i = 0; i < ConvertTracks.Count; i++)
                {
                    if (IsSkip)
                        break;

                    CheckThread();

                    var item = ConvertTracks[i];

                    if (item.DBMediaType == MediaType.Ringtone)
                    {
                        broker.CreateConvertInfo(item.FilePath,
                            _supportVideoConvert, _supportAudioConvert,
                            _supportVideo, _supportAudio, item.Id, true);
                    }
                    else
                    {
                        broker.CreateConvertInfo(item.FilePath,
                            _supportVideoConvert, _supportAudioConvert,
                            _supportVideo, _supportAudio, item.Id, false);
                    }
                }

                if (broker.ConvertDescrQueue.Length > 0)
                {
                    broker.EncodeProgressEvent -= new MediaConverter.EncodeProgressHandler(MediaConv_EncodeProgressEvent);
                    broker.EncodeFinishedEvent -= new MediaConverter.EncodeFinishedHandler(MediaConv_EncodeFinishedEvent);
                    broker.EncodePopupEvent -= new MediaConverter.EncodePopupHandler(MediaConv_EncodePopupEvent);
                    broker.AllEncodeFinishedEvent -= new MediaConverter.AllEncodeFinishedHandler(MediaConv_AllEncodeFinishedEvent);
                    broker.EncodeProgressEvent += new MediaConverter.EncodeProgressHandler(MediaConv_EncodeProgressEvent);
                    broker.EncodeFinishedEvent += new MediaConverter.EncodeFinishedHandler(MediaConv_EncodeFinishedEvent);
                    broker.EncodePopupEvent += new MediaConverter.EncodePopupHandler(MediaConv_EncodePopupEvent);
                    broker.AllEncodeFinishedEvent += new MediaConverter.AllEncodeFinishedHandler(MediaConv_AllEncodeFinishedEvent);

                    try
                    {
                        broker.CleanConvertThumbnail();

                        //conversion options
                        Dictionary<string, object> convOptions = new Dictionary<string, object>();
                        // Conversion targets H.264 video and MP3 audio at normal quality, with
                        // import image sizing turned on.
                        convOptions.Add("VideoForamt", "h264");
                        convOptions.Add("AudioFormat", "mp3");  //m4a(aac) 无法正常转换，不知道为啥..
                        convOptions.Add("VideoAndAudioQuality", "normal");
                        convOptions.Add("SetImportImageSize", true);

                        broker.ConvertMedia(convOptions);
                    }
                    catch (Exception ep)
                    {
                        // A start that failed raises no all-files-finished event to end the wait.
                        resetEvent.Set();
                        Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ep.StackTrace, ep.Message));
                    }

                    // Blocks this worker thread until a finished handler or a catch block calls
                    // Set. The handlers are detached again afterwards so the singleton converter
                    // keeps no reference to this object.
                    resetEvent.WaitOne();

                    //解绑
                    broker.EncodeProgressEvent -= new MediaConverter.EncodeProgressHandler(MediaConv_EncodeProgressEvent);
                    broker.EncodeFinishedEvent -= new MediaConverter.EncodeFinishedHandler(MediaConv_EncodeFinishedEvent);
                    broker.EncodePopupEvent -= new MediaConverter.EncodePopupHandler(MediaConv_EncodePopupEvent);
                    broker.AllEncodeFinishedEvent -= new MediaConverter.AllEncodeFinishedHandler(MediaConv_AllEncodeFinishedEvent);
                }
            }
            catch (Exception ep)
            {
                // Sets the event so it is not left waiting after a failure in queueing or setup.
                resetEvent.Set();
                Trace.TraceError("convert media exception: " + ep.Message);
            }
        }

        /// <summary>
        /// Detaches all four handlers from the singleton and wakes ConvertMedia.
        /// </summary>
        void MediaConv_AllEncodeFinishedEvent(string messID, params object[] parms)
        {
            var broker = MediaConverter.getInstence();

            broker.EncodeProgressEvent -= new MediaConverter.EncodeProgressHandler(MediaConv_EncodeProgressEvent);
            broker.EncodeFinishedEvent -= new MediaConverter.EncodeFinishedHandler(MediaConv_EncodeFinishedEvent);
            broker.EncodePopupEvent -= new MediaConverter.EncodePopupHandler(MediaConv_EncodePopupEvent);
            broker.AllEncodeFinishedEvent -= new MediaConverter.AllEncodeFinishedHandler(MediaConv_AllEncodeFinishedEvent);

            resetEvent.Set();
        }

        void MediaConv_EncodePopupEvent(string messID, ErrorLevelEnum errLevel, params object[] parms)
        {

        }

        /// <summary>
        /// Handles one encoded file. Under Nodes.None the queued track is found by Id, the encoded
        /// output is analysed, and the result goes into the playlist named by the queued track's
        /// Album, created if needed. For other nodes the encoded output and its thumbnail go to
        /// PrepareConvertedSignleFile. Failures are only traced; the wait ends at
        /// AllEncodeFinishedEvent, after the last file.
        /// </summary>
        void MediaConv_EncodeFinishedEvent(bool Success, string EncodedMediaPath, string ThumbnailPath, string EncodingLog, MediaTypeEnum mediaType, Guid id)
        {
            if (Success)
            {
                if (this._prepareNode == Nodes.None)
                {
                    var item = ConvertTracks.FirstOrDefault(p => p.Id == id);

                    if (item != null)
                    {
                        var newItem = CreateMediaTrack(EncodedMediaPath, CorrectStringTool.TryGetExtension(EncodedMediaPath));

                        if (newItem != null)
                        {
                            if (PreparePlaylists.ContainsKey(item.Album))
                            {
                                PreparePlaylists[item.Album].Add(newItem);
                            }
                            else
                            {
                                var tempPlaylist = new List<NewTrack>();

                                tempPlaylist.Add(newItem);

                                PreparePlaylists.Add(item.Album, tempPlaylist);
                            }
                        }
                    }
                }
                else
                {
                    PrepareConvertedSignleFile(EncodedMediaPath, ThumbnailPath, mediaType);
                }
            }
            else
            {
                //log
                Trace.TraceInformation("Convert Encode Fail Log:" + EncodingLog);
            }
        }

        /// <summary>
        /// Strips folder and extension so the UI sees the same file name PrepareFileNameEvent
        /// reported.
        /// </summary>
        void MediaConv_EncodeProgressEvent(string FileName, double SingleProgressValue)
        {
            ConvertFileEvent?.Invoke(Path.GetFileNameWithoutExtension(FileName), SingleProgressValue);
        }

        /// <summary>
        /// Both overrides are empty, so pausing or skipping the thread adds no cleanup here.
        /// </summary>
        public override void OnThreadPaused()
        {
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {

        }

        #endregion
    }
}
