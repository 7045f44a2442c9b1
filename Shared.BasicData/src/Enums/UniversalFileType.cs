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
        Other,
        Audio,
        Photocast,
        NoteAttachment,

        // Other names for the same kinds, as the media converters (PhoneTrans.Transmission.DataConversion) use them.
        MUSIC = Music,
        VIDEO = Video,
        TVShows = TVShow,
        Podcast = Podcasts,
        Voice = VoiceMemo,
        eBooks = iBook,
        iBooks = AudioBook,

        // The iOS backup query's names (PhoneTrans.Query.iOS.Data) for a backup's book and audiobook files.
        EBook = iBook,
        Audiobook = AudioBook,

        // The restore's names (PhoneTrans.RestoreiOS) for the media it syncs back: the camera roll's, TV shows',
        // films' and other videos, voice memos, and e-books and PDF books.
        VIDEO_LIB = Video,
        VIDEO_TV = TVShow,
        VIDEO_HIGHDEF = Video,
        VIDEO_STANDARD = Video,
        VOICE_MEMO = VoiceMemo,
        EBOOK_PPF = iBook,
        EBOOK_PDF = iBook,
    }
}
