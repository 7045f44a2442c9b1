/*
 * Loads playlists and tracks from the player's library file and changes them through COM wrapper
 * objects. A file watcher coordinates these steps so that reads happen only after the player has
 * written its changes. One shared instance keeps the last parsed Library, and QueryPlaylistData
 * looks tracks up in it, so QueryPlaylist must run first. The rename, add and delete methods reset
 * the watcher before calling the player. The next QueryPlaylist then waits in CheckiTunesitl until
 * a write is seen (at most 30 seconds) and the file size stops changing, and only after that parses
 * the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

using calriVio.Internet.NetworkToolkit.Utilities;
using calriVio.Utilities;

using AppleComponentSupport;

using calriVio.Core.iTunes.iTunesLibCom;
using calriVio.Core.iTunes.Entity;
using calriVio.Core.iTunes.LibraryAnalyze;

using PhoneTrans.Query.iTunes.Utilities;
using System.Linq;
using System.Threading;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ProcessOperation;

namespace PhoneTrans.Query.iTunes.Data
{
    public class iTunesDataTool
    {
        private static iTunesDataTool _queryTool;

        private Library _library = null;
        /// <summary>
        /// This is set from the parser on each QueryPlaylist call. A null library together with
        /// this flag raises iTunesDataBaseDamagedEvent.
        /// </summary>
        private bool _isDamage;

        /// <summary>
        /// These are the playlist kinds that QueryPlaylist passes through, filled once when the
        /// single instance is created.
        /// </summary>
        private List<iTunesType> _supportDataType = new List<iTunesType>();
        /// <summary>
        /// Set by the watcher handler when a write to a library file is seen. Starting or stopping
        /// watching clears it, so only writes made after a reset count.
        /// </summary>
        private bool isFileChanged = false;
        /// <summary>
        /// True whenever no watcher is running. It ends the wait loop in CheckiTunesitl at once and
        /// skips bringing the player forward.
        /// </summary>
        private bool isStopWatchFile = true;
        /// <summary>
        /// Becomes true on the first WatchFiles(true) call, and nothing in this class clears it.
        /// From then on every QueryPlaylist goes through the wait in CheckiTunesitl.
        /// </summary>
        private bool isWatchFileEnabled = false;
        private FileWatcher fileWatcher = null;

        /// <summary>
        /// iTunes 未安裝
        /// </summary>
        public event Action NotInstalliTunesEvent;
        /// <summary>
        /// itunes 沒有初始化
        /// </summary>
        public event Action NotInitializeEvent;

        public event Action iTunesDataBaseDamagedEvent;

        #region 属性

        public Library Library => _library;
        public bool IsDamage => _isDamage;

        public List<iTunesType> SupportDataType => _supportDataType;

        #endregion

        #region 单例

        private static object _lockInit = new object();
        public static iTunesDataTool Instance
        {
            get
            {
                // The lock ensures only one instance is created and InitSupportType runs once,
                // even when several threads ask at the same time.
                lock (_lockInit)
                {
                    if (_queryTool == null)
                    {
                        _queryTool = new iTunesDataTool();
                        _queryTool.InitSupportType();
                    }
                    return _queryTool;
                }
            }
        }

        private void InitSupportType()
        {
            //列表中已经装数组转换为是数据 支持

            //列表中不装载数组转换为数据 后去掉
            _supportDataType.Add(iTunesType.Music);
            _supportDataType.Add(iTunesType.Movie);
            _supportDataType.Add(iTunesType.MusicVideo);
            _supportDataType.Add(iTunesType.Ring);
            _supportDataType.Add(iTunesType.Audiobooks);
            _supportDataType.Add(iTunesType.iTunesU);
            _supportDataType.Add(iTunesType.PhotoRoll);
            _supportDataType.Add(iTunesType.Material);
            _supportDataType.Add(iTunesType.Podcast);
            _supportDataType.Add(iTunesType.VoiceMemos);
            //itunes 12.7版本开始 书籍的实现已经发生很大的变化 增加了ibooks与audiobooks 不再支持pdf的传输 而且之前遗漏了audiobooks
            if (AppleComponentSupportManager.Instance().ITunesVersion < new Version(12, 7, 0))
            {
                // These three book kinds are added only when the version reported by
                // AppleComponentSupportManager is below 12.7. On newer versions, playlists of
                // these kinds are filtered out.
                _supportDataType.Add(iTunesType.Books);
                _supportDataType.Add(iTunesType.iBooks);
                _supportDataType.Add(iTunesType.PDFs);
            }
        }

        #endregion

        public List<Playlist> QueryPlaylist()
        {
            var playList = new List<Playlist>();
            if (CheckCanLoadiTunesData())
            {
                TrackCOM trackCOM = null;
                var itunesPath = iTunesTool.GetiTunesLibraryItlFilePath();

                int times = 0;
                // The first load reads the file immediately. Loads after a rename, add or delete
                // first wait for the player to finish writing.
                if (isWatchFileEnabled)
                {
                    CheckiTunesitl(ref times, ref trackCOM, itunesPath);
                }

                var parseLibrary = new ParseLibrary();
                // The file is parsed again on every call, and the result replaces the cached
                // library that QueryPlaylistData uses.
                _library = parseLibrary.parse(new FileInfo(itunesPath));
                _isDamage = parseLibrary.IsItlDamage;
                if (_library != null)
                {
                    //移除主列表
                    _library.Playlists?.Remove(_library.Playlists.Find((p) => p.Master));
                    // The playlist flagged Master is removed first. Each remaining playlist is
                    // kept once, in library order, when its Distinguishedkind equals one of the
                    // supported kinds.
                    _library.Playlists?.ForEach(p =>
                    {
                        foreach (var item in SupportDataType)
                        {
                            if (p.Distinguishedkind == (int)item)
                            {
                                playList.Add(p);
                                break;
                            }
                        }
                    });
                }
                else if (_isDamage)
                {
                    // The damage event fires only when parsing produced no library; a damaged file
                    // that still parsed returns its playlists.
                    iTunesDataBaseDamagedEvent?.Invoke();
                }

                Trace.TraceInformation("iTunes itl is damaged:" + _isDamage.ToString());
            }
            return playList;
        }

        /// <summary>
        /// Returns null when no library is loaded or the playlist is null. Otherwise it returns
        /// tracks in the playlist's item order and skips ids with no matching track, e.g. items 5,
        /// 9, 7 with no track 9 give tracks 5 and 7.
        /// </summary>
        public List<Track> QueryPlaylistData(Playlist queryPlayList)
        {
            List<Track> queryResult = null;
            if (Library?.Tracks != null && queryPlayList != null)
            {
                queryResult = new List<Track>();
                foreach (var item in queryPlayList.Items)
                {
                    var track = Library.Tracks.FirstOrDefault((p) => p.Trackid == item);
                    if (track != null)
                    {
                        queryResult.Add(track);
                    }
                }
            }
            return queryResult;
        }

        public bool ModifyPlaylist(string oldPlaylistName, string playlistName)
        {
            var isModified = false;
            if (!playlistName.IsNullOrEmpty())
            {
                // Stopping and then restarting the watcher clears isFileChanged and any old
                // watcher, so the next QueryPlaylist only stops waiting on a write made after this
                // point. The result reports only that a non-empty name was sent, not the outcome
                // of the COM call.
                WatchFiles(false);
                WatchFiles(true);
                var playCom = new PlaylistCOM();
                var result = playCom.ReNamePlayList(oldPlaylistName, playlistName);
                isModified = true;
            }
            return isModified;
        }

        public bool AddPlaylist(string playlistName)
        {
            var isAcceped = false;
            if (!playlistName.IsNullOrEmpty())
            {
                // Same watcher reset as in ModifyPlaylist, done before the player is asked to
                // create the playlist.
                WatchFiles(false);
                WatchFiles(true);
                var playCom = new PlaylistCOM();
                var result = playCom.CreatePlayList(playlistName);
                isAcceped = true;
            }
            return isAcceped;
        }

        public bool AddPlaylistData(string filePath, string album, string artist)
        {
            // Unlike the other change methods this does not reset the watcher, and it returns the
            // COM call's own result.
            var trackCom = new TrackCOM();
             return trackCom.AddFileToiTunesLib(filePath, album, artist, 0);
        }

        public bool DeletePlailist(string playlistName)
        {
            var isAcceped = false;
            if (!playlistName.IsNullOrEmpty())
            {
                WatchFiles(false);
                WatchFiles(true);
                var playlistCom = new PlaylistCOM();
                var result = playlistCom.DeletePlaylist(playlistName);
                isAcceped = true;
            }
            return isAcceped;
        }

        public bool DeletePlaylistData(List<Track> deleteList)
        {
            // The watcher is reset even when the list is empty. Success means the COM call
            // returned at least one entry.
            WatchFiles(false);
            WatchFiles(true);
            var isModified = false;
            if (deleteList != null && deleteList.Count > 0)
            {
                List<int> idList = new List<int>();
                deleteList.ForEach(p => idList.Add(p.Trackid));
                var result = new TrackCOM().DeleteFileFromiTunes(idList);
                isModified = result.Count > 0;
            }
            return isModified;
        }

        #region 检测与监视

        /// <summary>
        /// Raises NotInitializeEvent and returns false when the library file cannot be found.
        /// </summary>
        private bool CheckCanLoadiTunesData()
        {
            bool isCan = false;
            if (iTunesTool.CheckiTunesITLFile())
            {
                //存在itunes库文件
                isCan = true;
            }
            else
            {
                NotInitializeEvent?.Invoke();
            }
            return isCan;
        }

        /// <summary>
        /// WatchFiles(false) does nothing while this is false; CheckiTunesitl sets it to true just
        /// before stopping the watcher.
        /// </summary>
        public static bool IsCanStopWatchFile = true;

        public void CheckiTunesitl(ref int times, ref TrackCOM trackCOM, string iTunesPath)
        {
            try
            {
                trackCOM = new TrackCOM();
                if (!isStopWatchFile)
                {
                    // While watching is active, the player process is brought to the front, and
                    // after 400 ms this application is brought back, found by its AppDomain
                    // friendly name.
                    ProcessTool.ActivateProcess("Itunes");
                    Thread.Sleep(400);
                    ProcessTool.ActivateProcess(AppDomain.CurrentDomain.FriendlyName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? AppDomain.CurrentDomain.FriendlyName.Substring(0, AppDomain.CurrentDomain.FriendlyName.Length - 4) : AppDomain.CurrentDomain.FriendlyName);
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("init iTunes App error: " + e.Message);
            }

            for (int wait_times = 0; wait_times < 30; wait_times++)
            {
                if (fileWatcher == null || isStopWatchFile || isFileChanged)
                {
                    // Polls once a second until a write has been seen, watching has stopped, or
                    // there is no watcher. A change the player does not write (e.g. deleting no
                    // tracks) sees no write, so after 30 passes the file is read as it stands.
                    break;
                }
                var timeSpan = 1000;
                Thread.Sleep(timeSpan);
            }
            IsCanStopWatchFile = true;
            // Watching is turned off before the size check, which clears the flags so that later
            // writes are not counted.
            WatchFiles(false);
            long last_size = 0;
            int err_times = 0;
            while (true)
            {
                // times is the caller's counter passed by reference, so at most 15 size checks are
                // made for each counter. err_times ends the loop after 10 checks that found the
                // file missing.
                if (times >= 15 || err_times >= 10)
                {
                    break;
                }
                times++;
                if (System.IO.File.Exists(iTunesPath))
                {
                    FileInfo info = new FileInfo(iTunesPath);
                    // Stops when two checks one second apart see the same non-zero size, e.g.
                    // sizes 400, 512, 512 end the loop on the third check. A zero-length file
                    // never counts as settled.
                    if (last_size > 0 && info.Length == last_size)
                    {
                        break;
                    }
                    else
                    {
                        last_size = info.Length;
                    }
                }
                else
                {
                    err_times++;
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// iTunes 监视文件
        /// </summary>
        /// <param name="isEnabled"></param>
        internal void WatchFiles(bool isEnabled)
        {
            if (isEnabled)
            {
                isWatchFileEnabled = true;
                var itunesFilePath = iTunesTool.GetiTunesLibraryItlFilePath();
                // When the library file cannot be found, watching is marked as stopped, so a later
                // wait in CheckiTunesitl ends at once.
                if (!itunesFilePath.IsExistsFile())
                {
                    isStopWatchFile = true;
                    return;
                }
                var folderPath = Directory.GetParent(itunesFilePath).FullName;

                isFileChanged = false;
                isStopWatchFile = false;
                // The handler is attached only when a new watcher is created, so a reused watcher
                // never gets a second subscription.
                if (fileWatcher == null)
                {
                    fileWatcher = new FileWatcher();
                    fileWatcher.EventChanged += FileWatcher_EventChanged;
                }
                // The whole folder that holds the library is watched for last-write changes to
                // .itl files. If starting fails, the watcher is discarded and marked as stopped so
                // that no wait can block on it.
                if (!fileWatcher.WatchStart(folderPath, "*.itl", true, false, NotifyFilters.LastWrite))
                {
                    fileWatcher = null;
                    isStopWatchFile = true;
                    return;
                }
            }
            else
            {
                if (!IsCanStopWatchFile)
                {
                    return;
                }
                // Clearing both flags and dropping the watcher means the next WatchFiles(true)
                // builds a fresh watcher and subscription.
                isStopWatchFile = true;
                isFileChanged = false;
                fileWatcher?.WatchStop();
                fileWatcher = null;
            }
        }

        /// <summary>
        /// Only Change notifications that carry FileSystemEventArgs set the flag. Other change
        /// types are ignored, and this handler never clears the flag.
        /// </summary>
        private void FileWatcher_EventChanged(object arg1, EventArgs arg2, WatchChangeType arg3)
        {
            switch (arg3)
            {
                case WatchChangeType.Change:
                    if (arg2 is FileSystemEventArgs)
                    {
                        isFileChanged = true;
                    }
                    break;
            }
        }
        #endregion
    }
}
