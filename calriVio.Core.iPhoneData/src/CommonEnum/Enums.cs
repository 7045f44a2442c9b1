/*
 * Shared enums for dialogs, contact fields, operations, interface categories and feature flags.
 * Several use explicit numbers, and ErrorLevelEnum and ExportTypeEnum start at 1, so their default
 * value matches no member.
 */
namespace calriVio.Core.iPhoneData.CommonEnum
{
    using System.Runtime.CompilerServices;

    public enum ConfirmButtonType
    {
        OkCancel,
        Ok,
        None
    }

    /// <summary>
    /// The numbers are explicit and not in order. none is -1, so the default value 0 names no
    /// member.
    /// </summary>
    public enum ContactInfoCategoryEnum
    {
        none = -1,
        Contact_PhoneNumber = 3,
        Contact_EmailAddressNumber = 4,
        Contact_RelatedName = 23,
        Contact_IM = 13,
        Contact_URL = 22,
        Contact_Date = 12,
        Contact_StreetAddress = 5,
        KeyValue = 100,
        Address = 101,
        IM = 102,
        Date = 103
    }

    /// <summary>
    /// Starts at 1, so an unset value is 0 and matches none of Error, Remind or Confrim.
    /// </summary>
    public enum ErrorLevelEnum
    {
        Error = 1,
        Remind = 2,
        Confrim = 3
    }

    public enum ExportTypeEnum
    {
        Tracks = 1,
        SinglePlaylist = 2,
        Rebuild = 3
    }

    /// <summary>
    /// 数据类型对话框返回
    /// </summary>
    public enum ResultTypeEnum
    {
        Success,
        Failed,
        Ignore,
        Error,
        Exist,
        NotExist
    }

    public enum InformationOperationType
    {
        /// <summary>
        /// none is -1, so the implicit members follow as Query 0, Insert 1, Modify 2 and Delete 3.
        /// </summary>
        none = -1,
        Query,
        Insert,
        Modify,
        Delete
    }

    public enum Nodes
    {
        Category_Playlist,
        Category_AllMedia,
        Category_iBooks,
        Category_Movies,
        Category_Music,
        Category_CloudMusic,
        Category_MusicVideo,
        Category_HomeVideo,
        Category_PhotoVideo,
        Category_PodCasts,
        Category_Ringtone,
        Category_TVShow,
        Category_VoiceMemos,
        Category_Audiobook,
        Category_FileSystem,
        Category_Applications,
        Category_iTunesLib,
        Category_iTunesU,
        Category_Storage,
        Category_Photos,
        Category_Bookmark,
        Category_Note,
        Category_Contact,
        Category_Calendar,
        // Media nodes the device queries and imports are sorted by.
        None, Standard, Music, Music_Purchase, Music_VIDEO, MusicVideo, Genius, Playlist, Album, Artist,
        Audio, Video, Movie, MovieNode, StandMovie, StandMusic, HomeVideo, TVShow, TV_Shows,
        Podcast, PodcastJunk, itunesU, Audiobook, Audiobooks, Book, Books, IBook, Ringtone, tones,
        Voice, VoiceMemo, Voicememo, Voice_Memos, VOIP, Photo, Photos, PhotoStream, CameraRoll, photoLibrary
    }

    public enum ToPcTypeEnum
    {
        ExportMedia,//备份暂定为媒体
        ExportApp,
        ExportiTunes
    }
    /// <summary>
    /// mainview点击时添加功能类型
    /// </summary>
    public enum FunctionEnum
    {
        /// <summary>
        /// Each member is a distinct bit, so features combine with | and are tested with &amp;; for
        /// example, SupportApp | SupportWifi is 0x21.
        /// </summary>
        SupportApp = 0x01,
        SupportFileSystem = 0x02,
        SupportIOS = 0x04,
        SupportIPod = 0x08,
        SupportMedia = 0x10,
        SupportWifi = 0x20,
        SupportMultiDevice = 0x40,
        SupportiTunesLib = 0x80,
        SupportStorage = 0x100,
        SupportAth = 0x200,
        NeedRegister = 0x400
    }

}
