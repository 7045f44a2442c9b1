/*
 * Applies the playlist changes a device recorded (its On-The-Go and playlist change files) to the
 * music database, then removes the change files.
 */
namespace calriVio.Core.iPhoneData.Parsers.SyncPlaylist
{
    public interface ISyncPlaylistToCDB
    {
        void StartSync();

        void CleanUp();
    }
}
