/*
 * Gives each device data category one number from 0 to 25; these are not flags, so values do not
 * combine. Message is 12 here but 1 in BackupDataEnum, so the two cannot be cast into each other.
 */
namespace PhoneTrans.Enums.DeviceData
{
    public enum DataCategory
    {

        Contact = 0,

        Note = 1,

        Calendar = 2,

        Bookmark = 3,

        Photo = 4,

        Music = 5,

        Video = 6,

        Ringtone = 7,

        Podcasts = 8,

        Book = 9,

        AudioBook = 10,

        VoiceMemo = 11,

        Message = 12,

        CallHistory = 13,

        VoiceMail = 14,

        Reminder = 15,

        SafariHistory = 16,

        Alarm = 17,

        CompressFile = 18,

        Document = 19,

        App = 20,

        Apk = 21,

        File = 22,

        iTunesU = 23,

        TVShow = 24,

        Playlist = 25,

        // Other names for the same categories (the Google data query, PhoneTrans.Query.Google.Data).
        Contacts = Contact,
        Calendars = Calendar,

        // The Android and iOS data queries' names (PhoneTrans.Query.Android, PhoneTrans.Query.iOS.Data); the backup's media files (PhoneTrans.Query.iOS.Data's
        // media folder scan) go through the music conversion.
        Calender = Calendar,
        SMSMessage = Message,
        SMS = Message,
        Bookmarks = Bookmark,
        Reminders = Reminder,
        Notes = Note,
        Photos = Photo,
        Media = Music,

        // The transfer's names (PhoneTrans.Transmission). The media analysis of the iOS route groups tones by its own
        // lower-case names sms, note and call_log, which no category match gives; media files
        // convert as File.
        Conatct = Contact,
        Messages = Message,
        FileSystem = Document,
        MediaDocuments = Book,
        Audiobooks = AudioBook,
        Lectures = iTunesU,
        Videos = Video,
        Ringtones = Ringtone,
        Books = Book,
        BookmarkL = Bookmark,
        VoiceMemos = VoiceMemo,
        Applications = App,
        AppData = 26,
        WhatsApp = 27,
        Line = 28,
        Kik = 29,
        Viber = 30,
        calendar = Calendar,
        contact = Contact,
        bookmark = Bookmark,
        sms = 31,
        note = 32,
        call_log = 33,
        ringtone = Ringtone,
        music = Music,
        audiobook = AudioBook,
        video = Video,
        alarm = Alarm,
        photo = Photo,
        ebook = Book,
        document = Document,
        voicemail = VoiceMail,
        media = File,

        // The restore to an iPhone's names (PhoneTrans.RestoreiOS).
        ChatSms = Message,
        History = SafariHistory,
        MUSIC = Music,
        PHOTO = Photo
    }
}
