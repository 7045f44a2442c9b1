/*
 * Plain data carrier filled by TrackCOM.SearchTrackInfo, which sets only Album, Artist and Name.
 * Enabled and Genre keep their defaults unless another caller sets them.
 */
namespace calriVio.Core.iTunes.iTunesLibCom.Model
{
    /// <summary>
    /// iTunes Track Entity
    /// </summary>
    public class iTunesTrack
    {
        /// <summary>
        /// Track Album 
        /// </summary>
        public string Album { get; set; }

        /// <summary>
        /// Track Artist
        /// </summary>
        public string Artist { get; set; }

        public bool Enabled { get; set; }

        public string Genre { get; set; }

        /// <summary>
        /// Track Name
        /// </summary>
        public string Name { get; set; }
    }
}
