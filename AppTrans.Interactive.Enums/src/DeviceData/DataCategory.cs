/*
 * Data categories, numbered implicitly in declaration order from Contact (0) to TVShow (24), so
 * inserting or reordering members changes the values of all later ones.
 */
namespace AppTrans.Interactive.Enums.DeviceData
{
    /// <summary>
    /// 数据分类
    /// </summary>
    public enum DataCategory
    {
        Contact,
        Note,
        Calendar,
        Bookmark,
        Photo,
        Music,
        Video,
        Ringtone,
        Podcasts,
        Book,
        AudioBook,
        VoiceMemo,
        Message,
        CallHistory,
        VoiceMail,
        Reminder,
        SafariHistory,
        Alarm,
        CompressFile,
        Document,
        App,
        Apk,
        File,

        iTunesU,
        TVShow,
    };
}
