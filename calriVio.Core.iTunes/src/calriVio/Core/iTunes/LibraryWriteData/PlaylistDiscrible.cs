/*
 * Items has no initializer, so it stays null until assigned and must be set before any track IDs
 * are added.
 */
using System.Collections.Generic;

namespace calriVio.Core.iTunes.LibraryWriteData
{
    public class PlaylistDiscrible
    {
        public string PlaylistName { get; set; }

        public long PlaylistID { get; set; }

        public bool IsSystemPlaylist { get; set; }

        public List<int> Items { get; set; }

        public int IsSuccess { get; set; }
    }
}
