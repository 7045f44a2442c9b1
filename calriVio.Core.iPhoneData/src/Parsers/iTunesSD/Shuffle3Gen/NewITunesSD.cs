/*
 * Builds and writes the shuffle index file in three consecutive sections: a 0x40-byte bdhs header,
 * an hths track table with one fixed 372-byte rths record per library track, and an hphs playlist
 * table of lphs entries holding sorted track indexes. The constructor picks the playlists once, in
 * the fixed order master, regular, podcast, audiobook, and the start-index fields of the hphs
 * header rely on that order. writeSD computes section offsets before anything is written, so every
 * size used for an offset must match the bytes the matching Write emits. All offsets are absolute
 * from the start of the file, which Generate creates empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Databinding;

namespace calriVio.Core.iPhoneData.Parsers.iTunesSD.Shuffle3Gen
{
    class NewITunesSD
    {
        private IPod _iPod;
        /// <summary>
        /// Counts the regular playlists the constructor adds; the value is written into the bdhs
        /// header.
        /// </summary>
        private int _normaltrackcnt;
        /// <summary>
        /// Absolute file offset of the hths track table; writeSD always sets it to 0x40, right
        /// after the header.
        /// </summary>
        private int _offsetHths;
        /// <summary>
        /// Absolute offset of the hphs playlist table: the track table's start plus its TotalSize.
        /// </summary>
        private int _offsetHphs;
        /// <summary>
        /// Playlists to write, in the order the constructor adds them; PlayListListEntry keeps this
        /// order.
        /// </summary>
        private DataBoundList<calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist> _pll = new DataBoundList<calriVio.Core.iPhoneData.Parsers.iTunesDB.Playlist>();

        public NewITunesSD(IPod iPod)
        {
            _iPod = iPod;
            // With no playlists the list stays empty, so the playlist table gets no entries.
            if (_iPod.Playlists == null)
                return;
            //Add master list
            foreach (Playlist pl in _iPod.Playlists)
            {
                // The master list is taken only if it holds at least one track that is not an
                // audiobook, podcast or video podcast.
                if (pl.IsMaster && pl.Tracks != null)
                {
                    if (pl.Tracks.Count(p => p.MediaType != MediaType.Audiobook && p.MediaType != MediaType.Podcast && p.MediaType != MediaType.VideoPodcast) > 0)
                    {
                        _pll.Add(pl);
                    }
                }
            }
            //Add normal list
            foreach (Playlist pl in _iPod.Playlists)
            {
                // Regular lists follow the master; each needs at least one music-type track, and
                // each one added raises _normaltrackcnt.
                if (!pl.IsMaster && !pl.IsPodcastPlaylist && !pl.IsAudiobookPlaylist)
                {
                    if (pl.Tracks != null)
                    {
                        if (pl.Tracks.Count(p => p.MediaType != MediaType.Audiobook && p.MediaType != MediaType.Podcast && p.MediaType != MediaType.VideoPodcast) > 0)
                        {
                            _pll.Add(pl);
                            _normaltrackcnt++;
                        }
                    }
                }
            }
            //Add podcast list
            foreach (Playlist pl in _iPod.Playlists)
            {
                // Only the first podcast playlist with a track list is used, because the trailing
                // break leaves the loop whichever branch ran.
                if (pl.IsPodcastPlaylist)
                {
                    if (pl.Tracks != null)
                    {
                        //Shuffle 3G Generation
                        if (_iPod.DeviceInfo.FamilyIndex == 133)
                        {
                            // On this device family, podcast groups come from the database's
                            // second playlist list, and each group item becomes a podcast playlist
                            // of its own.
                            PlaylistList pll = _iPod.ITunesDB.DatabaseRoot.GetPlaylistListV2();
                            // Without that list no podcast playlist is added and the podcast loop
                            // ends.
                            if (pll == null)
                                break;
                            foreach (Playlist pl2 in pll)
                            {
                                if (pl2.IsPodcastPlaylist)
                                {
                                    foreach (PlaylistItem item in pl2.Items())
                                    {
                                        if (item.IsPodcastGroup)
                                        {
                                            // The new playlist takes the group's GroupDBId as its
                                            // id, and PlaylistEntry later writes that id into the
                                            // lphs entry.
                                            Playlist spv2pl = new Playlist(_iPod);
                                            spv2pl.Id = item.GroupDBId;
                                            spv2pl.IsPodcastPlaylist = true;
                                            //Get tracks
                                            foreach (PlaylistItem trackItem in pl2.Items())
                                            {
                                                // A group's children are the items whose
                                                // PodcastGroupParentId equals the group's GroupId;
                                                // each is resolved to a track before it is added.
                                                // The whole item list is rescanned for every group.
                                                if (trackItem.PodcastGroupParentId == item.GroupId)
                                                {
                                                    trackItem.ResolveTrack(_iPod);
                                                    spv2pl.AddTrack(trackItem.Track);
                                                }
                                            }
                                            // Groups with no children are dropped.
                                            if (spv2pl.TrackCount > 0)
                                                _pll.Add(spv2pl);
                                        }
                                    }
                                    // Only the first podcast playlist in the second list is
                                    // scanned.
                                    break;
                                }
                            }
                        }
                        else//This is not v2
                        {
                            // Other devices take the podcast playlist as it is, provided it has at
                            // least one podcast or video podcast track.
                            if (pl.Tracks.Count(p => p.MediaType == MediaType.Podcast || p.MediaType == MediaType.VideoPodcast) > 0)
                            {
                                _pll.Add(pl);
                                break;
                            }

                        }
                        break;
                    }
                }
            }
            //Add audiobook list
            foreach (Playlist pl in _iPod.Playlists)
            {
                // Audiobook lists go last; each needs at least one audiobook track.
                if (pl.IsAudiobookPlaylist && pl.Tracks != null)
                {
                    if (pl.Tracks.Count(p => p.MediaType == MediaType.Audiobook) > 0)
                        _pll.Add(pl);
                }
            }
        }
        /// <summary>
        /// Copies the current file to the same path plus .imbackup, replacing any earlier backup;
        /// it must run before Generate, which truncates the file.
        /// </summary>
        public void Backup()
        {
            string backupPath = _iPod.FileSystem.ITunesSDPath;
            if (_iPod.FileSystem.FileExists(backupPath))
                File.Copy(backupPath, backupPath + ".imbackup", true);
        }
        public void Generate()
        {
            // FileMode.Create creates or truncates the file, so the stream starts at position 0
            // and the absolute offsets computed in writeSD and PlayListListEntry.Write match file
            // positions.
            System.IO.BinaryWriter sw = new BinaryWriter(new FileStream(_iPod.FileSystem.ITunesSDPath, FileMode.Create, FileAccess.Write));
            try
            {
                writeSD(sw);
                sw.Flush();
            }
            finally
            {
                sw.Close();
            }
        }

        #region internal methods
        private void writeSD(BinaryWriter writer)
        {
            // The track table starts right after the 64-byte header. Example: 3 tracks give a
            // TotalSize of 20 + 3*4 + 3*372 = 1148, so the playlist table starts at 64 + 1148 =
            // 1212.
            _offsetHths = 0x40;
            TrackListEntry tle = new TrackListEntry(_iPod.Tracks);
            _offsetHphs = _offsetHths + tle.TotalSize;

            // The sections must be written in this order because the header already records both
            // offsets.
            writeBdhs(writer);
            tle.Write(writer);
            PlayListListEntry ple = new PlayListListEntry(_iPod.Tracks, _pll);
            ple.Write(writer);
        }
        /// <summary>
        /// Writes exactly 64 bytes (4 one-byte tag chars, six ints, two bytes, a short, three ints
        /// and five ints), which matches both the 0x40 size it states and _offsetHths.
        /// </summary>
        private void writeBdhs(BinaryWriter writer)
        {
            writer.Write("bdhs".ToCharArray());
            writer.Write((int)0x2000003);
            writer.Write((int)0x40);
            writer.Write(_iPod.Tracks.Count);
            writer.Write(_pll.Count);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)0);
            writer.Write(_normaltrackcnt);
            writer.Write(_offsetHths);
            writer.Write(_offsetHphs);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
        }
        #endregion
    }
    #region Private classes

    /// <summary>
    /// One lphs entry: a 44-byte fixed part, followed by one 4-byte track index for each track that
    /// fits the playlist's kind.
    /// </summary>
    class PlaylistEntry : BaseDatabaseElement
    {
        int _entrySize;
        Playlist _pl;
        int _podcastTrackcnt;
        int _audiobookTrackcnt;
        int _trackcnt;
        int _totalcnt;
        int _normalcnt;
        TrackList _tl;
        public int EntrySize
        {
            get { return _entrySize; }
            set { _entrySize = value; }
        }

        public Playlist Playlist
        {
            get { return _pl; }
        }
        public PlaylistEntry(TrackList tl, Playlist pl)
        {
            _tl = tl;
            _pl = pl;
            // _totalcnt is the number of indexes Write will emit: podcast tracks for a podcast
            // list, audiobook tracks for an audiobook list, and the remaining tracks otherwise.
            // Example: a podcast list of 5 tracks with 3 podcasts gives _totalcnt 3, _normalcnt 2
            // and an entry size of 44 + 3*4 = 56.
            _podcastTrackcnt = _pl.Tracks.Count(p => p.MediaType == MediaType.Podcast || p.MediaType == MediaType.VideoPodcast);
            _audiobookTrackcnt = _pl.Tracks.Count(p => p.MediaType == MediaType.Audiobook);
            _trackcnt = _pl.Tracks.Count();
            if (_pl.IsPodcastPlaylist)
            {
                _totalcnt = _podcastTrackcnt;
                _normalcnt = _trackcnt - _podcastTrackcnt;
            }
            else if (_pl.IsAudiobookPlaylist)
            {
                _totalcnt = _audiobookTrackcnt;
                _normalcnt = _trackcnt - _audiobookTrackcnt;
            }
            else
            {
                _totalcnt = _trackcnt - _podcastTrackcnt - _audiobookTrackcnt;
                _normalcnt = _totalcnt;
            }

            // The fixed part is 4 tag + 4 size + 4 + 4 counts + 8 id + 4 type + 16 zero bytes =
            // 44, which holds only while the id takes 8 bytes, as the master's Int64 zero does.
            _entrySize = 44 + _totalcnt * 4;
        }
        #region inherited from BaseDatabaseElement
        internal override int GetSectionSize()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Read(IPod iPod, System.IO.BinaryReader reader)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Write(BinaryWriter writer)
        {
            // Master is checked first, so a master list gets type 1 even if other flags are set.
            uint pltype = 0;
            if (_pl.IsMaster)
                pltype = 1;
            else if (_pl.IsPodcastPlaylist)
                pltype = 3;
            else if (_pl.IsAudiobookPlaylist)
                pltype = 4;
            else
                pltype = 2;
            writer.Write("lphs".ToCharArray());
            writer.Write(_entrySize);
            writer.Write(_totalcnt);
            writer.Write(_normalcnt);
            // The master entry always carries id 0.
            if (_pl.IsMaster)
                writer.Write((Int64)0);
            else
                writer.Write(_pl.Id);
            writer.Write(pltype);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);

            List<Int32> indexList = new List<int>();
            foreach (Track track in _pl.Tracks)
            {
                // Uses the same filter as the counts in the constructor, so the number of indexes
                // written equals _totalcnt and EntrySize stays exact.
                if ((_pl.IsPodcastPlaylist && (track.MediaType == MediaType.Podcast || track.MediaType == MediaType.VideoPodcast)) ||
                    (_pl.IsAudiobookPlaylist && track.MediaType == MediaType.Audiobook) ||
                    (!_pl.IsPodcastPlaylist && !_pl.IsAudiobookPlaylist && track.MediaType != MediaType.Podcast && track.MediaType != MediaType.VideoPodcast && track.MediaType != MediaType.Audiobook))
                {
                    int index = _tl.GetTrackIndex(track);
                    indexList.Add(index);
                }
            }
            // The indexes are sorted ascending, so the list is stored in track-table order rather
            // than playlist order.
            indexList.Sort();
            foreach (int index in indexList)
                writer.Write(index);

        }

        #endregion
    }
    /// <summary>
    /// Builds the hphs table: a header with counts and a start index per kind, then a table of
    /// absolute entry offsets, then the lphs entries.
    /// </summary>
    class PlayListListEntry : BaseDatabaseElement
    {
        List<PlaylistEntry> _playlistEntrys = new List<PlaylistEntry>();
        DataBoundList<Playlist> _pll;
        int _playlistcnt;
        int _podcastscnt;
        int _mastercnt;
        int _audiobookscnt;
        int _normalcnt;
        public PlayListListEntry(TrackList tl, DataBoundList<Playlist> pll)
        {
            _pll = pll;
            foreach (Playlist pl in _pll)
            {
                // Playlists with no tracks get no entry and are not counted.
                if (pl.Tracks != null && pl.Tracks.Count() != 0)
                {
                    _playlistcnt++;
                    _playlistEntrys.Add(new PlaylistEntry(tl, pl));
                    if (pl.IsMaster)
                        _mastercnt++;
                    else if (pl.IsPodcastPlaylist)
                        _podcastscnt++;
                    else if (pl.IsAudiobookPlaylist)
                        _audiobookscnt++;
                }
            }
            // Every playlist that is not master, podcast or audiobook counts as regular.
            _normalcnt = _playlistcnt - _podcastscnt - _audiobookscnt - _mastercnt;
        }
        #region inherited from BaseDatabaseElement
        internal override int GetSectionSize()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Read(IPod iPod, System.IO.BinaryReader reader)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Write(BinaryWriter writer)
        {
            writer.Write("hphs".ToCharArray());
            writer.Write((int)(20 + _playlistcnt * 4));
            writer.Write((short)_playlistcnt);
            writer.Write((short)0);
            // The next three shorts give the index of the first playlist of each kind, or 0xFFFF
            // if there is none, and they rely on the master, regular, podcast, audiobook order.
            // Example: 1 master, 2 regular, 1 podcast and 1 audiobook put podcasts at 5 - 1 - 1 =
            // 3 and audiobooks at 5 - 1 = 4.
            if (_podcastscnt > 0)
                writer.Write((short)(_playlistcnt - _podcastscnt - _audiobookscnt));
            else
                writer.Write(new byte[] { 0xFF, 0xFF });

            // Regular lists are given start index 1, which assumes the master holds index 0.
            if (_normalcnt > 0)
                writer.Write((short)1);
            else
                writer.Write(new byte[] { 0xFF, 0xFF });

            if (_audiobookscnt > 0)
                writer.Write((short)(_playlistcnt - _audiobookscnt));
            else
                writer.Write(new byte[] { 0xFF, 0xFF });

            writer.Write((short)0);

            // Offsets are absolute: the first entry begins right after the table of _playlistcnt
            // 4-byte offsets, and each later one adds the previous entry's EntrySize. Example: a
            // table at position 1232 with 2 entries of sizes 56 and 60 gives offsets 1240 and
            // 1296.
            long position = writer.BaseStream.Position;
            int offsetSize = _playlistcnt * 4;
            int nextPlOffset = (int)position + offsetSize;

            foreach (PlaylistEntry ple in _playlistEntrys)
            {
                writer.Write(nextPlOffset);
                int size = ple.EntrySize;
                nextPlOffset += size;
            }
            // Entries must be written in the same order as their offsets.
            foreach (PlaylistEntry ple in _playlistEntrys)
            {
                ple.Write(writer);
            }
        }

        #endregion
    }

    /// <summary>
    /// One rths record per track. Every record must take exactly 372 bytes, because TrackListEntry
    /// places records at fixed 372-byte steps.
    /// </summary>
    class TrackEntry : BaseDatabaseElement
    {
        int _entrySize;
        string _fileName;
        Track _track;

        public TrackEntry(Track track)
        {
            _track = track;
            _entrySize = 372;

            // The path gets a leading slash; backslashes are turned into slashes when the name is
            // written.
            _fileName = "/" + track.FilePath;
        }
        #region inherited from BaseDatabaseElement

        internal override void Read(IPod iPod, System.IO.BinaryReader reader)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Write(System.IO.BinaryWriter writer)
        {
            writer.Write("rths".ToCharArray());
            writer.Write(_entrySize);
            writer.Write(_track.StartTime);
            writer.Write(_track.Length.MilliSeconds);
            writer.Write(_track.VolumeAdjustment);
            writer.Write(convetFiletype(_track.FileType));
            writer.Write(GetSDFormatFileName());
            writer.Write(_track.BookmarkTime);
            writer.Write((byte)0);
            writer.Write(_track.RememberPlaybackPosition);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((short)_track.TrackNumber);
            writer.Write((short)_track.DiscNumber);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write(_track.DBId);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
            writer.Write((int)0);
        }

        internal override int GetSectionSize()
        {
            throw new Exception("The method or operation is not implemented.");
        } 

        #endregion
        /// <summary>
        /// The name goes into a fixed 256-byte, zero-padded ASCII field. Characters outside ASCII
        /// become '?', and a name longer than 256 bytes makes CopyTo throw.
        /// </summary>
        private byte[] GetSDFormatFileName()
        {
            _fileName = _fileName.Replace("\\", "/");
            byte[] nameBytes = new byte[256];
            System.Text.Encoding.ASCII.GetBytes(_fileName).CopyTo(nameBytes, 0);
            return nameBytes;
        }
        /// <summary>
        /// Matches by case-sensitive substring, testing M4A-family names before WAV; anything else,
        /// MP3 included, keeps the default 1. Example: "AAC audio file" gives 2, "WAV" gives 4 and
        /// "Mp3" gives 1.
        /// </summary>
        private uint convetFiletype(string filetype)
        {

            string[] mp3Types = { "MPEG", "MP3", "mpeg", "mp3" };
            string[] m4aTypes = { "AAC", "MP4", "M4A", "aac", "mp4", "m4a" };
            string[] wavTypes = { "WAV", "wav" };
            uint fileTypeInt = 1;
            foreach (string m4a in m4aTypes)
            {
                if (filetype.Contains(m4a))
                {
                    fileTypeInt = 2;
                    return fileTypeInt;
                }
            }
            foreach (string wav in wavTypes)
            {
                if (filetype.Contains(wav))
                {
                    fileTypeInt = 4;
                    return fileTypeInt;
                }
            }


            return fileTypeInt;
        }
    }

    /// <summary>
    /// The hths section: 20 fixed bytes, then a 4-byte absolute offset per track, then the track
    /// records.
    /// </summary>
    class TrackListEntry : BaseDatabaseElement
    {
        int _totalSize;
        int _entrySize;
        TrackList _tracklist;
        int _trackcnt;
        int _fixedSize;
        int _trackOffsetSize;
        byte[] _trackOffsets;
        public int TotalSize
        {
            get { return _totalSize; }
            set { _totalSize = value; }
        }
        public TrackListEntry(TrackList tl)
        {
            _tracklist = tl;
            _trackcnt = _tracklist.Count;
            _trackOffsetSize = _trackcnt * 4;
            _fixedSize = 20;
            _entrySize = _fixedSize + _trackOffsetSize;

            _trackOffsets = new byte[_trackOffsetSize];
            // Offsets are absolute: records start after the 0x40 header, this section's fixed part
            // and its offset table. Example: 3 tracks give an entry size of 32 and record offsets
            // 96, 468 and 840.
            int entryTrackStartOffset = 0x40 + _entrySize;
            for (int i = 0; i < _trackcnt; i++)
            {
                BitConverter.GetBytes(entryTrackStartOffset + i * 372).CopyTo(_trackOffsets, i * 4);
            }
            // TotalSize covers the whole section, and writeSD adds it to 0x40 to find the playlist
            // table.
            _totalSize = _entrySize + _trackcnt * 372;

        }
        #region inherited from BaseDatabaseElement
        internal override void Read(IPod iPod, System.IO.BinaryReader reader)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void Write(System.IO.BinaryWriter writer)
        {
            writer.Write("hths".ToCharArray());
            writer.Write(_entrySize);
            writer.Write(_trackcnt);
            writer.Write((int)0);
            writer.Write((int)0);

            writer.Write(_trackOffsets);
            // Records are written in the track list's enumeration order, which must match the
            // order used for the offsets.
            foreach (Track track in _tracklist)
            {
                TrackEntry te = new TrackEntry(track);
                te.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            throw new Exception("The method or operation is not implemented.");
        } 
        #endregion
    } 
    #endregion
}
