/*
 * Gives each playlist category handled by library analysis a fixed integer, covering music, video,
 * books, ringtones, apps and voice memos. Every member has an explicit value. The values are
 * neither contiguous nor in declaration order (200 to 206, then 22, 10, 31, 4, 2 and so on), so
 * code must compare by value, never by position.
 */
namespace calriVio.Core.iTunes.LibraryAnalyze
{
    /// <summary>
    /// playlist 类型
    /// </summary>
    public enum iTunesType
    {
        /// <summary>
        /// Material is the only member equal to 0, so an uninitialized or default iTunesType reads
        /// as Material.
        /// </summary>
        Material = 0,
        //  iTunes 12 Music11
        /// <summary>
        /// /*4 走到任何时候会有的所有内容*/分类4和分类9内容
        /// </summary>
        Music90 = 200,
        /// <summary>
        /// /*3走到任何时候会有的所有内容*/分类3和分类12
        /// </summary>
        Favorites = 201,
        //Movie,电影似乎没有（mobile transfer目前也不认为这个文件夹是电影分类）公开课也有这个文件夹
        /// <summary>
        /// /*3.5走到任何时候会有的所有内容*/分类13
        /// </summary>
        GoldenSong25 = 202,
        /// <summary>
        /// 如果media分类9被删掉是是不带这个文件夹？分类14
        /// </summary>
        RecentlyPlayed = 203,
        /// <summary>
        /// 如果media分类9被删掉是是不带这个文件夹分类15
        /// </summary>
        RecentlyAdded = 204,
        /// <summary>
        /// 分类16
        /// </summary>
        MusicVideo = 205,
        /// <summary>
        /// 分类17
        /// </summary>
        ClassicalMusic = 206,
        //----music
        /// <summary>
        /// 走到任何时候会有的所有内容
        /// </summary>
        iTunesDJ = 22,
        /// <summary>
        /// 播客分类6
        /// </summary>
        Podcast = 10,
        /// <summary>
        /// 公开课分类7
        /// </summary>
        iTunesU = 31,
        /// <summary>
        /// 音乐的情况分类5
        ///     music放在普通iTunes下（不是电影，2)下面）音乐：分类4\9
        ///音乐下我的音乐：走到任何时候会有的所有内容
        ///个人收藏：走到任何时候会有的所有内容3
        ///最近播放曲目：如果media分类9被删掉是是不带这个文件夹3.1
        ///最近添加曲目：如果media分类9被删掉是是不带这个文件夹3.2
        ///音乐视频：分类16
        ///古典乐：分类17
        ///播客：播放列表分类6
        ///公开课：播放列表分类7
        ///Audiobooks：播放列表分类8
        ///
        ///pdf：   播放列表分类9
        /// </summary>
        Music = 4,
        /// <summary>
        /// 电影（分类2）
        /// </summary>
        Movie = 2,
        /// <summary>
        /// TV 节目分类3
        /// </summary>
        TVShow = 3,
        /// <summary>
        /// 我的电子书
        /// </summary>
        Books = 5,
        /// <summary>
        /// 电子书,即图书文件夹
        /// </summary>
        iBooks = 57,
        /// <summary>
        /// 为pdf,即图书文件夹
        /// </summary>
        PDFs = 59,
        /// <summary>
        /// audiobooks播放列表
        /// </summary>
        Audiobooks = 58,
        //--ringtone-------------------------------

        /// <summary>
        /// iTunesInfo.MediaFolderList下的铃声类型文件夹,分类Ring = 6
        /// </summary>
        Ring = 6,
        //-----------------

        /// <summary>
        /// 旗舰计划分类7
        /// 项目成或者总分成（如果这个文件夹里没东西也会去掉）
        /// 第三方应该没有这个文件夹
        /// </summary>
        LeaseProject = 7,
        /// <summary>
        /// （没发现）
        /// </summary>
        Genius = 26,
        //---------video---------------------------------

        Apps = 18, 
        /// <summary>
        /// Apps is 18 and VoiceMemos is 17. A member inserted right after VoiceMemos without an
        /// explicit value would be numbered 18 and collide with Apps, so give every addition its
        /// own value.
        /// </summary>
        VoiceMemos = 17,
        /// <summary>
        /// Video
        /// 私人视频
        /// </summary>
        HomeVideo = 48,
        /// <summary>
        /// 相机胶卷: the library file keeps no photos, and no playlist kind (one byte, 0 to 255)
        /// equals this value.
        /// </summary>
        PhotoRoll = -1
    }

}
