/*
 * Pairs a playlist name with one track path, so a playlist with several tracks needs one instance
 * per track. Both strings start empty.
 */
namespace calriVio.Core.iTunes.LibraryWriteData
{
    public class PlaylistTrack
    {
        private string _playlistname = "";
        private string _musicpath = "";


        public string Playlistname
        {
            get { return _playlistname; }
            set { _playlistname = value; }
        }
        public string Musicpath
        {
            get { return _musicpath; }
            set { _musicpath = value; }
        }
    }
}
