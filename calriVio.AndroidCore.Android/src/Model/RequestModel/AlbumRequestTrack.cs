/*
 * Requests a slice of one album: count items beginning at start.
 */
namespace calriVio.AndroidCore.Android.Model.RequestModel
{
    public class AlbumRequestTrack
    {
        public string albumId { get; set; }
        public int start { get; set; }
        public int count { get; set; }
    }
}
