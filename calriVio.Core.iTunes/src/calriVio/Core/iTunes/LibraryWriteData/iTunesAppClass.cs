/*
 * Drives the running music player through its COM automation objects to add audio files to the
 * main library and to user playlists, and to copy play counts, ratings and last-played dates onto
 * the tracks it adds. One shared instance keeps the application object, the main library playlist
 * and the playlist collection in static fields, and getInstence re-runs InitApp on every call.
 * ImportFilesToLibrary adds a batch of files and pairs each new track with its source entry, first
 * by file MD5 and then by artist, album and title, recording the track's location on that entry.
 * ImportPlaylistToLibaray later uses those recorded locations to fill playlists through
 * CreatePlaylistAndAddFiles. Playlist lookups search a cached collection, so UpdatePlaylists must
 * run after anything that creates playlists, and each run ends by finally releasing the COM
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using calriVio.Core.iTunes.Util;
using calriVio.Core.iTunes.LibraryAnalyze;
using iTunesLib;
using System.Diagnostics;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iTunes.LibraryWriteData
{

    //iTunes操作
    public partial class iTunesAppClass
    {

        /// <summary>
        /// Progress callbacks carry a message, a total and a current position. ImportFileToLibaray
        /// passes the file name, the list size and a counter that starts at 1.
        /// </summary>
        public delegate void ProssgerMessageHandler(string Message, int TotalCount, int CurrCount);
        public delegate void ProssgerMessagePlaylistHandler(string Message, int TotalCount, int CurrCount);
        public delegate void CopyFileProssgerHandler(string Message, int TotalCount, int CurrCount);
        public delegate void FinshHandler();
        public event ProssgerMessageHandler ProssgerMessageEvent;
        public event ProssgerMessagePlaylistHandler ProssgerMessagePlaylistEvent;
        public event CopyFileProssgerHandler CopyFilePrssagerEvent;
        public event FinshHandler FinshEvent;


        /// <summary>
        /// Lazily created by getInstence and shared by every caller, because the constructor is
        /// private.
        /// </summary>
        private static iTunesAppClass _instence;

        /// <summary>
        /// Static, so every caller shares one application object. The quit handler, ReleaseCom and
        /// CloseItunes set it to null, and the import methods treat null as the signal to
        /// initialise again.
        /// </summary>
        private static iTunesApp itunesapp;

        /// <summary>
        /// Main library playlist. ImportFileToLibaray and ImportFilesToLibrary add files through
        /// it, and GetMainLibTrackList enumerates its tracks.
        /// </summary>
        private static IITLibraryPlaylist mainLibrary;

        /// <summary>
        /// Cached playlist collection that every name lookup searches. Playlists created after it
        /// was read stay invisible until UpdatePlaylists reassigns it.
        /// </summary>
        private static IITPlaylistCollection Playlists;

        private iTunesAppClass()
        {
        }

        /// <summary>
        /// Both branches call InitApp, so every call re-initialises the static COM fields. Only the
        /// first call also creates the instance.
        /// </summary>
        public static iTunesAppClass getInstence()
        {
            if (_instence == null)
            {
                _instence = new iTunesAppClass();
                InitApp();
                return _instence;
            }
            else
            {
                InitApp();
                return _instence;
            }
        }


        /// <summary>
        /// An empty or null plname adds each file to the main library one at a time. Otherwise the
        /// files go through the newest playlist with that name, which is created if none exists. A
        /// progress event is raised before each add, and afterwards the cache is refreshed, every
        /// wrapper is released and FinshEvent is raised.
        /// </summary>
        public void ImportFileToLibaray(List<string> filepath, string plname)
        {
            int counter = 0;
            int total = filepath == null ? 0 : filepath.Count();
            if (string.IsNullOrEmpty(plname))
            {
                if (filepath != null)
                {
                    foreach (string filename in filepath)
                    {
                        counter++;
                        ProssgerMessageEvent(filename, total, counter);
                        mainLibrary.AddFile(filename);

                    }
                }
                UpdatePlaylists();
            }
            else
            {
                if (filepath != null)
                {
                    // When several playlists share the name, GetPlayListByName returns the one
                    // with the highest playlistID.
                    IITPlaylist itu = GetPlayListByName(plname);
                    if (itu == null)
                        itu = this.CreatePlaylist(plname);
                    foreach (string filename in filepath)
                    {
                        counter++;
                        ProssgerMessageEvent(filename, total, counter);

                        ((IITUserPlaylist)itu).AddFile(filename);

                    }
                    // Releases only this playlist's wrapper; the shared objects are released after
                    // the refresh below.
                    ClearMemoryObject(itu);

                }
                UpdatePlaylists();

            }
            // The static fields are cleared afterwards, so they have to be reassigned before the
            // next use.
            ClearAllMemoryObject();
            FinshEvent();
        }
        /// <summary>
        /// Connects to iTunes and reads its main library playlist and the library source's
        /// playlists into the static fields. Where iTunes can't be started (not installed) the
        /// error is traced and the fields stay as they were, null before the first connection.
        /// </summary>
        private static void InitApp()
        {
            try
            {
                itunesapp = new iTunesApp();
                itunesapp.OnQuittingEvent += Itunesapp_OnQuittingEvent;
                mainLibrary = itunesapp.LibraryPlaylist;
                Playlists = itunesapp.LibrarySource.Playlists;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Init iTunes App error: " + ex.Message);
            }
        }

        /// <summary>
        /// 当iTunes退出时触发的事件
        /// </summary>
        static void Itunesapp_OnQuittingEvent()
        {
            itunesapp = null;
        }

        public void UpdatePlaylists()
        {
            // Reads the library source's playlists again. This is needed after adding files or
            // creating playlists, because GetAllPlayList and GetPlayListByName only search this
            // cached collection.
            Playlists = itunesapp.LibrarySource.Playlists;
        }



        /// <summary>
        /// The reference is dropped before the process is killed. The one-second pause gives the
        /// process time to exit before InitApp connects again.
        /// </summary>
        private void ReStartCom()
        {
            this.ReleaseCom();
            UtilTool.KillProc("iTunes");
            Thread.Sleep(1000);
            InitApp();
        }

        /// <summary>
        /// Releases the cached wrappers without calling Quit, so the player keeps running. It does
        /// nothing when no application reference is held.
        /// </summary>
        public void ReleaseCom()
        {
            if (itunesapp != null)
            {
                ClearAllMemoryObject();
                itunesapp = null;

            }
        }

        //关闭iTunes
        public void CloseItunes()
        {
            // If Quit throws, the exception is swallowed, the wrappers are not released and
            // itunesapp keeps its value. GC.Collect runs in every case.
            if (itunesapp != null)
            {
                try
                {
                    itunesapp.Quit();
                    ClearAllMemoryObject();
                    itunesapp = null;
                }
                catch
                {

                }
            }
            GC.Collect();
        }


        /// <summary>
        /// Copies the main library's tracks into a List so callers can run LINQ over them and
        /// enumerate them more than once. With refreshMainLib true, InitApp runs first. The result
        /// is empty when the library has no tracks.
        /// </summary>
        private List<IITTrack> GetMainLibTrackList(bool refreshMainLib)
        {

            if (refreshMainLib)
                InitApp();

            List<IITTrack> tracklist = new List<IITTrack>();
            if (mainLibrary.Tracks != null & mainLibrary.Tracks.Count > 0)
            {
                foreach (IITTrack track in mainLibrary.Tracks)
                {
                    tracklist.Add(track);
                }
            }

            return tracklist;
        }

        /// <summary>
        /// Adds every path in one AddFiles call and then works out which library tracks came from
        /// which entries. successcount is added to, not reset, so it can run across several calls.
        /// SuccessFileList is always a new list and stays empty for null or empty input. time
        /// should be taken before the import, because it is the cut-off for the fallback scan.
        /// </summary>
        public void ImportFilesToLibrary(List<UnitFileEntity> files, bool containRatingAndPlayCount, ref int successcount, out List<UnitFileEntity> SuccessFileList, DateTime time)
        {
            SuccessFileList = new List<UnitFileEntity>();

            if (files != null && files.Count > 0)
            {
                Trace.TraceInformation(string.Format("the files ready to be transfered to itunes's counts are {0}", files.Count()));

                // With no reference, the app is initialised. With a reference but no process named
                // "iTunes", COM is restarted, because the reference would point at a server that
                // has gone.
                if (itunesapp == null)
                    InitApp();
                else
                {
                    if (!UtilTool.ProcExsit("iTunes"))
                    {
                        this.ReStartCom();
                    }
                }

                // Paths keep the order of files, taken from each entity's FileaPth.
                string[] path = files.Select(f => { return f.FileaPth; }).ToArray();

                Trace.TraceInformation("Ready to add file into ituns.");
                IITOperationStatus status = null;
                List<IITTrack> mainliblist;
                if (mainLibrary != null && path != null)
                {
                    // AddFiles takes its array by ref as an object, so the string array is boxed
                    // into an object variable first.
                    object pathObj = path;
                    status = mainLibrary.AddFiles(ref pathObj);
                }
                try
                {
                    // A failed refresh is only traced, so matching still runs on the tracks
                    // already in hand.
                    this.UpdatePlaylists();
                }
                catch (Exception e1)
                {
                    Trace.TraceInformation("Update Playlist Exception:" + e1.Message);
                }

                // The returned tracks are used only when their count equals the file count
                // exactly. For example, 10 files with 10 returned tracks are used directly. 9
                // tracks, or a null status, fall back to scanning the whole re-read library for
                // tracks modified since time.
                if (status != null && status.Tracks.Count == files.Count())
                {
                    Trace.TraceInformation("OStatus is OK.");
                    mainliblist = new List<IITTrack>();
                    foreach (IITTrack track in status.Tracks)
                    {
                        mainliblist.Add(track);
                    }
                }
                else
                {
                    Trace.TraceInformation("OStatus is Bad.");
                    mainliblist = AddedFileByTime(GetMainLibTrackList(true), time);
                }

                if (mainliblist != null && mainliblist.Count() > 0)
                {
                    Trace.TraceInformation(string.Format("itues new added tracks for compare is {0} files", mainliblist.Count()));
                    foreach (IITTrack track in mainliblist)
                    {
                        // Uppercase hex MD5 of the track's file on disk. It is empty for non-file
                        // tracks, missing locations or missing files, and an empty hash sends the
                        // track straight to tag matching.
                        string md5 = GetTrackFileMd5(track);
                        bool bFind = false;
                        if (!string.IsNullOrEmpty(md5))
                        {
                            // The first entity whose Md5Code equals the hash wins. The comparison
                            // is ordinal and case-sensitive, so Md5Code must be in the same
                            // uppercase hex form as GetMd5 produces.
                            foreach (UnitFileEntity file in files)
                            {
                                if (md5.Equals(file.Md5Code))
                                {
                                    // The Contains check stops one entity being counted or updated
                                    // twice when two tracks share a hash. The location below is
                                    // still written, so a later track overwrites it.
                                    if (!SuccessFileList.Contains(file))
                                    {
                                        SuccessFileList.Add(file);
                                        if (containRatingAndPlayCount)
                                        {
                                            try
                                            {
                                                // Copies play count, rating and last-played date
                                                // onto the track. A failure is traced and the same
                                                // three assignments are tried once more; a second
                                                // failure is only traced.
                                                track.PlayedCount = file.PlayedCount;
                                                track.Rating = file.Rating;
                                                track.PlayedDate = file.PlayedDate;
                                            }
                                            catch (Exception e81)
                                            {
                                                Trace.TraceInformation(string.Format("Set palycount,rating error! StackTrace:{0}---Message:{1}", e81.StackTrace, e81.Message));

                                                try
                                                {
                                                    track.PlayedCount = file.PlayedCount;
                                                    track.Rating = file.Rating;
                                                    track.PlayedDate = file.PlayedDate;
                                                }
                                                catch (Exception e82)
                                                {
                                                    Trace.TraceInformation(string.Format("#2 Set palycount,rating error! StackTrace:{0}---Message:{1}", e82.StackTrace, e82.Message));
                                                }
                                            }
                                        }
                                    }
                                    // Set even when the entity was already matched, so a hash hit
                                    // always skips the tag fallback.
                                    bFind = true;
                                    if (track is IITFileOrCDTrack)
                                        file.DiscribleFile.MatchediTunesTrackPath = ((IITFileOrCDTrack)track).Location;
                                    break;
                                }
                            }
                        }
                        if (!bFind)
                        {
                            // Fallback needs exact, case-sensitive equality of artist, album and
                            // name, with null treated as empty. For example, a track with a null
                            // album matches an entity whose TrackAlbum is "".
                            foreach (UnitFileEntity file in files)
                            {
                                if (compareStringEqual(track.Artist, file.TrackArtist) && compareStringEqual(track.Album, file.TrackAlbum) && compareStringEqual(track.Name, file.TrackName))
                                {
                                    if (!SuccessFileList.Contains(file))
                                    {
                                        SuccessFileList.Add(file);
                                        if (containRatingAndPlayCount)
                                        {
                                            try
                                            {
                                                track.PlayedCount = file.PlayedCount;
                                                track.Rating = file.Rating;
                                                track.PlayedDate = file.PlayedDate;
                                            }
                                            catch (Exception e81)
                                            {
                                                Trace.TraceInformation(string.Format("Set palycount,rating error! StackTrace:{0}---Message:{1}", e81.StackTrace, e81.Message));

                                                try
                                                {
                                                    track.PlayedCount = file.PlayedCount;
                                                    track.Rating = file.Rating;
                                                    track.PlayedDate = file.PlayedDate;
                                                }
                                                catch (Exception e82)
                                                {
                                                    Trace.TraceInformation(string.Format("#2 Set palycount,rating error! StackTrace:{0}---Message:{1}", e82.StackTrace, e82.Message));
                                                }
                                            }
                                        }
                                    }
                                    if (track is IITFileOrCDTrack)
                                        file.DiscribleFile.MatchediTunesTrackPath = ((IITFileOrCDTrack)track).Location;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Adds matched entities, not added tracks, so files that were added but never
                // matched do not count.
                successcount = successcount + SuccessFileList.Count;
                Trace.TraceInformation(string.Format("Add File Completed,added {0} files", SuccessFileList.Count));

            }
        }

        /// <summary>
        /// For each PlaylistDiscrible, takes the CopyFileList entries whose TrackID is in pd.Items
        /// and gathers their recorded library paths. It passes them to CreatePlaylistAndAddFiles
        /// and stores the result in pd.IsSuccess. The paths come from ImportFilesToLibrary, so that
        /// must run first. It always returns true.
        /// </summary>
        public bool ImportPlaylistToLibaray(System.Collections.IList ExportPlaylist, List<ImportFileDiscrible> CopyFileList, ref int playlistcount)
        {
            if (ExportPlaylist != null && CopyFileList != null)
            {
                Trace.TraceInformation(string.Format("To add playlist to itunes,user selected {0} palylists and {1} tracks", ExportPlaylist.Count, CopyFileList.Count()));

                // Deferred query that is evaluated only for the traced count; entries without a
                // path are simply filtered out later.
                IEnumerable<ImportFileDiscrible> tracknoitunespath = CopyFileList.Where(thefile =>
                {
                    return string.IsNullOrEmpty(thefile.MatchediTunesTrackPath);
                });
                if (tracknoitunespath != null)
                    Trace.TraceInformation(string.Format("The tracks has {0} items didnt include itunesfilepath.", tracknoitunespath.Count()));


                if (itunesapp == null)
                    InitApp();
                else
                {
                    if (!UtilTool.ProcExsit("iTunes"))
                    {
                        this.ReStartCom();
                    }
                }
                List<ImportFileDiscrible> thelistoffiles = new List<ImportFileDiscrible>();
                List<string> alliTunesPLNeedAddedFilePath = new List<string>();

                int counter = 0;



                foreach (PlaylistDiscrible pd in ExportPlaylist)
                {
                    //为了效率去除这里的查找文件的工作，在第一阶段已经做完
                    counter++;

                    this.ProssgerMessagePlaylistEvent(pd.PlaylistName, ExportPlaylist.Count, counter);

                    Trace.TraceInformation(string.Format("to operate playlist:{0}", pd.PlaylistName));

                    // Both lists are reused across playlists. Clearing the path list matters,
                    // because without it one playlist's paths would be added to the next.
                    if (thelistoffiles != null && thelistoffiles.Count() > 0)
                        thelistoffiles.Clear();

                    if (alliTunesPLNeedAddedFilePath != null && alliTunesPLNeedAddedFilePath.Count > 0)
                        alliTunesPLNeedAddedFilePath.Clear();

                    // Membership is decided only by TrackID being in pd.Items.
                    thelistoffiles = CopyFileList.Where(fi => { return pd.Items.Contains(fi.TrackID); }).ToList();


                    if (thelistoffiles != null && thelistoffiles.Count() > 0)
                    {
                        Trace.TraceInformation(string.Format("device's playlist[{0}] has {1} tracks", pd.PlaylistName, thelistoffiles.Count()));
                        IITPlaylist theitunesPl = null;
                        // The first cached playlist whose name matches exactly, case-sensitively,
                        // is taken.
                        foreach (IITPlaylist ipl in Playlists)
                        {
                            if (ipl.Name == pd.PlaylistName)
                            {
                                theitunesPl = ipl;
                                break;
                            }
                        }
                        if (theitunesPl != null)
                        {
                            Trace.TraceInformation(string.Format("itunes exist playlist[{0}]", pd.PlaylistName));

                            // Locations of the file tracks already in the playlist, gathered so
                            // their paths are not added a second time.
                            List<string> currplaylistTrackPath = new List<string>();
                            if (theitunesPl.Tracks != null && theitunesPl.Tracks.Count > 0)
                            {
                                foreach (IITTrack track in theitunesPl.Tracks)
                                {
                                    if (track is IITFileOrCDTrack)
                                    {
                                        IITFileOrCDTrack t = track as IITFileOrCDTrack;
                                        currplaylistTrackPath.Add(t.Location);
                                    }
                                }
                            }


                            Trace.TraceInformation(string.Format("itunes's playlist[{0}] has {1} tracks", pd.PlaylistName, currplaylistTrackPath.Count()));
                            alliTunesPLNeedAddedFilePath.AddRange(
                            thelistoffiles.Where(ifd =>
                            {
                                // An entry with a path is kept if IsExsit is false, or if its path
                                // is not already in the playlist. For example, with path P already
                                // present, an entry with IsExsit true is skipped and one with
                                // IsExsit false is added again.
                                return (!string.IsNullOrEmpty(ifd.MatchediTunesTrackPath) && ((ifd.IsExsit && !currplaylistTrackPath.Contains(ifd.MatchediTunesTrackPath)) || (!ifd.IsExsit)));
                            }).Select(f => { return f.MatchediTunesTrackPath; }));
                        }
                        else
                        {
                            Trace.TraceInformation(string.Format("itunes doesn't exist playlist[{0}]", pd.PlaylistName));
                            // With no playlist of that name yet, every entry that has a recorded
                            // path is queued.
                            alliTunesPLNeedAddedFilePath.AddRange(thelistoffiles.Where(ifd =>
                            {
                                return !string.IsNullOrEmpty(ifd.MatchediTunesTrackPath);
                            }).Select(f => { return f.MatchediTunesTrackPath; }));
                        }




                    }
                    else
                    {
                        Trace.TraceInformation(string.Format("playlist[{0}] isn't contain files", pd.PlaylistName));
                    }

                    Trace.TraceInformation(string.Format("PlaylistName:{0}, iTunesPLNeedAddedFilePath.count={1}",
                    pd.PlaylistName, alliTunesPLNeedAddedFilePath.Count()));

                    // Runs even when no paths were queued, so an empty playlist can still be
                    // created. It stores 1 for a new playlist, 0 for a reused one and -1 for a
                    // skipped or failed one. The refresh that follows lets the next pass find a
                    // playlist created here.
                    pd.IsSuccess = this.CreatePlaylistAndAddFiles(pd.PlaylistName, alliTunesPLNeedAddedFilePath, pd.IsSystemPlaylist, ref playlistcount);
                    //重新获取playlist

                    this.UpdatePlaylists();

                }

            }

            // FinshEvent is raised only when it has subscribers, unlike in ImportFileToLibaray.
            ClearAllMemoryObject();
            if (FinshEvent != null)
                FinshEvent();
            return true;
        }

        /// <summary>
        /// Adds main-library tracks, found by TrackDatabaseID, to an existing playlist and then
        /// quits the player. It returns false only when the playlist is not found. An empty name or
        /// the "####!####" name returns true without doing anything.
        /// </summary>
        public bool TransTracksToPlayList(string plname, List<int> TrackID)
        {

            if (!string.IsNullOrEmpty(plname) && plname != "####!####")
            {
                InitApp();
                IITPlaylist pl = null;
                // Passing false means a single playlist with this name counts as existing.
                if (CheckPlaylist(plname, false))
                {
                    pl = GetPlayListByName(plname);
                    if (pl != null)
                    {

                        if (TrackID != null && TrackID.Count() > 0)
                        {
                            Trace.TraceInformation(string.Format("Playlist {0} add files, files count is {1}", pl.Name, TrackID.Count));

                            List<string> thisTempAddFilesPath = new List<string>();
                            int tempCount = 0;
                            foreach (int Track in TrackID)
                            {
                                thisTempAddFilesPath.Add(Track.ToString());
                                tempCount++;
                                // IDs are counted in groups of 20. Reaching 20 re-reads the whole
                                // library, adds the tracks with the group's IDs and resets the
                                // count.
                                if (tempCount >= 20)
                                {
                                    List<IITTrack> groupTracks = GetMainLibTrackList(true);
                                    foreach (string GroupID in thisTempAddFilesPath)
                                    {
                                        IITTrack MainTrack = groupTracks.Where(J => { return J.TrackDatabaseID.ToString() == GroupID; }).FirstOrDefault();
                                        if (MainTrack != null)
                                        {
                                            // AddTrack takes its argument by ref as an object, so the
                                            // track is boxed first.
                                            object trackObj = MainTrack;
                                            ((IITUserPlaylist)pl).AddTrack(ref trackObj);
                                        }
                                    }
                                    thisTempAddFilesPath.Clear();
                                    tempCount = 0;
                                }
                            }
                            // When a partial group remains, the library is re-read once and every
                            // ID in that group is matched against it.
                            if (thisTempAddFilesPath.Count() > 0)
                            {
                                List<IITTrack> mainTracks = GetMainLibTrackList(true);
                                foreach (string Track in thisTempAddFilesPath)
                                {
                                    foreach (IITTrack MainTrack in mainTracks)
                                    {
                                        if (MainTrack.TrackDatabaseID.ToString() == Track)
                                        {
                                            object trackObj = MainTrack;
                                            ((IITUserPlaylist)pl).AddTrack(ref trackObj);
                                        }
                                    }

                                }
                                thisTempAddFilesPath.Clear();
                            }
                            Trace.TraceInformation(string.Format("Playlist {0} add files completed! ", pl.Name, TrackID.Count));
                        }
                    }
                    else
                    {
                        Trace.TraceInformation(string.Format("Playlist {0} not found", plname));
                        return false;
                    }
                }
                else
                {
                    Trace.TraceInformation(string.Format("Playlist {0} not found", plname));
                    return false;
                }
                ClearMemoryObject(pl);
                // Quits the player but keeps the static reference.
                CloseiTunes();

            }
            return true;
        }


        /// <summary>
        /// Returns 1 when a playlist was created, 0 when an existing one was reused, and -1 for an
        /// empty or "####!####" name or a failed creation. playlistcount goes up only when creation
        /// returns a playlist. Files are added only when a playlist is in hand.
        /// </summary>
        public int CreatePlaylistAndAddFiles(string plname, List<string> files, bool IsDefaultPlaylist, ref int playlistcount)
        {
            int result = -1;
            if (!string.IsNullOrEmpty(plname) && plname != "####!####")
            {
                IITPlaylist thepl = null;
                // With IsDefaultPlaylist true, CheckPlaylist needs two playlists of that name
                // before it counts one as existing. A single same-named playlist therefore leads
                // to a new one being created.
                if (!CheckPlaylist(plname, IsDefaultPlaylist))
                {
                    try
                    {
                        thepl = CreatePlaylist(plname);
                        if (thepl != null)
                            playlistcount = playlistcount + 1;
                        result = 1;
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                    }
                }
                else
                {
                    // Reuses the same-named playlist with the highest playlistID.
                    thepl = GetPlayListByName(plname);
                    result = 0;
                }

                if (thepl != null)
                {
                    if (files != null && files.Count() > 0)
                    {
                        Trace.TraceInformation(string.Format("Playlist {0} add files, files count is {1}", thepl.Name, files.Count));

                        // Paths go to AddFiles in groups of 20. For example, 45 paths make calls
                        // of 20 and 20, and the remaining 5 are sent after the loop.
                        List<string> thisTempAddFilesPath = new List<string>();
                        int tempCount = 0;
                        foreach (string filepath in files)
                        {
                            thisTempAddFilesPath.Add(filepath);
                            tempCount++;
                            if (tempCount >= 20)
                            {
                                object filesObj = thisTempAddFilesPath.ToArray();
                                ((IITUserPlaylist)thepl).AddFiles(ref filesObj);
                                thisTempAddFilesPath.Clear();
                                tempCount = 0;
                            }
                        }
                        if (thisTempAddFilesPath.Count() > 0)
                        {
                            object filesObj = thisTempAddFilesPath.ToArray();
                            ((IITUserPlaylist)thepl).AddFiles(ref filesObj);
                            thisTempAddFilesPath.Clear();
                        }
                        Trace.TraceInformation(string.Format("Playlist {0} add files completed! ", thepl.Name, files.Count));
                    }
                }
                else
                {
                    Trace.TraceInformation(string.Format("Playlist {0} not found", plname));
                }
                // Releases the playlist wrapper; nothing is released when no playlist was found.
                ClearMemoryObject(thepl);
            }
            return result;
        }


        /// <summary>
        /// Same create-or-reuse rules and return values as CreatePlaylistAndAddFiles, but adds
        /// existing track objects one AddTrack call at a time without grouping.
        /// </summary>
        public int CreatePlaylistAndAddTracksFromItunes(string plname, List<IITTrack> tracks, bool IsDefaultPlaylist, ref int playlistcount)
        {
            int result = -1;
            if (!string.IsNullOrEmpty(plname) && plname != "####!####")
            {
                IITPlaylist thepl = null;
                if (!CheckPlaylist(plname, IsDefaultPlaylist))
                {
                    try
                    {
                        thepl = CreatePlaylist(plname);
                        if (thepl != null)
                            playlistcount = playlistcount + 1;
                        result = 1;
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", e.StackTrace, e.Message));
                    }
                }
                else
                {
                    thepl = GetPlayListByName(plname);
                    result = 0;
                }

                if (thepl != null)
                {
                    if (tracks != null && tracks.Count() > 0)
                    {
                        Trace.TraceInformation(string.Format("Playlist {0} add files, files count is {1}", thepl.Name, tracks.Count));

                        foreach (IITTrack track in tracks)
                        {
                            object trackObj = track;
                            ((IITUserPlaylist)thepl).AddTrack(ref trackObj);
                        }
                    }
                }
                else
                {
                    Trace.TraceInformation(string.Format("Playlist {0} not found", plname));
                }
                ClearMemoryObject(thepl);
            }
            return result;
        }


        /// <summary>
        /// The new playlist is not in the cached collection until UpdatePlaylists runs.
        /// </summary>
        private IITPlaylist CreatePlaylist(string plname)
        {
            return itunesapp.CreatePlaylist(plname);
        }

        /// <summary>
        /// Counts cached playlists with exactly this name. The threshold is one normally and two
        /// when IsDefaultPlaylist is true. For example, with one playlist named "Music", a false
        /// flag gives true and a true flag gives false.
        /// </summary>
        private bool CheckPlaylist(string pn, bool IsDefaultPlaylist)
        {
            List<int> pnIndex = GetAllPlayList(pn);
            if (pnIndex == null)
            {
                return false;
            }
            if (IsDefaultPlaylist)
            {
                if (pnIndex.Count() <= 1)
                    return false;
                else
                    return true;
            }
            else
            {
                if (pnIndex.Count() <= 0)
                    return false;
                else
                    return true;
            }

        }


        /// <summary>
        /// Among same-named playlists, the highest playlistID is taken, and the collection is then
        /// scanned again for that ID. It returns null when the name is absent.
        /// </summary>
        private IITPlaylist GetPlayListByName(string plname)
        {
            List<int> allIndex = GetAllPlayList(plname);
            if (allIndex.Count == 0)
                return null;
            int PlIndex = allIndex.Max();
            foreach (IITPlaylist iul in Playlists)
            {
                if (iul.playlistID == PlIndex)
                    return (IITPlaylist)iul;
            }
            return null;
        }

        /// <summary>
        /// IDs of every cached playlist whose name matches exactly, in collection order. It is
        /// never null and is empty when nothing matches.
        /// </summary>
        public List<int> GetAllPlayList(string pn)
        {
            List<int> PlIndex = new List<int>();
            foreach (IITPlaylist iul in Playlists)
            {
                if (iul.Name == pn)
                {
                    PlIndex.Add(iul.playlistID);
                }
            }
            return PlIndex;
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison where null and "" count as equal.
        /// </summary>
        private bool compareStringEqual(string firstStr, string secondStr)
        {
            if (firstStr == null) firstStr = "";
            if (secondStr == null) secondStr = "";
            return firstStr.Equals(secondStr);
        }

        /// <summary>
        /// Any exception, including the cast failing for a non-file track, yields "".
        /// </summary>
        private string GetTrackFileMd5(IITTrack iittrack)
        {
            string md5 = "";
            try
            {
                IITFileOrCDTrack filetrack = (IITFileOrCDTrack)iittrack;
                if (!string.IsNullOrEmpty(filetrack.Location))
                {
                    md5 = GetMd5(filetrack.Location);
                }
            }
            catch
            {
                md5 = "";
            }
            return md5;
        }

        /// <summary>
        /// Streams the whole file with read sharing and an 8 KB buffer, so the player can keep the
        /// file open. The result is 32 uppercase hex characters, or "" when the file does not
        /// exist.
        /// </summary>
        private string GetMd5(string path)
        {
            if (File.Exists(path))
            {

                MD5CryptoServiceProvider hashMd5 = new MD5CryptoServiceProvider();
                FileStream fstream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 8192);
                hashMd5.ComputeHash(fstream);
                fstream.Close();
                byte[] arrbytHashValue = hashMd5.Hash;//此即MD5校验和
                StringBuilder strbldMD5 = new StringBuilder();
                foreach (byte item in arrbytHashValue)
                {
                    // X2 writes two uppercase hex digits per byte, so the 16 hash bytes become 32
                    // characters.
                    strbldMD5.Append(string.Format("{0:X2}", item));
                }
                return strbldMD5.ToString();
            }

            return "";
        }


        /// <summary>
        /// 将传进来时间点之后的音频找出
        /// </summary>
        /// <param name="alltracks">整个itunes中的音频文件合集</param>
        /// <param name="time">传入的时间点</param>
        /// <returns></returns>
        private List<IITTrack> AddedFileByTime(List<IITTrack> alltracks, DateTime time)
        {
            List<IITTrack> returnliist = new List<IITTrack>();
            if (alltracks != null && alltracks.Count() > 0)
            {
                Trace.TraceInformation(string.Format("all tracks in itunes'count is {0}", alltracks.Count()));
                IEnumerable<IITTrack> temp = alltracks.Where(track =>
                {
                    // One second of tolerance. For time 10:00:05, tracks modified at 10:00:04 or
                    // later are kept. Only file tracks are considered here.
                    return track is IITFileOrCDTrack && ((IITFileOrCDTrack)track).ModificationDate >= time.AddSeconds(-1);
                });
                if (temp != null && temp.Count() > 0)
                {
                    returnliist = temp.ToList();
                }
            }
            Trace.TraceInformation(string.Format("there is {0} tracks after time {1}", returnliist.Count(), time.ToString()));
            return returnliist;
        }







        /// <summary>
        /// 加载iTunes Library
        /// </summary>
        /// <returns>如果存在，则加载Library成功，否则返回null</returns>

        private static Library LoadiTunesLib() //加载媒体库文件
        {
            // When the library file is missing, getInstence is called to initialise the player.
            // The file is then polled up to 10 times at one-second intervals, and null is returned
            // if it never appears.
            int testcounter = 0;
            string filepath = UtilTool.GetiTunesLibraryItlFilePath();
            if (!File.Exists(filepath))
            {
                _instence = iTunesAppClass.getInstence();
                while (testcounter < 10)
                {
                    testcounter++;
                    if (File.Exists(filepath))
                        break;
                    else
                        Thread.Sleep(1000);
                }
            }
            if (!File.Exists(filepath))
                return null;
            FileInfo fileInf = new FileInfo(filepath);
            ParseLibrary parseLibrary = new ParseLibrary();
            // Parsing is handed to ParseLibrary with the located file.
            return parseLibrary.parse(fileInf);
        }

        /// <summary>
        /// 获取电脑中的iTunes媒体文件库目录
        /// </summary>
        /// <returns>iTunes媒体文件库目录的绝对路径</returns>
        public static string GetiTunesMusicFolder()
        {
            string itmediafloder = "";
            string xmlfilepath = "";
            // Reads the current user's My Music path from the Explorer shell-folders registry key.
            RegistryKey shellKey = OpenRegistryPath(Registry.CurrentUser, @"\software\microsoft\windows\currentversion\explorer\shell folders");
            string path = shellKey.GetValue("My Music").ToString();
            shellKey.Close();
            if (!Directory.Exists(path))
            {
                return "";
            }
            xmlfilepath = Path.Combine(path, "iTunes\\iTunes Music Library.xml");
            if (File.Exists(xmlfilepath))
            {
                itmediafloder = ((Dictionary<string, object>)PListReadWrite.readPlist(xmlfilepath))["Music Folder"].ToString().Replace("%20", " ").Remove(0, "file://localhost/".Length).Replace(@"/", @"\");

            }
            else
                itmediafloder = "";
            return itmediafloder;

        }

        private static RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            // Drops the leading backslash and appends one, so every segment ends with a separator.
            // For example, "\software\microsoft" becomes "software\microsoft\", which opens
            // software and then microsoft.
            s = s.Remove(0, 1) + @"\";

            if (root != null)
            {
                RegistryKey start = root;
                while (s.IndexOf(@"\") != -1)
                {
                    RegistryKey next = root.OpenSubKey(s.Substring(0, s.IndexOf(@"\")));
                    if (root != start)
                        root.Close();
                    root = next;
                    s = s.Remove(0, s.IndexOf(@"\") + 1);
                }
            }
            else
                Trace.TraceInformation("Open registry failed!");
            return root;
        }

        /// <summary>
        /// Forces a collection, then final-releases the playlists, the main library and the
        /// application wrappers. The fields are then set to null.
        /// </summary>
        private static void ClearAllMemoryObject()
        {
            GC.Collect();  //垃圾回收  
            if (Playlists != null)
                Marshal.FinalReleaseComObject(Playlists);
            if (mainLibrary != null)
                Marshal.FinalReleaseComObject(mainLibrary);
            if (itunesapp != null)
                Marshal.FinalReleaseComObject(itunesapp);
            Playlists = null;
            mainLibrary = null;
            itunesapp = null;

        }

        /// <summary>
        /// Forces a collection and final-releases one wrapper; null is ignored.
        /// </summary>
        private static void ClearMemoryObject(object obj)
        {
            GC.Collect();  //垃圾回收  
            if (obj != null)
                Marshal.FinalReleaseComObject(obj);

        }

        /// <summary>
        /// 关闭iTunes
        /// </summary>
        public static void CloseiTunes()
        {
            // Quits the player and swallows any exception. Unlike CloseItunes, it neither releases
            // nor clears the reference.
            try
            {
                if (itunesapp != null)
                    itunesapp.Quit();
            }
            catch (Exception)
            {
            }
        }
    }
}
