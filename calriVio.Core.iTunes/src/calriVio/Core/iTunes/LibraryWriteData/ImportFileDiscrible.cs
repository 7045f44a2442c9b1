/*
 * Uses auto-properties with no initializers, so unlike UnitFileEntity a new instance has null
 * strings, zero numbers, false flags and DateTime.MinValue for PlayedDate, and string properties
 * need a null check before use.
 */
using System;

namespace calriVio.Core.iTunes.LibraryWriteData
{
    public class ImportFileDiscrible
    {
        public string FilePath { get; set; }

        public string DestFilePath { get; set; }

        public bool IsCopy { get; set; }

        public int TrackID { get; set; }

        public bool IsExsit { get; set; }

        public string TrackName { get; set; }

        public string TrackAlbum { get; set; }

        public string TrackArtist { get; set; }

        public int PlayedCount { get; set; }

        public int Rating { get; set; }

        public DateTime PlayedDate { get; set; }

        public string FileMd5 { get; set; }

        public string MatchediTunesTrackPath { get; set; }
    }
}
