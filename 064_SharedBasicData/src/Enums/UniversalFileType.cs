/*
 * Labels content kinds, numbered implicitly from zero in declaration order.
 */
namespace Shared.BasicData.Enums
{
    public enum UniversalFileType
    {
        /// <summary>
        /// Zero, so this is the default value.
        /// </summary>
        File,
        Photo,
        Music,
        Video,
        Ringtone,
        Podcasts,
        iBook,
        AudioBook,
        VoiceMemo,
        Apk,
        APP,
        TVShow,
        iTunesU,
    }
}
