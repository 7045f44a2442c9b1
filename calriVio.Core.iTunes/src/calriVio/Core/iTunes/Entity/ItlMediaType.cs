/*
 * Media kinds that Track stores as integers; some values combine others, e.g. VideoPodcast 6 =
 * Video 2 | Podcast 4, and TVAndMusic 96 = 32 | 64.
 */
namespace calriVio.Core.iTunes.Entity
{
    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum ItlMediaType
    {
        AudioAndVideo = 0,
        Audio = 1,
        Video = 2,
        Podcast = 4,
        VideoPodcast = 6,
        Audiobook = 8,
        MusicVideo = 32,
        TVShow = 64,
        TVAndMusic = 96,
        Ringtone = 16384,
        Books = 4194304,
        iTunesUGroup = 2097152,
        iTunesU = 2097153,
        iTunesUVideo = 2097154,
        PDFBooks = 8388608
    }
}
