/*
 * Takes the play counts, last-played dates and ratings the device recorded in its media library
 * (MediaLibrary.sqlitedb from iOS 5 on, the dynamic database before) into the music database's
 * tracks, matched by persistent id, and marks the database for saving when a value changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.PlayCounts.Sqlite;

namespace calriVio.Core.iPhoneData.Parsers.PlayCounts
{
    class PlayCounts
    {
        private readonly MusicDatabase _database;
        private readonly IPod _iPod;

        public PlayCounts(MusicDatabase database)
        {
            _database = database;
            _iPod = database.IPod;
        }

        public void MergeChanges()
        {
            if (_database.TracksList == null)
                return;
            SqliteTables reader = _iPod.DeviceInfo.IsAirSync ? (SqliteTables)new IOS5Sqlite(_iPod) : new IOSSqlite(_iPod);
            List<Entry> entries = reader.GetPlayCoutsAndRating() ?? new List<Entry>();
            Dictionary<string, Track> tracks = _database.TracksList.GroupBy(t => t.PersistentID).ToDictionary(g => g.Key, g => g.First());
            foreach (Entry entry in entries)
            {
                if (entry.PersistentID == null || !tracks.TryGetValue(entry.PersistentID, out Track track))
                    continue;
                uint lastPlayed = entry.DateLastPlayed == default(DateTime) ? 0
                    : (uint)(entry.DateLastPlayed.AddSeconds(-_iPod.DeviceInfo.TimeZoneOffsetFromUTC) - new DateTime(1970, 1, 1)).TotalSeconds;
                if (track.PlayCount != (uint)entry.PlayCount || track.Rating.Ratingnum != (uint)entry.Rating || (lastPlayed != 0 && track.DateLastPlayed.TimeStamp != lastPlayed))
                {
                    track.PlayCount = (uint)Math.Max(entry.PlayCount, 0);
                    track.Rating = new IPodRating((uint)Math.Max(entry.Rating, 0));
                    if (lastPlayed != 0)
                        track.DateLastPlayed = new IPodDateTime(lastPlayed);
                    _database.IsDirty = true;
                }
            }
        }
    }

    /// <summary>Play data of one track as the device recorded it.</summary>
    public class Entry
    {
        public string PersistentID { get; set; }
        public DateTime DateLastPlayed { get; set; }
        public int PlayCount { get; set; }
        public int Rating { get; set; }
    }
}
