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

        // Other names for the same categories (the Google data query, 090).
        Contacts = Contact,
        Calendars = Calendar,

        // The Android and iOS data queries' names (003, 068); the backup's media files (068's
        // media folder scan) go through the music conversion.
        Calender = Calendar,
        SMSMessage = Message,
        SMS = Message,
        Bookmarks = Bookmark,
        Reminders = Reminder,
        Notes = Note,
        Photos = Photo,
        Media = Music
    }
}
