/*
 * Builds lists of FileTransInfo copy jobs and performs track imports. Export goes from the phone
 * to a computer folder for tracks, books, voice memos and apps, and from iTunes files to a folder.
 * Import turns computer files into tracks added to the phone's library. InitExportData must run
 * first: it sets the _iPod every device-side method dereferences and creates the shared
 * FileTransInfoList that most Create methods clear and refill. Progress and out-of-space text goes
 * out through PrepareMessageEvent. On import, each file passes through CreateTrack and
 * UtilTools.AnalyCreateTrack into _iPod.Tracks.Add. Duplicates are collected for
 * GetRepeatedNewTrack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using calriVio.Core.iPhoneData.Applications;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Exceptions;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Transfer.Entity;
using calriVio.Core.iPhoneData.Transfer.Util;
using calriVio.Core.iPhoneData.Converter.DeviceConfig;
using calriVio.Utilities.CorrectString;
using System.Diagnostics;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class FileTransInfoGenerator
    {
        #region prepare data msg event
        /// <summary>
        /// Receives plain progress text; only CreateExportTrackInfoList raises it.
        /// </summary>
        public delegate void PrepareMessageHandler(string message);
        /// <summary>
        /// Raised with "Preparing Data n/total..." once per track, and with the out-of-space
        /// message just before that loop stops.
        /// </summary>
        public event PrepareMessageHandler PrepareMessageEvent;
        #endregion

        //If to iTunes , the value will be true
        private bool _isToiTunes;
        public Boolean IsToiTunes
        {
            get
            {
                return _isToiTunes;
            }
            set
            {
                _isToiTunes = value;
            }
        }
        /// <summary>
        /// Progress counters for the track export message; both are reset at the start of each
        /// CreateExportTrackInfoList call.
        /// </summary>
        private int _currCount;
        private int _totalCount;
        private string _exportPath = "";
        /// <summary>
        /// Shared instance handed out by CreateInstence, so every caller using it sees the same
        /// list, device and classify setting.
        /// </summary>
        private static FileTransInfoGenerator _instence;
        /// <summary>
        /// Set only by InitExportData; the device-side methods use it without a null check.
        /// </summary>
        private IPod _iPod;
        /// <summary>
        /// Chooses between the flat layout and the MediaType\Artist\Album folder layout for device
        /// track export.
        /// </summary>
        private bool _isSupportClassify;
        protected ConfigPlist configPlist;
        /// <summary>
        /// Holds the node given to an import call. It is passed by ref into
        /// UtilTools.AnalyCreateTrack, so a value set there carries over to later files in the same
        /// import.
        /// </summary>
        private Nodes _selectedNode;

        public FileTransInfoGenerator()
        {
        }

        #region prop
        /// <summary>
        /// Shared output list. Create methods return this same object, so a list received from one
        /// call is cleared and refilled by the next call.
        /// </summary>
        public List<FileTransInfo> FileTransInfoList { get; set; }
        public List<ApplicationEntry> DeviceAppList { get; set; }
        public bool IsSupportClassify
        {
            get { return _isSupportClassify; }
            set { _isSupportClassify = value; }
        }
        public string ExportPath
        {
            get { return _exportPath; }
            set { _exportPath = value; }
        }
        #endregion

        #region static func
        /// <summary>
        /// Lazily creates the single instance on first use; every later call returns that same
        /// object.
        /// </summary>
        public static FileTransInfoGenerator CreateInstence()
        {
            if (_instence == null)
            {
                _instence = new FileTransInfoGenerator();
                return _instence;
            }
            return _instence;
        }
        #endregion
        
        #region public func

        /// <summary>
        /// initial FileTransInfoList
        /// </summary>
        public void InitExportData(IPod pod, bool isSupportClassify)
        {
            // A fresh list on each call detaches lists returned before; DeviceAppList is reset so
            // app data from an earlier device is not reused.
            FileTransInfoList = new List<FileTransInfo>();
            _iPod = pod;
            _isSupportClassify = isSupportClassify;
            DeviceAppList = null;
        }

        /// <summary>
        /// create export tracks info
        /// </summary>
        public List<FileTransInfo> CreateExportTrackInfoList(List<Track> tracks)
        {
            // The shared list is emptied before the input is checked, so a null or empty track
            // list still clears earlier results.
            if (FileTransInfoList != null && FileTransInfoList.Count > 0)
            {
                FileTransInfoList.Clear();
            }
            // Returns null, not an empty list, when there is nothing to export.
            if (tracks == null || tracks.Count == 0)
            {
                Trace.TraceError("Prepare Tracks Is Null.");
                return null;
            }
            _currCount = 0;
            _totalCount = tracks.Count;
            // For an export path of "D:\Out\Music" the root is "D:\", the volume whose free space
            // is checked.
            string volumeName = System.IO.Path.GetPathRoot(ExportPath);
            long availableSpace = 0;
            try
            {
                var driveInfo = new DriveInfo(volumeName);
                availableSpace = driveInfo.AvailableFreeSpace;
            }
            catch
            {
                availableSpace = -1; //-1 does not exist
            }
            bool enoughSpace = false;
            if (availableSpace == -1)
            {
                enoughSpace = true;
            }
            string pathExtendName = "";
            string fileName;
            string artistName;
            string albumName;
            string targetPath = "";
            foreach (Track track in tracks)
            {
                _currCount++;
                if (PrepareMessageEvent != null)
                {
                    PrepareMessageEvent.Invoke(String.Format("Preparing Data {0}/{1}...", _currCount, _totalCount));
                }
                // Free space is read once before the loop and reduced by each listed track. Every
                // track is checked against what remains. Example: 5 MB free and a 3 MB first track
                // leaves 2 MB, so a following 3 MB track sends the message and stops.
                if (availableSpace != -1)
                {
                    if (availableSpace > (long)track.FileSize.ByteCount)
                    {
                        enoughSpace = true;
                    }
                    else
                    {
                        if (PrepareMessageEvent != null)
                        {
                            PrepareMessageEvent("Device not enough free space");
                        }
                        Trace.TraceInformation("Device not enough free space");
                        break;
                    }
                }
                if (enoughSpace)
                {
                    // Device path of the track, formed by joining the phone's drive letter with
                    // the track's stored relative path.
                    string sourcePath = System.IO.Path.Combine(_iPod.FileSystem.DriveLetter, track.FilePath);
                    FileTransInfo fileTransInfo = null;
                    // Books and PDF books are stored as directories on the device. They are
                    // checked with DirectoryExists and flagged IsDirectory, and their extension
                    // comes from the media type, not from the path.
                    if (track.MediaType == MediaType.Books || track.MediaType == MediaType.PDFBooks)
                    {
                        if (!_iPod.FileSystem.DirectoryExists(sourcePath))
                        {
                            Trace.TraceInformation("directory not exist-------:" + sourcePath);
                            continue;
                        }
                        fileTransInfo = new FileTransInfo();
                        switch (track.MediaType)
                        {
                            case MediaType.Books:
                                pathExtendName = ".epub";
                                break;
                            case MediaType.PDFBooks:
                                pathExtendName = ".pdf";
                                break;
                        }
                        fileTransInfo.IsDirectory = true;
                    }
                    else
                    {
                        // Tracks whose source is missing on the device are skipped with a trace
                        // line; they do not stop the loop.
                        if (!_iPod.FileSystem.FileExists(sourcePath))
                        {
                            Trace.TraceInformation("file not exist-------:" + sourcePath);
                            continue;
                        }
                        fileTransInfo = new FileTransInfo();
                        fileTransInfo.IsDirectory = false;
                        // Other media keep the source's own extension, e.g. ".m4a".
                        pathExtendName = System.IO.Path.GetExtension(sourcePath);
                    }
                    // The target name comes from the title. Tracks sharing a title and folder get
                    // a numbered TargetPath so that no two jobs in the list share one.
                    fileName = CorrectStringTool.CorrectFileName(track.Title);
                    fileName = CheckFileNameIsSupport(fileName);
                    // The extension is appended after trimming, so it is never cut off.
                    fileName = fileName + pathExtendName;
                    fileTransInfo.FileName = fileName;
                    fileTransInfo.FileSize = track.FileSize.ByteCount;
                    // Classified layout is ExportPath\MediaType\Artist\Album\Title.ext. For
                    // example "D:\Out", Music, "Artist A", "Album B" and title "Song" with ".mp3"
                    // give "D:\Out\Music\Artist A\Album B\Song.mp3".
                    if (_isSupportClassify)
                    {
                        var mediaTypeName = CorrectStringTool.CorrectFileName(track.MediaTypeName);
                        artistName = CorrectStringTool.CorrectFileName(track.Artist);
                        albumName = CorrectStringTool.CorrectFileName(track.Album);
                        // Empty names get a fixed placeholder folder; only non-empty names go
                        // through length trimming.
                        if (string.IsNullOrEmpty(mediaTypeName))
                        {
                            mediaTypeName = "Unknowm MediaType";
                        }
                        else
                        {
                            mediaTypeName = CheckFileNameIsSupport(mediaTypeName);
                        }
                        if (string.IsNullOrEmpty(artistName))
                        {
                            artistName = "Unknown Artist";
                        }
                        else
                        {
                            artistName = CheckFileNameIsSupport(artistName);
                        }
                        if (string.IsNullOrEmpty(albumName))
                        {
                            albumName = "Unknown Album";
                        }
                        else
                        {
                            albumName = CheckFileNameIsSupport(albumName);
                        }
                        // Folders are created now, during preparation, before any file is copied,
                        // so they remain even if the copy never runs.
                        targetPath = System.IO.Path.Combine(ExportPath, mediaTypeName);
                        //directory is not exist,then create directory
                        CheckCreateDirectory(targetPath);
                        targetPath = System.IO.Path.Combine(targetPath, artistName);
                        //check directory exist
                        CheckCreateDirectory(targetPath);
                        targetPath = System.IO.Path.Combine(targetPath, albumName);
                        CheckCreateDirectory(targetPath);
                    }
                    else
                    {
                        targetPath = ExportPath;
                    }
                    //directory is not exist,then create directory
                    CheckCreateDirectory(targetPath);
                    string targetFilePath = GetUniqueTargetPath(System.IO.Path.Combine(targetPath, fileName));
                    fileTransInfo.FileName = System.IO.Path.GetFileName(targetFilePath);
                    // Same value as sourcePath above.
                    fileTransInfo.SourcePath = System.IO.Path.Combine(_iPod.FileSystem.DriveLetter, track.FilePath);
                    fileTransInfo.TargetPath = targetFilePath;
                    if (availableSpace != -1)
                    {
                        availableSpace -= (long)track.FileSize.ByteCount;
                    }
                    FileTransInfoList.Add(fileTransInfo);
                }
            }
            return FileTransInfoList;
        }

        /// <summary>
        /// create export recordings info
        /// </summary>
        /// <param name="recordList">recordList</param>
        /// <param name="targetPath">targetPath</param>
        /// <returns></returns>
        public List<FileTransInfo> CreateExportVoiceMemoInfo(List<Parsers.Recordings.RecordingEntry> recordList, string targetPath)
        {
            // Builds its own list and leaves the shared FileTransInfoList untouched.
            List<FileTransInfo> exportList = new List<FileTransInfo>();
            long listedSize = 0;
            if (recordList != null && recordList.Count > 0)
            {
                foreach (var recording in recordList)
                {
                    // recording.Path is a device path, checked on the phone's file system; missing
                    // recordings are skipped and the loop continues.
                    if (!_iPod.FileSystem.FileExists(recording.Path))
                    {
                        Trace.TraceInformation("voiceMemo file not exist" + recording.Path);
                    }
                    else
                    {
                        // Each recording is compared against the volume's free space less the
                        // recordings already listed. The loop stops at the first recording that
                        // does not fit.
                        var driveInfo = new DriveInfo(System.IO.Path.GetPathRoot(targetPath));
                        if (driveInfo.AvailableFreeSpace - listedSize > recording.Sizelength)
                        {
                            listedSize += recording.Sizelength;
                            FileTransInfo fileInfo = new FileTransInfo();
                            fileInfo.FileName = recording.Name;
                            fileInfo.SourcePath = recording.Path;
                            // The target file name is taken from the device file, not from
                            // recording.Name, which is kept only as FileName.
                            fileInfo.TargetPath = System.IO.Path.Combine(targetPath, System.IO.Path.GetFileName(recording.Path));
                            fileInfo.FileSize = recording.Sizelength;
                            exportList.Add(fileInfo);
                        }
                        else
                        {
                            Trace.TraceInformation("export voiceMemo not enough free space" + recording.Path);
                            break;
                        }
                    }
                }
            }
            else
            {
                Trace.TraceInformation("voice memo export list is null");
            }
            return exportList;
        }

        /// <summary>
        /// create export app info list
        /// </summary>
        public List<FileTransInfo> CreateExportAppInfoList(List<ApplicationEntry> appExportList, ArchiveTypeEnum archiveType, string exportDirectory)
        {
            // Empties the shared list; appExportList must not be null, since it is enumerated
            // without a check.
            if (FileTransInfoList != null && FileTransInfoList.Count > 0)
            {
                FileTransInfoList.Clear();
            }
            DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(exportDirectory));
            string targetPath = "";
            long listedSize = 0;
            foreach (ApplicationEntry info in appExportList)
            {
                FileTransInfo fileTransInfo = new FileTransInfo();
                //check file size against the space left after the apps already listed
                if (driveInfo.AvailableFreeSpace - listedSize <= info.AppSize)
                {
                    break;
                }
                listedSize += info.AppSize;
                // Preparing the list has device side effects. Missing Documents, Library and tmp
                // folders are created in each app's container, and /ApplicationArchives is created
                // on the phone, even if no copy follows.
                if (_iPod.iPhoneObject.CheckAppDirExsit(info.AppKey, "/Documents") == false)
                {
                    _iPod.iPhoneObject.CreateAppDir(info.AppKey, "/Documents");
                }
                if (_iPod.iPhoneObject.CheckAppDirExsit(info.AppKey, "/Library") == false)
                {
                    _iPod.iPhoneObject.CreateAppDir(info.AppKey, "/Library");
                }
                if (_iPod.iPhoneObject.CheckAppDirExsit(info.AppKey, "/tmp") == false)
                {
                    _iPod.iPhoneObject.CreateAppDir(info.AppKey, "/tmp");
                }
                if (!_iPod.FileSystem.DirectoryExists("/ApplicationArchives"))
                {
                    _iPod.FileSystem.CreateDirectory("/ApplicationArchives");
                }
                string appendString = "";
                // BothDocAndApp and DocOnly are labelled "including docs"; every other archive
                // type is labelled "app only".
                if (archiveType == ArchiveTypeEnum.BothDocAndApp || archiveType == ArchiveTypeEnum.DocOnly)
                {
                    appendString = "including docs";
                }
                else
                {
                    appendString = "app only";
                }
                // For example, AppName "Notes", Version "2.1" and DocOnly give
                // "<exportDirectory>\Notes(v2.1-including docs).ipa". The source is
                // "/ApplicationArchives/<AppKey>.zip" on the device.
                targetPath = System.IO.Path.Combine(exportDirectory, string.Format("{0}(v{1}-{2}).ipa", CorrectStringTool.CorrectFileName(info.AppName), info.Version, appendString));
                string sourcePath = string.Format("/ApplicationArchives/{0}.zip", info.AppKey);
                // FileName keeps the raw app name; only the target file name is corrected.
                // FileSize is not set for app jobs.
                fileTransInfo.FileName = info.AppName;
                fileTransInfo.SourcePath = sourcePath;
                fileTransInfo.TargetPath = targetPath;
                // AppKey and archiveType ride along on the job next to the paths.
                fileTransInfo.AppKey = info.AppKey;
                fileTransInfo.archiveType = archiveType;
                FileTransInfoList.Add(fileTransInfo);
            }
            return FileTransInfoList;
        }

        /// <summary>
        /// create export iTunes file info 
        /// </summary>
        public List<FileTransInfo> CreateExportiTunesFileInfoList(List<calriVio.Core.iTunes.Entity.Track> tracks, string targetPath)
        {
            // Computer-to-computer copy: sources are iTunes track locations on the local disk;
            // tracks must not be null.
            if (FileTransInfoList != null && FileTransInfoList.Count > 0)
            {
                FileTransInfoList.Clear();
            }
            string extension, trackName, mediaName, artistName, albumName;
            string directoryPath = "";
            string fileFullpath;
            long listedSize = 0;
            foreach (calriVio.Core.iTunes.Entity.Track track in tracks)
            {
                // check free space, less the tracks already listed
                DriveInfo driveInfo = new DriveInfo(System.IO.Path.GetPathRoot(targetPath));
                if (driveInfo.AvailableFreeSpace - listedSize > track.Size)
                {
                    FileTransInfo filetransinfo = new FileTransInfo();
                    try
                    {
                        // Missing source files produce only a trace line and no job.
                        if (!File.Exists(track.Location))
                        {
                            Trace.TraceInformation("iTunes file not exist" + track.Location);
                        }
                        else
                        {
                            extension = System.IO.Path.GetExtension(track.Location);
                            trackName = CorrectStringTool.CorrectFileName(track.Name);
                            // Names are cut to 30 characters before the extension is added. A
                            // 45-character title keeps its first 30, then ".mp3" is appended.
                            trackName = trackName.Length > 30 ? trackName.Substring(0, 30) : trackName;
                            trackName = trackName + extension;
                            if (IsSupportClassify)
                            {
                                // Media type, artist and album are each cut to 30 characters
                                // before the empty check, so placeholders replace only names that
                                // are empty after correction.
                                mediaName = CorrectStringTool.CorrectFileName(track.MediaType.ToString());
                                mediaName = mediaName.Length > 30 ? mediaName.Substring(0, 30) : mediaName;
                                artistName = CorrectStringTool.CorrectFileName(track.Artist);
                                artistName = artistName.Length > 30 ? artistName.Substring(0, 30) : artistName;
                                albumName = CorrectStringTool.CorrectFileName(track.Album);
                                albumName = albumName.Length > 30 ? albumName.Substring(0, 30) : albumName;

                                if (string.IsNullOrEmpty(mediaName))
                                {
                                    mediaName = "Unknowm MediaType";
                                }
                                if (string.IsNullOrEmpty(artistName))
                                {
                                    artistName = "Unknown Artist";
                                }
                                if (string.IsNullOrEmpty(albumName))
                                {
                                    albumName = "Unknown Album";
                                }
                                directoryPath = System.IO.Path.Combine(targetPath, mediaName);

                                // In .NET Framework, Path.Combine throws on invalid path
                                // characters. The catch then uses the placeholder folder name
                                // instead of failing the track.
                                try
                                {
                                    directoryPath = System.IO.Path.Combine(directoryPath, artistName);
                                }
                                catch
                                {
                                    directoryPath = System.IO.Path.Combine(directoryPath, "Unknown Artist");
                                }
                                try
                                {
                                    directoryPath = System.IO.Path.Combine(directoryPath, albumName);
                                }
                                catch
                                {
                                    directoryPath = System.IO.Path.Combine(directoryPath, "Unknown Album");
                                }
                            }
                            else
                            {
                                directoryPath = targetPath;
                            }
                            // Directory.CreateDirectory builds every missing parent, so one call
                            // covers all three folder levels.
                            if (!Directory.Exists(directoryPath))
                            {
                                Directory.CreateDirectory(directoryPath);
                            }
                            // Numbered apart from the jobs already listed, so two tracks with one
                            // name in one folder do not share a target.
                            fileFullpath = GetUniqueTargetPath(CorrectStringTool.GetAvailablePath(System.IO.Path.Combine(directoryPath, trackName)));
                            // Only SourcePath and TargetPath are set for these jobs; FileName and
                            // FileSize stay at their defaults.
                            filetransinfo.SourcePath = track.Location;
                            filetransinfo.TargetPath = fileFullpath;
                            listedSize += track.Size;
                            FileTransInfoList.Add(filetransinfo);
                        }
                    }
                    catch (IOException ex)
                    {
                        Trace.TraceInformation("iTunes file exception+" + ex);
                        throw;
                    }
                }
                else
                {
                    Trace.TraceInformation("not enough free space");
                    break;
                }
            }
            return FileTransInfoList;
        }

        /// <summary>
        /// create export ibooks info
        /// </summary>
        public List<FileTransInfo> CreateExportiBooksInfoList(List<IBookEntity> iBooks, string targetPath)
        {
            // The shared list is cleared, then both it and a separate returned list are filled
            // with the same job objects.
            if (FileTransInfoList != null && FileTransInfoList.Count > 0)
            {
                FileTransInfoList.Clear();
            }
            List<FileTransInfo> exportiBooksList = new List<FileTransInfo>();
            foreach (IBookEntity ibook in iBooks)
            {
                FileTransInfo fileTransInfo = new FileTransInfo();
                // No existence, free-space, name correction or length check is done for books. The
                // target is ibook.Name plus the extension taken from FullPath, numbered when a
                // listed book already has that target.
                fileTransInfo.SourcePath = ibook.FullPath;
                string extension = System.IO.Path.GetExtension(ibook.FullPath);
                string trackName = ibook.Name + extension;
                fileTransInfo.TargetPath = GetUniqueTargetPath(System.IO.Path.Combine(targetPath, trackName));
                fileTransInfo.FileName = System.IO.Path.GetFileName(fileTransInfo.TargetPath);
                fileTransInfo.FileSize = ibook.BookSize;
                fileTransInfo.FileType = ibook.IBookType;
                FileTransInfoList.Add(fileTransInfo);
                exportiBooksList.Add(fileTransInfo);
            }
            return exportiBooksList;
        }

        /// <summary>
        /// Import and recognize tracks
        /// </summary>
        /// <param name="importedFiles"></param>
        /// <param name="selectedNode"></param>
        /// <param name="alreadyExistTracks"></param>
        /// <returns></returns>
        public List<Track> CreateImportTracks(List<FileInfo> importedFiles, Nodes selectedNode, out List<NewTrack> alreadyExistTracks)
        {
            // The out list is always non-null when the method returns, even if no file is a
            // duplicate.
            alreadyExistTracks = new List<NewTrack>();
            List<Track> tracks = new List<Track>();
            _selectedNode = selectedNode;
            Track track = null;
            foreach (FileInfo fileInfo in importedFiles)
            {
                // Analysis import tracks          
                NewTrack newTrack = CreateTrack(fileInfo);
                // A null analysis result skips the file, while an exception thrown by CreateTrack
                // ends the whole import.
                if (newTrack == null)
                {
                    Trace.TraceInformation("mediaInfo analysis media fail------------");
                    //skip this file
                    continue;
                }
                try
                {
                    // The pod is set on the track collection before every Add.
                    _iPod.Tracks.SetPod(_iPod);
                    track = _iPod.Tracks.Add(newTrack, false, fileInfo.Length);
                }
                catch (OutOfDiskSpaceException spaceException)
                {
                    Trace.TraceInformation("out of disk space EX----------" + spaceException.ToString());
                    break;
                }
                catch (TrackAlreadyExistsException)
                {
                    //later compare
                    alreadyExistTracks.Add(newTrack);
                    continue;
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("add track EX-------------" + ex.ToString());
                    throw;
                }
                tracks.Add(track);             
            }
            return tracks;
        }

        /// <summary>
        /// GetRepeatedNewTrack
        /// </summary>
        /// <param name="insertedNewTrack"></param>
        /// <returns></returns>
        public List<NewTrack> GetRepeatedNewTrack(List<NewTrack> insertedNewTrack)
        {
            // Compares every device track with every new track, matching on exact, case-sensitive
            // Album, Artist and Title. A new track matching two device tracks is returned twice,
            // and the cost grows as device tracks times new tracks.
            List<NewTrack> repeaNewTrack = new List<NewTrack>();
            foreach (Track track in _iPod.Tracks.BindingList)
            {
                foreach (NewTrack newTrack in insertedNewTrack)
                {
                    if (track.Album == newTrack.Album && track.Artist == newTrack.Artist && track.Title == newTrack.Title)
                    {
                        repeaNewTrack.Add(newTrack);
                    }
                }
            }
            return repeaNewTrack;
        }

        /// <summary>
        /// CreateTrack
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        private NewTrack CreateTrack(FileInfo fileInfo)
        {
            // This placeholder is replaced by the analysis result below.
            NewTrack track = new NewTrack();
            // Every file is submitted with IsVideo false and MediaTypeInt 0, whatever its
            // extension.
            TrackImportEntity trackImport = new TrackImportEntity()
            {
                FilePath = fileInfo.FullName, 
                IsVideo = false,
                MediaTypeInt = 0
            };
            try
            {
                // _selectedNode is passed by ref, so any change made during analysis is seen by
                // the files that follow.
                track = UtilTools.AnalyCreateTrack(trackImport, ref _selectedNode);                
            }
            catch (Exception ex)
            {
                // Analysis failures are traced and rethrown, which also ends CreateImportTracks.
                Trace.TraceInformation("get media info ex-------------" + ex.ToString());
                throw ex;
            }
            return track;
        }

        /// <summary>
        /// create import iTunes file tracks
        /// </summary>
        public List<Track> CreateImportITunesFileTracks(List<calriVio.Core.iTunes.Entity.Track> tracks, Nodes selectedNode, out List<NewTrack> alreadyExistTracks)
        {
            // Overwritten by the inner call, which always supplies a non-null list.
            alreadyExistTracks = null;
            _selectedNode = selectedNode;
            List<FileInfo> FileInfos = new List<FileInfo>();
            foreach (calriVio.Core.iTunes.Entity.Track importedFile in tracks)
            {
                // Missing files are not filtered here. A location that is absent on disk fails
                // later inside CreateImportTracks, through analysis or FileInfo.Length.
                FileInfo info = new FileInfo(importedFile.Location);
                FileInfos.Add(info);
            }
            return CreateImportTracks(FileInfos, _selectedNode, out alreadyExistTracks);
        }
        #endregion

        #region private func
        /// <summary>
        /// Names over 255 characters are cut to their first 200. A 256-character name becomes 200
        /// characters, and a 255-character name is unchanged.
        /// </summary>
        private string CheckFileNameIsSupport(string fileName)
        {
            if (fileName.Length > 255)
            {
                return fileName.Substring(0, 200);
            }
            return fileName;
        }

        /// <summary>
        /// Creates the folder only when it is absent; Directory.CreateDirectory also creates any
        /// missing parents.
        /// </summary>
        private void CheckCreateDirectory(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }        

        /// <summary>
        /// Returns a target path not yet used by any job in FileTransInfoList, adding "(n)" before
        /// the extension when needed.
        /// </summary>
        private string GetUniqueTargetPath(string filePath)
        {
            string candidate = filePath;
            string directory = System.IO.Path.GetDirectoryName(filePath);
            string name = System.IO.Path.GetFileNameWithoutExtension(filePath);
            string extension = System.IO.Path.GetExtension(filePath);
            int index = 1;
            while (FileTransInfoList.Exists(info => string.Equals(info.TargetPath, candidate, StringComparison.OrdinalIgnoreCase)))
            {
                candidate = System.IO.Path.Combine(directory, string.Format("{0}({1}){2}", name, index, extension));
                index++;
            }
            return candidate;
        }

        #endregion
    }
}
