/*
 * Checks the music database's tracks against the device: a track whose file is gone is marked
 * missing, and tracks the media library (MediaLibrary.sqlitedb, copied by ExtractDeviceDBFiles)
 * knows get its item id as persistent id, which play counts and artwork are looked up by.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.Parsers.MediaDB
{
    public class MediaTrackOperation
    {
        private readonly IPod _iPod;

        public MediaTrackOperation(IPod iPod)
        {
            _iPod = iPod;
        }

        public void GetTracks()
        {
            TrackList tracks = _iPod.ITunesDB?.TracksList;
            if (tracks == null)
                return;
            Dictionary<long, long> itemIds = ReadItemIds();
            foreach (Track track in tracks)
            {
                if (itemIds.TryGetValue(track.DBId, out long itemPid))
                    track.PersistentID = itemPid.ToString();
                track.FileIsExist = !string.IsNullOrEmpty(track.FilePath) && _iPod.FileSystem.FileExists(track.FilePath);
            }
        }

        /// <summary>sync_id (the music database's id) to item_pid of the media library.</summary>
        Dictionary<long, long> ReadItemIds()
        {
            Dictionary<long, long> ids = new Dictionary<long, long>();
            string dbPath = _iPod.MediaDBPath;
            if (string.IsNullOrEmpty(dbPath) || !File.Exists(dbPath))
                return ids;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + dbPath + ";Read Only=True"))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT item_pid, sync_id FROM item_store WHERE sync_id <> 0", connection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ids[reader.GetInt64(1)] = reader.GetInt64(0);
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                Trace.TraceInformation("Read media library ids failed: " + ex.Message);
            }
            return ids;
        }
    }
}
