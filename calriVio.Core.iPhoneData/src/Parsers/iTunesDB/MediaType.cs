/*
 * Media kind of a track, as the media database stores it (a bit mask, the same values as the
 * iTunes library's ItlMediaType). Several names stand for one kind because callers of different
 * versions use them; those that switches list side by side keep their own value, the media
 * converters' names (PhoneTrans.Transmission.DataConversion) share the value of their kind, and the parsers set the stored value
 * (Music, Video, Ringtone, ...).
 */
namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    public enum MediaType : uint
    {
        AudioAndVideo = 0x0,
        Music = 0x1,
        Audio = 0x100001,
        Video = 0x2,
        Movie = 0x10002,
        Movies = 0x300002,
        Podcast = 0x4,
        VideoPodcast = 0x6,
        Audiobook = 0x8,
        AudioBook = 0x100008,
        AudioBook_Video = 0x10000A,
        MusicVideo = 0x20,
        Music_Video = 0x100020,
        TVShow = 0x40,
        TVAndMusic = 0x60,
        TV_Show = 0x100040,
        TV_Show_Video = 0x200040,
        HomeVideo = 0x400,
        PhotoCast = 0x800,
        Ringtone = 0x4000,
        Ringtones = 0x104000,
        RingTone = 0x204000,
        iTunesU = 0x200001,
        iTunesUVideo = 0x200002,
        iTunesUGroup = 0x200000,
        VoiceMemo = 0x80000,
        VOIPCallRecod = 0x180000,
        Books = 0x400000,
        iBook = 0x500000,
        PDFBooks = 0x800000,
        iBookPDF = 0x900000,
        Photo = 0x1000000,
        Folder = 0x2000000,
        AlbumSmar = 0x4000000,
        // A note's attachment.
        CANOTE = 0x8000000,
        // An app among the files of a transfer (AbstractProgress); the database stores none.
        App = 0x10000000,

        // The names the media converters (PhoneTrans.Transmission.DataConversion) use for kinds above: the same values.
        ITunesU = iTunesU,
        ITunesUVideo = iTunesUVideo,
        PodCasts = Podcast,
        RAWMusic = Music,
        CAVoiceMemo = VoiceMemo,
        CAPhoto = Photo,
        Book = Books,
        EBook = Books,
        PDFBook = PDFBooks,

        // The backup query's names (PhoneTrans.Query.iOS.Data) for the media folders of a backup, each folder named by
        // its kind's stored number (a song's is Music's); its switch lists them beside the kinds
        // above, so combined kinds take their parts' bits (as VideoPodcast = Video | Podcast).
        AudioVideo = Music,
        MusicVideoTVShow = TVAndMusic,
        iTunesUAudio = iTunesUGroup | Audio,
        EPUB = Books,
        PDF = PDFBooks,
        PhotoVideo = Photo | Video,

        // The transfer's name (PhoneTrans.Transmission) for a voice memo track.
        Voicememo = VoiceMemo,

        // The restore's names (PhoneTrans.RestoreiOS) for the media folders of a backup: the photo library (the
        // number the backup query, PhoneTrans.Query.iOS.Data, reads it from), the camera roll's videos, a rented movie,
        // a TV show's video, voice memos, and PDF books of sound or video (their parts' bits, as
        // above).
        PHOTO = 0x100002,
        CAMERAROLL = PhotoVideo,
        MovieRent = Movies,
        TVShowVideo = TV_Show_Video,
        VoiceMemos = VoiceMemo,
        PDFBooksAudio = PDFBooks | Music,
        PDFBooksVideo = PDFBooks | Video
    }

    /// <summary>Size of artwork asked for: UI for lists, Full for the whole image.</summary>
    public enum ArtworkFormat
    {
        UI,
        Full
    }
}
