/*
 * The media that a sync takes to a device: tracks of another device (Tracks, a List<Track>),
 * tracks made from files (NewTracks, a List<NewTrack>) and playlists (Playlist, a name to
 * List<NewTrack> dictionary or a List<Playlist>). Callers test each by its runtime type.
 */
using System.Collections;

namespace calriVio.Core.Sync.Model
{
    public class SyncModel
    {
        public object Tracks { get; set; }
        public object NewTracks { get; set; }
        public object Playlist { get; set; }

        /// <summary>True when any of the three holds an item.</summary>
        public bool HasData
        {
            get { return (Tracks as ICollection)?.Count > 0 || (NewTracks as ICollection)?.Count > 0 || (Playlist as ICollection)?.Count > 0; }
        }
    }
}
