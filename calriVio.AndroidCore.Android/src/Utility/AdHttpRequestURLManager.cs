/*
 * Holds the URL templates the desktop side uses to reach the phone. These are a WebSocket address,
 * an HTTPS endpoint for the WiFi request, and the local HTTP endpoints for device info, media,
 * files, SD card, contacts, call logs, messages, calendars, WhatsApp data, and backup or restore.
 * Every template uses composite format placeholders. {0} sits where the host and port of a URL go,
 * and a few templates add {1} for a path or a query value. No field can change after construction,
 * so every caller of getInstance sees the same text.
 */
namespace calriVio.AndroidCore.Android.Utility
{
    /// <summary>
    /// The class holds only readonly string fields, so an object created with new carries the same
    /// values as the one from getInstance; getInstance only avoids building a fresh copy on each
    /// call.
    /// </summary>
    public class AdHttpRequestURLManager
    {
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static AdHttpRequestURLManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new AdHttpRequestURLManager();
            }

            return _instance;
        }

        /// <summary>
        /// Stays null until the first getInstance call.
        /// </summary>
        private static AdHttpRequestURLManager _instance;
        /// <summary>
        /// WebSocket连接地址
        /// </summary>
        public readonly string webSocketWSRequest = @"ws://{0}";

        /// <summary>
        /// 获取WIFI连接请求
        /// </summary>
        public readonly string requestWIFIURL = @"https://transfer-service.example/api/wifi/{0}";

        public readonly string requestDownloadURL = @"http://{0}{1}";
        public readonly string requestThumbnailURL = @"http://{0}/{1}";

        #region Local API
        /// <summary>
        /// 获取权限请求地址
        /// </summary>
        public readonly string requestPermissionURL = @"http://{0}/checkpermission";


        /// <summary>
        /// 权限设置请求地址
        /// </summary>
        public readonly string requestPermissionSetURL = @"http://{0}/permissionsettings";
        #endregion

        #region 手机/平板-重置
        /// <summary>
        /// PC重置 用于清空手机某一个对应文件
        /// </summary>
        public readonly string requestResetURL = @"http://{0}/reset";
        /// <summary>
        /// 作用地获取信息新构接口只返回实需要的消息减少流量查询时间
        /// </summary>
        public readonly string requestResetNewURL = @"http://{0}/reset/new";
        #endregion
        #region 手机/平板-设备信息
        /// <summary>
        /// Takes only the host slot; the device-info endpoint has no per-item part.
        /// </summary>
        public readonly string requestDeviceInfoURL = @"http://{0}/deviceinfo";
        #endregion
        #region 手机/平板-图片
        /// <summary>
        /// 获取图片相簿一级列表
        /// </summary>
        public readonly string requestPhotoAlbumURL = @"http://{0}/photoalbumlist";
        /// <summary>
        /// These photo templates take only the host slot, so which album or which photos a call
        /// concerns cannot come from the template and has to be added to the request separately.
        /// </summary>
        public readonly string requestPhotoListURL = @"http://{0}/photolist";
        public readonly string requestPhotoDelURL = @"http://{0}/deletephoto";
        public readonly string requestPhotoUploadURL = @"http://{0}/photoupload";
        public readonly string requestPrephotopackURL = @"http://{0}/prephotopack";
        /// <summary>
        /// Same shape as requestThumbnailURL: the template supplies the slash, so {1} is a relative
        /// path.
        /// </summary>
        public readonly string requestPhotoThumbnailURL = @"http://{0}/{1}";
        /// <summary>
        /// 创建相簿
        /// </summary>
        public readonly string requestPhotoAlbumCreateURL = @"http://{0}/createalbum";
        /// <summary>
        /// erasephoto and deletephoto are distinct paths, and the same erase and delete pair recurs
        /// for video, audio, contacts, call logs, messages and calendars.
        /// </summary>
        public readonly string requestPhotoEraseURL = @"http://{0}/erasephoto";
        /// <summary>
        /// 获取图片特征
        /// </summary>
        public readonly string requestPhotoeigenURL = @"http://{0}/photoeigenvalue";
        #endregion
        #region 手机/平板-多媒体视频
        /// <summary>
        /// 获取视频相簿一级列表
        /// </summary>
        public readonly string requestVideoAlbumURL = @"http://{0}/videoalbumlist";
        /// <summary>
        /// The video list, delete and upload templates mirror the photo ones and take only the
        /// host.
        /// </summary>
        public readonly string requestVideoListURL = @"http://{0}/videolist";
        /// <summary>
        /// Video thumbnails insert the slash like the photo ones, so {1} is a relative path.
        /// </summary>
        public readonly string requestVideoThumbnailURL = @"http://{0}/{1}";
        public readonly string requestVideoDelURL = @"http://{0}/deletevideo";
        public readonly string requestVideoUploadURL = @"http://{0}/videoupload";
        /// <summary>
        /// The query string is fixed after {1}, so {1} must be a bare path. If it already carried
        /// "?a=b", the result would hold two "?" and the value of a would become
        /// "b?category=download". requestVideoPlayURL below has only {0}, so there {0} must carry
        /// host and path together.
        /// </summary>
        public readonly string requestVideoDownloadURL = @"http://{0}/{1}?category=download";
        /// <summary>
        /// 播放介质
        /// </summary>
        public readonly string requestVideoPlayURL = @"http://{0}?category=play";

        /// <summary>
        /// prevideopack is the video counterpart of prephotopack and preaudiopack; all three take
        /// only the host.
        /// </summary>
        public readonly string requestPrevideopackURL = @"http://{0}/prevideopack";

        public readonly string requestVideoEraseURL = @"http://{0}/erasevideo";
        /// <summary>
        /// 获取视频特征
        /// </summary>
        public readonly string requestVedioeigenURL = @"http://{0}/vedioeigenvalue";
        #endregion
        #region 手机/平板-文件列表
        /// <summary>
        /// The file list takes only the host; the folder to list is not part of the template.
        /// </summary>
        public readonly string requestFilelistURL = @"http://{0}/filelist";
        /// <summary>
        /// 删除文件
        /// </summary>
        public readonly string requestFileDelURL = @"http://{0}/deletefile";

        /// <summary>
        /// 创建文件夹
        /// </summary>
        public readonly string requestFileCreatefolderURL = @"http://{0}/createfolder";
        /// <summary>
        /// 上传
        /// </summary>
        public readonly string requestFileUploadURL = @"http://{0}/fileupload";

        /// <summary>
        /// 作用终端打包
        /// </summary>
        public readonly string requestPrefilepackURL = @"http://{0}/prefilepack";

        /// <summary>
        /// MAC手机搜索文件的
        /// </summary>
        public readonly string requestFileSearchURL = @"http://{0}/managerfilesearch";

        /// <summary>
        /// 文件重命名
        /// </summary>
        public readonly string requestFileReNameURL = @"http://{0}/renamefile";

        /// <summary>
        /// 文件移动
        /// </summary>
        public readonly string requestFileMoveURL = @"http://{0}/movefile";

        /// <summary>
        /// 文件上传
        /// 给SD文件专用
        /// </summary>
        public readonly string requestSDFileUploadURL = @"http://{0}/sdcardfileupload";
        /// <summary>
        /// 获取SD列表
        /// </summary>
        public readonly string requestSDFileListURL = @"http://{0}/sdcardfilelist";
        /// <summary>
        /// 删除文件
        /// </summary>
        public readonly string requestSDFileDelURL = @"http://{0}/sdcarddeletefile";

        /// <summary>
        /// 创建文件夹
        /// </summary>
        public readonly string requestSDFolderCreateURL = @"http://{0}/sdcardcreatefolder";

        /// <summary>
        /// SD卡检查设置
        /// </summary>
        public readonly string requestSDCheckSettingURL = @"http://{0}/checksecondarysdcardsettings";

        /// <summary>
        ///SD文件重命名
        /// </summary>
        public readonly string requestSDFileReNameURL = @"http://{0}/sdcardrenamefile";

        #endregion

        #region 手机/平板-多媒体音频
        /// <summary>
        /// 获取音频相簿一级列表
        /// </summary>
        public readonly string requestAudioAlbumURL = @"http://{0}/audioalbumlist";
        /// <summary>
        /// 获取音频相簿列表
        /// </summary>
        public readonly string requestAudioListURL = @"http://{0}/audiolist";
        /// <summary>
        /// Audio thumbnails join the slots without a slash, like requestDownloadURL, so here {1}
        /// must begin with "/", unlike the photo and video thumbnail templates.
        /// </summary>
        public readonly string requestAudioThumbnailURL = @"http://{0}{1}";
        /// <summary>
        /// Pc打包
        /// </summary>
        public readonly string requestAudioPackURL = @"http://{0}/preaudiopack";
        /// <summary>
        /// 播放介质
        /// </summary>
        public readonly string requestAudioPlayURL = @"http://{0}/{1}?category=play";

        /// <summary>
        /// 删除
        /// </summary>
        public readonly string requestAudioDeleteURL = @"http://{0}/deleteaudio";

        /// <summary>
        /// 添加
        /// </summary>
        public readonly string requestAudioUploadURL = @"http://{0}/audioupload";

        /// <summary>
        /// eraseaudio pairs with deleteaudio the same way erasephoto pairs with deletephoto.
        /// </summary>
        public readonly string requestAudioEraseURL = @"http://{0}/eraseaudio";
        /// <summary>
        /// 获取音频特征
        /// </summary>
        public readonly string requestAudioeigenURL = @"http://{0}/audioeigenvalue";
        #endregion
        #region 手机/平板-应用APK
        /// <summary>
        /// The APK list, delete and upload templates take only the host.
        /// </summary>
        public readonly string requestApkListURL = @"http://{0}/apklist";
        /// <summary>
        /// 删除
        /// </summary>

        public readonly string requestApkDelURL = @"http://{0}/deleteapk";
        /// <summary>
        ///  添加
        /// </summary>
        public readonly string requestApkUploadURL = @"http://{0}/apkupload";

        #endregion
        #region 手机/平板-备份/恢复
        /// <summary>
        /// 恢复文件
        /// </summary>
        public readonly string requestRestoreFileURL = @"http://{0}/restore/file";
        /// <summary>
        /// 恢复通话记录
        /// </summary>
        public readonly string requestRestoreCallLogURL = @"http://{0}/restore/calllog";
        /// <summary>
        /// 恢复联系人
        /// </summary>
        public readonly string requestRestoreContactURL = @"http://{0}/restore/contact";

        /// <summary>
        /// 恢复短信
        /// </summary>
        public readonly string requestRestoreMessageURL = @"http://{0}/restore/message";

        /// <summary>
        /// 恢复日历
        /// </summary>
        public readonly string requestRestoreCalendarURL = @"http://{0}/restore/calendar";
        /// <summary>
        /// 备份短信
        /// </summary>
        public readonly string requestBackupMessageURL = @"http://{0}/backup/message";

        /// <summary>
        ///备份联系人
        /// </summary>
        public readonly string requestBackupContactURL = @"http://{0}/backup/contact";

        /// <summary>
        /// 备份图片
        /// </summary>
        public readonly string requestBackupPhotoURL = @"http://{0}/backup/photo";

        /// <summary>
        /// 备份视频
        /// </summary>
        public readonly string requestBackupVideoURL = @"http://{0}/backup/video";

        /// <summary>
        /// 备份音频
        /// </summary>
        public readonly string requestBackupAudioURL = @"http://{0}/backup/audio";

        /// <summary>
        /// 备份应用
        /// </summary>
        public readonly string requestBackupAppURL = @"http://{0}/backup/app";

        /// <summary>
        /// 备份日历
        /// </summary>
        public readonly string requestBackupCalendarURL = @"http://{0}/backup/calendar";

        /// <summary>
        /// 备份通话记录
        /// </summary>
        public readonly string requestBackupCallLogURL = @"http://{0}/backup/calllog";

        /// <summary>
        /// 备份铃声
        /// </summary>
        public readonly string requestBackupRingtoneURL = @"http://{0}/backup/ringtone";

        /// <summary>
        /// 备份文档
        /// </summary>
        public readonly string requestBackupDocumentURL = @"http://{0}/backup/document";

        /// <summary>
        /// 备份图书
        /// </summary>
        public readonly string requestBackupBookURL = @"http://{0}/backup/book";

        /// <summary>
        /// 备份APK安装包
        /// </summary>
        public readonly string requestBackupApkURL = @"http://{0}/backup/apk";

        /// <summary>
        /// 备份压缩
        /// </summary>
        public readonly string requestBackupZipURL = @"http://{0}/backup/zip";

        /// <summary>
        /// 获取备份要进度信息
        /// </summary>
        public readonly string requestBackupInfoURL = @"http://{0}/backup/info";

        #endregion
        #region 手机/平板-联系人
        /// <summary>
        /// The contact list takes only the host; the delete, insert and update templates below do
        /// the same.
        /// </summary>
        public readonly string requestContactListURL = @"http://{0}/contactlist";
        /// <summary>
        /// 删除
        /// </summary>
        public readonly string requestContactDelURL = @"http://{0}/delcontact";
        /// <summary>
        /// Insert and update use separate paths, and neither has an id slot, so the contact
        /// identity is not carried in the URL.
        /// </summary>
        public readonly string requestContactInsertURL = @"http://{0}/insertcontact";
        /// <summary>
        /// 更新联系人
        /// </summary>
        public readonly string requestContactUpateURL = @"http://{0}/updatecontact";
        
        /// <summary>
        /// {1} becomes the id query value exactly as given; string.Format does not escape it, so an
        /// id holding characters such as "&amp;" or a space must be URL-encoded before formatting.
        /// </summary>
        public readonly string requestContactHeadImgURL = @"http://{0}/contactheadimage?id={1}";

        public readonly string requestContactEraseURL = @"http://{0}/erasecontact";
        #endregion
        #region 手机/平板-通话记录
        /// <summary>
        /// The call log list, like the other list endpoints here, has no paging or filter slot.
        /// </summary>
        public readonly string requestCallogListURL = @"http://{0}/callloglist";
        /// <summary>
        /// 删除
        /// </summary>
        public readonly string requestCallogDelURL = @"http://{0}/deletecalllog";
        /// <summary>
        ///插入通话记录
        /// </summary>
        public readonly string requestCallogInsertURL = @"http://{0}/insertcalllog";

        /// <summary>
        /// ERASE 通话记录
        /// </summary>
        public readonly string requestCallLogEraseURL = @"http://{0}/erasecalllog";
        #endregion
        #region 手机/平板-情景模式
        /// <summary>
        /// The ringtone list is the only template in this region and takes only the host.
        /// </summary>
        public readonly string requestRingtoneListURL = @"http://{0}/ringtonelist";
        #endregion
        #region 手机/平板短信
        /// <summary>
        /// 获取短信列表
        /// </summary>
        public readonly string requestSMSListURL = @"http://{0}/messagelist";

        /// <summary>
        /// 获取短信列表超大一千多短信这个快些
        /// </summary>
        public readonly string requestSMSListURL_New = @"http://{0}/newmessagelist";
        /// <summary>
        /// 是否为默认短信应用
        /// </summary>
        public readonly string requestSMSIsDefAppURL = @"http://{0}/isDefaultSMSApp";
        /// <summary>
        /// 设置为默认短信
        /// </summary>
        public readonly string requestSMSSetDefAppURL = @"http://{0}/setDefaultSMSApp";
        /// <summary>
        /// 取消默认短信
        /// </summary>
        public readonly string requestSMSReDefAppURL = @"http://{0}/resetDefaultSMSApp";
        /// <summary>
        /// 删除
        /// </summary>
        public readonly string requestSMSDelURL = @"http://{0}/deletemessage";
        /// <summary>
        /// Points to the same "/fileupload" path as requestFileUploadURL, so both names format to
        /// one endpoint.
        /// </summary>
        public readonly string requestSMSUploadURL = @"http://{0}/fileupload";

        public readonly string requestSMSInsertURL = @"http://{0}/insertmessage ";

        public readonly string requestSMSEraseURL = @"http://{0}/erasemessage";
        #endregion
        #region 手机/平板-日历
        /// <summary>
        /// 获取日期列表
        /// </summary>
        public readonly string requestCalendarListURL = @"http://{0}/calendarlist";

        /// <summary>
        /// 获取日历事件
        /// </summary>
        public readonly string requestCalendarEventURL = @"http://{0}/calendarevent";
        /// <summary>
        /// 更新日历
        /// </summary>
        public readonly string requestCalendarEventUpdateURL = @"http://{0}/updatecalendarevent";
        /// <summary>
        /// Event insert and event delete take only the host; requestCalendarDelURL below is written
        /// in mixed case (delCalendar) while the other calendar paths are all lower case.
        /// </summary>
        public readonly string requestCalendarEventInsertURL = @"http://{0}/insertcalendarevent";
        public readonly string requestCalendarEventDelURL = @"http://{0}/deletecalendarevent";
        public readonly string requestCalendarDelURL = @"http://{0}/delCalendar";

        public readonly string requestCalendarEraseURL = @"http://{0}/erasecalendar";
        #endregion
        #region 手机/平板-WhatsApp相关
        /// <summary>
        /// The WhatsApp templates below take only the host, except requestWhatsAppAppInfoURL, which
        /// also takes a package name.
        /// </summary>
        public readonly string requestCheckWhatsAppInstallURL = @"http://{0}/whatsapptype";

        public readonly string requestWhatsAppIsbackupURL = @"http://{0}/whatsappisbackup";

        public readonly string requestWhatsAppbackupURL = @"http://{0}/whatsappbackup";

        public readonly string requestWhatsAppIsLoginURL = @"http://{0}/checkwhatsapplogin";

        /// <summary>
        /// 插入GOOGLE备份数据
        /// </summary>
        public readonly string requestGoogleBackupInsertURL = @"http://{0}/googlebackupinsert";

        /// <summary>
        /// {1} fills the packageName query value unescaped; Android package names, made of letters,
        /// digits, dots and underscores, need no encoding.
        /// </summary>
        public readonly string requestWhatsAppAppInfoURL = @"http://{0}/openappinfo?packageName={1}";

        public readonly string requestWhatsAppMediaListURL = @"http://{0}/whatsappmedialist";

        public readonly string requestNewWhatsAppMediaListURL = @"http://{0}/newwhatsappmedialist";

        public readonly string requestCheckExistMediaListURL = @"http://{0}/checkexistmedialist";

        public readonly string requestWhatsAppContactListURL = @"http://{0}/whatsappcontact";

        public readonly string requestWhatsAppCheckPermissionURL = @"http://{0}/checkwhatsappstoragepermmsion";

        public readonly string requestWhatsAppIsRestoreURL = @"http://{0}/checkwhatsapprestore";

        /// <summary>
        /// anytrans建索引
        /// </summary>
        public readonly string requestJavaArrayListContactsURL = @"http://{0}/buildwhatsappcontacts";

        /// <summary>
        /// anytrans建索引
        /// </summary>
        public readonly string requestJavaMediaDataURL = @"http://{0}/buildwhatsappmediadata";
        #endregion


        /// <summary>
        /// 恢复Apk 路径 "\\PhoneTrans\\App\\test.apk"; {1} is the folder on the phone (calriVio.Core.AndroidSupport's
        /// commands fill it, \PhoneTrans\App for restored apps).
        /// </summary>
        public readonly string requestInstallApkURL = @"http://{0}/restore/install?path={1}";
    }
}
