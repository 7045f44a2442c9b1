namespace calriVio.Core.AndroidSupport.Utility
{
    public class AdHttpRequestURLManager
    {
        private static AdHttpRequestURLManager _instance;

        /// <summary>
        ///     WiFi URl
        /// </summary>
        public readonly string requestWIFIURL = "https://api.example/api/wifi/{0}";

        /// <summary>
        ///     /下载替换URL
        /// </summary>
        public readonly string requestDownloadURL = "http://{0}{1}";

        /// <summary>
        /// The slash is in the template here, so {1} must not begin with "/" or the URL gets a
        /// double slash.
        /// </summary>
        public readonly string requestThumbnailURL = "http://{0}/{1}";

        /// <summary>
        ///     检查权限URL
        ///     GET http://192.168.1.115:31111/checkpermission
        /// </summary>
        public readonly string requestPermissionURL = "http://{0}/checkpermission";

        /// <summary>
        ///     /权限开启替换URL
        ///     GET http://192.168.1.115:31111/permissionsettings
        /// </summary>
        public readonly string requestPermissionSetURL = "http://{0}/permissionsettings";

        /// <summary>
        ///     重置URL
        ///     GET http://192.168.1.115:31111/reset
        /// </summary>
        public readonly string requestResetURL = "http://{0}/reset";

        /// <summary>
        /// Same reset route with "/new" added; both are kept because callers pick one or the other.
        /// </summary>
        public readonly string requestResetNewURL = "http://{0}/reset/new";

        /// <summary>
        ///     设备基础信息URL
        ///     GET http://192.168.1.115:31111/deviceinfo
        /// </summary>
        public readonly string requestDeviceInfoURL = "http://{0}/deviceinfo";

        /*************************************************照片**************************************
         * 
         * 须知：
         * 获取照片相关所有流程(已确定)：
         * 1 先调用http://{ip:port}/photoalbumlist调用获取相册列表
         * 2 在调用http://{ip:port}/photolist?album=相册id参数,可获取对应相册下的所有照片列表，无id参数返回收藏夹中的所有照片
         * 3 获取特定大小的照片缩略图：每个照片都一个key,通过加上后缀http://{ip:port}/?key=1（一般为1）参数获取到对应的缩略图 
        **************************************************照片*************************************/
        /// <summary>
        ///     /获取专辑列表
        ///     GET http://192.168.1.115:31111/photoalbumlist?id= null/相册id
        /// </summary>
        public readonly string requestPhotoAlbumURL = "http://{0}/photoalbumlist";

        /// <summary>
        ///     获取专辑里的照片列表
        /// </summary>
        public readonly string requestPhotoListURL = "http://{0}/photolist";

        /// <summary>
        ///     //照片删除替换URL
        ///     POST http://192.168.1.115:31111/deletephoto
        /// </summary>
        public readonly string requestPhotoDelURL = "http://{0}/deletephoto";

        /// <summary>
        ///     //照片导入替换URL
        ///     POST http://192.168.1.115:31111/photoupload
        /// </summary>
        public readonly string requestPhotoUploadURL = "http://{0}/photoupload";

        /// <summary>
        ///     //准备传输照片并制作缩略图URL
        ///     GET http://192.168.1.115:31111/prephotopack
        /// </summary>
        public readonly string requestPrephotopackURL = "http://{0}/prephotopack";

        /// <summary>
        ///     /获取照片缩略图URL
        ///     GET http://192.168.1.115:31111/icon-picture.png?key=1
        /// </summary>
        public readonly string requestPhotoThumbnailURL = "http://{0}/{1}";


        /// <summary>
        ///     //新建相册URl
        /// </summary>
        public readonly string requestPhotoAlbumCreateURL = "http://{0}/createalbum";

        /// <summary>
        ///     //清空照片
        /// </summary>
        public readonly string requestPhotoEraseURL = "http://{0}/erasephoto";

        /// <summary>
        ///     //获取照片特征值
        /// </summary>
        public readonly string requestPhotoeigenURL = "http://{0}/photoeigenvalue";

        /*************************************************视频**************************************
        * 
        * 须知：
        * 1 先调用http://{ip:port}/videoalbumlist调用获取相册列表
        * 2 在调用http://{ip:port}/videolist?album=相册id参数,可获取对应相册下的所有视频列表，无id参数返回收藏夹中的所有视频
        * 3 获取特定大小的视频缩略图：每个视频都一个key,通过加上后缀http://{ip:port}/icon-picture.png?key=1（一般为1）参数获取到对应的缩略图 
       **************************************************************************************************/

        /// <summary>
        ///     //获取视频相册列表URL
        ///     GET http://192.168.1.115:31111/videoalbumlist?id=null/相册id
        /// </summary>
        public readonly string requestVideoAlbumURL = "http://{0}/videoalbumlist";

        /// <summary>
        ///     获取视频列表URl
        /// </summary>
        public readonly string requestVideoListURL = "http://{0}/videolist";

        /// <summary>
        ///     获取视频缩略图
        /// </summary>
        public readonly string requestVideoThumbnailURL = "http://{0}/{1}";

        /// <summary>
        ///     //删除视频URL
        ///     POST http://192.168.1.115:31111/deletevideo
        /// </summary>
        public readonly string requestVideoDelURL = "http://{0}/deletevideo";

        /// <summary>
        ///     //导入视频URL
        ///     POST http://192.168.1.115:31111/videoupload
        /// </summary>
        public readonly string requestVideoUploadURL = "http://{0}/videoupload";

        /// <summary>
        ///     //下载视频URL
        ///     GET http://192.168.1.115:31111/filename?category=download
        /// </summary>
        public readonly string requestVideoDownloadURL = "http://{0}/{1}?category=download";

        public readonly string requestVideoPlayURL = "http://{0}?category=play";

        /// <summary>
        ///     //准备传输视频并制作缩略图URL
        ///     GET http://192.168.1.115:31111/prevideopack
        /// </summary>
        public readonly string requestPrevideopackURL = "http://{0}/prevideopack";

        /// <summary>
        /// Clears videos on the phone, like the other erase routes.
        /// </summary>
        public readonly string requestVideoEraseURL = "http://{0}/erasevideo";

        /// <summary>
        ///     //获取视频特征值
        /// </summary>
        public readonly string requestVedioeigenURL = "http://{0}/vedioeigenvalue";

        /*************************************************文件**************************************
         * 
         * 须知：
         * 1 所有分类以第一个目录开始，比如App应分开成多个文件目录如Snapseed,Delta等分别列出，同理，Dropbox也是如此。
         * 2 获取特定大小的图片：可以在文件图片url后缀加上?key=1（一般为1）参数获取到对应的缩略图 
        **************************************************文件*************************************/

        /// <summary>
        ///     /获取文件列表URl
        ///     GET http://192.168.1.115:31111/filelist?path
        /// </summary>
        public readonly string requestFilelistURL = "http://{0}/filelist";

        /// <summary>
        ///     //文件删除替换URL
        ///     POST http://192.168.1.115:31111/deletefile
        /// </summary>
        public readonly string requestFileDelURL = "http://{0}/deletefile";

        /// <summary>
        ///     //创建文件夹URL
        /// </summary>
        public readonly string requestFileCreatefolderURL = "http://{0}/createfolder";

        /// <summary>
        ///     //文件上传替换URL
        ///     POST http://192.168.1.115:31111/fileupload
        /// </summary>
        public readonly string requestFileUploadURL = "http://{0}/fileupload";

        /// <summary>
        ///     //准备传输文件并制作缩略图URL
        ///     GET http://192.168.1.115:31111/prefilepack
        /// </summary>
        public readonly string requestPrefilepackURL = "http://{0}/prefilepack";

        /// <summary>
        ///     //文件搜索URL
        /// </summary>
        public readonly string requestFileSearchURL = "http://{0}/managerfilesearch";

        /// <summary>
        ///     //文件重命名URL
        /// </summary>
        public readonly string requestFileReNameURL = "http://{0}/renamefile";

        /// <summary>
        ///     //文件移动URL
        /// </summary>
        public readonly string requestFileMoveURL = "http://{0}/movefile";

        /*************************************************File for SDcard**************************************
         * 
         * 须知：
         * 操作SDcard文件
        **************************************************File for SDcard*************************************/
        /// <summary>
        ///     //sd卡文件上传
        /// </summary>
        public readonly string requestSDFileUploadURL = "http://{0}/sdcardfileupload";

        /// <summary>
        ///     /获取SD卡文件列表URl
        ///     GET http://192.168.1.115:31111/sdcardfilelist
        /// </summary>
        public readonly string requestSDFileListURL = "http://{0}/sdcardfilelist";

        /// <summary>
        ///     ////sd卡文件删除URL
        /// </summary>
        public readonly string requestSDFileDelURL = "http://{0}/sdcarddeletefile";

        /// <summary>
        ///     //sd卡创建文件夹
        /// </summary>
        public readonly string requestSDFolderCreateURL = "http://{0}/sdcardcreatefolder";

        /// <summary>
        ///     //是否有效次储存
        /// </summary>
        public readonly string requestSDCheckSettingURL = "http://{0}/checksecondarysdcardsettings";

        /// <summary>
        ///     //sd卡重命名文件
        /// </summary>
        public readonly string requestSDFileReNameURL = "http://{0}/sdcardrenamefile";

        /*************************************************音频**************************************
         * 
         * 须知：
         * 1 先调用http://{ip:port}/audioalbumlist调用获取相册列表
         * 2 在调用http://{ip:port}/audiolist?album=相册id参数,可获取对应相册下的所有音频列表，无id参数返回主菜单相册下的所有音乐
       **************************************************音频*************************************/

        /// <summary>
        ///     //获取音频相册列表URL
        ///     GET http://192.168.1.115:31111/audioalbumlist?id=null/相册id
        /// </summary>
        public readonly string requestAudioAlbumURL = "http://{0}/audioalbumlist";

        /// <summary>
        ///     //获取音频列表URl
        ///     GET http://192.168.1.115:31111/audiolist?id=null/相册id
        /// </summary>
        public readonly string requestAudioListURL = "http://{0}/audiolist";

        /// <summary>
        ///     /获取音频专辑缩略图URL
        ///     GET http://192.168.1.115:31111/&path?key=1
        /// </summary>
        public readonly string requestAudioThumbnailURL = "http://{0}{1}";

        /// <summary>
        ///     //准备传输音频并制作缩略图URL
        ///     GET http://192.168.1.115:31111/preaudiopack
        /// </summary>
        public readonly string requestAudioPackURL = "http://{0}/preaudiopack";

        /// <summary>
        ///     //音频下载播放URL
        ///     GET http://192.168.1.115:31111/filename?category=play
        /// </summary>
        public readonly string requestAudioPlayURL = "http://{0}/{1}?category=play";

        /// <summary>
        ///     //音频删除替换URL
        ///     POST http://192.168.1.115:31111/deleteaudio
        /// </summary>
        public readonly string requestAudioDeleteURL = "http://{0}/deleteaudio";

        /// <summary>
        ///     //音频电影导入替换URL
        ///     POST http://192.168.1.115:31111/audioupload
        /// </summary>
        public readonly string requestAudioUploadURL = "http://{0}/audioupload";

        /// <summary>
        ///     //清空音频
        /// </summary>
        public readonly string requestAudioEraseURL = "http://{0}/eraseaudio";

        /// <summary>
        ///     //获取音频特征值
        /// </summary>
        public readonly string requestAudioeigenURL = "http://{0}/audioeigenvalue";

        /*************************************************应用程序**************************************
        * 
        * 须知：所有分类以第一个目录开始，比如App应分开成多个文件目录如Snapseed,Delta等分别列出，同理，Dropbox也是如此。
         * 
        **************************************************应用程序*************************************/

        /// <summary>
        ///     //获取应用列表URL
        ///     GET http://192.168.1.115:31111/apklist
        /// </summary>
        public readonly string requestApkListURL = "http://{0}/apklist";


        /// <summary>
        ///     //应用删除替换URL
        ///     POST http://192.168.1.115:31111/deleteapk
        /// </summary>
        public readonly string requestApkDelURL = "http://{0}/deleteapk";

        /// <summary>
        ///     //应用上传替换URL
        ///     POST http://192.168.1.115:31111/apkupload
        /// </summary>
        public readonly string requestApkUploadURL = "http://{0}/apkupload";

        /*************************************************还原**************************************/

        /// <summary>
        ///     //文件RESTOREURL
        /// </summary>
        public readonly string requestRestoreFileURL = "http://{0}/restore/file";

        /// <summary>
        ///     //CallLogRESTOREURL
        /// </summary>
        public readonly string requestRestoreCallLogURL = "http://{0}/restore/calllog";

        /// <summary>
        ///     //ContactRESTOREURL
        /// </summary>
        public readonly string requestRestoreContactURL = "http://{0}/restore/contact";

        /// <summary>
        ///     //MessageRESTOREURL
        /// </summary>
        public readonly string requestRestoreMessageURL = "http://{0}/restore/message";

        /// <summary>
        ///     //CalendarRESTOREURL
        /// </summary>
        public readonly string requestRestoreCalendarURL = "http://{0}/restore/calendar";

        /*************************************************备份**************************************
         * 
         * 须知：
         * 备份手机数据
        **************************************************备份*************************************/
        /// <summary>
        ///     //备份文字相关
        /// </summary>
        public readonly string requestBackupMessageURL = "http://{0}/backup/message";

        /// <summary>
        ///     //备份联系人相关
        /// </summary>
        public readonly string requestBackupContactURL = "http://{0}/backup/contact";

        /// <summary>
        ///     //备份照片相关
        /// </summary>
        public readonly string requestBackupPhotoURL = "http://{0}/backup/photo";

        /// <summary>
        ///     //备份视频相关
        /// </summary>
        public readonly string requestBackupVideoURL = "http://{0}/backup/video";

        /// <summary>
        ///     //备份音频相关
        /// </summary>
        public readonly string requestBackupAudioURL = "http://{0}/backup/audio";

        /// <summary>
        ///     //备份应用相关
        /// </summary>
        public readonly string requestBackupAppURL = "http://{0}/backup/app";

        /// <summary>
        ///     //备份日历相关
        /// </summary>
        public readonly string requestBackupCalendarURL = "http://{0}/backup/calendar";

        /// <summary>
        ///     //备份通话相关
        /// </summary>
        public readonly string requestBackupCallLogURL = "http://{0}/backup/calllog";

        /// <summary>
        ///     //备份铃声相关
        /// </summary>
        public readonly string requestBackupRingtoneURL = "http://{0}/backup/ringtone";

        /// <summary>
        /// 备份文档相关
        /// </summary>
        public readonly string requestBackupDocumentURL = "http://{0}/backup/document";

        /// <summary>
        /// 备份电子书籍
        /// </summary>
        public readonly string requestBackupBookURL = "http://{0}/backup/book";

        /// <summary>
        /// 备份 APK
        /// </summary>
        public readonly string requestBackupApkURL = "http://{0}/backup/apk";

        /// <summary>
        /// 备份 ZIP
        /// </summary>
        public readonly string requestBackupZipURL = "http://{0}/backup/zip";

        /// <summary>
        /// Unlike the per-kind backup routes, this one asks for backup info rather than one data
        /// kind.
        /// </summary>
        public readonly string requestBackupInfoURL = "http://{0}/backup/info";

        /*************************************************联系人**************************************/

        //联系人

        /// <summary>
        ///     /获取联系人列表URl
        ///     GET http://192.168.1.115:31111/contactlist?path
        /// </summary>
        public readonly string requestContactListURL = "http://{0}/contactlist";

        /// <summary>
        ///     //联系人删除替换URL
        ///     POST http://192.168.1.115:31111/delcontact
        /// </summary>
        public readonly string requestContactDelURL = "http://{0}/delcontact";

        /// <summary>
        ///     //导入联系人替换URL
        ///     POST http://192.168.1.115:31111/insertcontact
        /// </summary>
        public readonly string requestContactInsertURL = "http://{0}/insertcontact";

        /// <summary>
        ///     //更新联系人替换URL
        ///     POST http://192.168.1.115:31111/updatecontact
        /// </summary>
        public readonly string requestContactUpateURL = "http://{0}/updatecontact";

        /// <summary>
        ///     //获取联系人头像
        ///     GET http://192.168.1.115:31111/contactheadimage?id=1
        /// </summary>
        public readonly string requestContactHeadImgURL = "http://{0}/contactheadimage?id={1}";

        /// <summary>
        ///     //清空联系人
        /// </summary>
        public readonly string requestContactEraseURL = "http://{0}/erasecontact";

        /*************************************************来电记录**************************************/

        //calllog

        /// <summary>
        ///     /获取来电记录列表URl
        ///     GET http://192.168.1.115:31111/callloglist?path
        /// </summary>
        public readonly string requestCallogListURL = "http://{0}/callloglist";

        /// <summary>
        ///     //来电记录删除替换URL
        ///     POST http://192.168.1.115:31111/deletecalllog
        /// </summary>
        public readonly string requestCallogDelURL = "http://{0}/deletecalllog";

        /// <summary>
        ///     /来电记录导入替换URL
        ///     POST http://192.168.1.115:31111/insertcalllog
        /// </summary>
        public readonly string requestCallogInsertURL = "http://{0}/insertcalllog";

        /// <summary>
        ///     //清空来电记录
        /// </summary>
        public readonly string requestCallLogEraseURL = "http://{0}/erasecalllog";

        /*************************************************铃声**************************************/
        //Ringtone

        /// <summary>
        ///     //获取铃声列表URL
        ///     GET http://192.168.1.115:31111/ringtonelist
        /// </summary>
        public readonly string requestRingtoneListURL = "http://{0}/ringtonelist";
        
        /*************************************************短信**************************************/

        //SMS

        /// <summary>
        ///     /获取短信列表URl
        ///     GET http://192.168.1.115:31111/messagelist?path
        /// </summary>
        public readonly string requestSMSListURL = "http://{0}/messagelist";


        /// <summary>
        ///     /获取短信列表URl 新方法
        ///     GET http://192.168.1.115:31111/newmessagelist?page=i&size=pageSize
        /// </summary>
        public readonly string requestSMSListURL_New = "http://{0}/newmessagelist";


        /// <summary>
        ///     /检查是否为默认短信应用
        /// </summary>
        public readonly string requestSMSIsDefAppURL = "http://{0}/isDefaultSMSApp";

        /// <summary>
        /// Sets this tool's phone app as the default SMS app, which Android requires before
        /// messages can be written.
        /// </summary>
        public readonly string requestSMSSetDefAppURL = "http://{0}/setDefaultSMSApp";

        /// <summary>
        /// Gives the default SMS role back after message work.
        /// </summary>
        public readonly string requestSMSReDefAppURL = "http://{0}/resetDefaultSMSApp";

        /// <summary>
        ///     //短信删除替换URL
        ///     POST http://192.168.1.115:31111/deletemessage
        /// </summary>
        public readonly string requestSMSDelURL = "http://{0}/deletemessage";


        /// <summary>
        ///     //短信替换URL
        ///     POST http://192.168.1.115:31111/fileupload
        /// </summary>
        public readonly string requestSMSUploadURL = "http://{0}/fileupload";

        /// <summary>
        ///     //短信插入
        /// </summary>
        public readonly string requestSMSInsertURL = "http://{0}/insertmessage ";

        /// <summary>
        ///     //清空短信
        /// </summary>
        public readonly string requestSMSEraseURL = "http://{0}/erasemessage";

        /*************************************************日历**************************************/
        //Calendar

        /// <summary>
        ///     /获取日历列表URl
        ///     GET http://192.168.1.115:31111/calendarlist
        /// </summary>
        public readonly string requestCalendarListURL = "http://{0}/calendarlist";


        /// <summary>
        ///     /获取日历事件URl
        ///     GET http://192.168.1.115:31111/calendarevent?id={id}
        /// </summary>
        public readonly string requestCalendarEventURL = "http://{0}/calendarevent";


        /// <summary>
        ///     /更新日历事件URl
        ///     POST http://192.168.1.115:31111/updatecalendarevent
        /// </summary>
        public readonly string requestCalendarEventUpdateURL = "http://{0}/updatecalendarevent";

        /// <summary>
        ///     /插入日历事件URl
        ///     POST http://192.168.1.115:31111/insertcalendarevent
        /// </summary>
        public readonly string requestCalendarEventInsertURL = "http://{0}/insertcalendarevent";

        /// <summary>
        ///     /删除日历事件URl
        ///     POST http://192.168.1.115:31111/deletecalendarevent
        /// </summary>
        public readonly string requestCalendarEventDelURL = "http://{0}/deletecalendarevent";

        /// <summary>
        ///     /删除日历URl
        ///     POST http://192.168.1.115:31111/delCalendar
        /// </summary>
        public readonly string requestCalendarDelURL = "http://{0}/delCalendar";

        /// <summary>
        ///     //清空日历
        /// </summary>
        public readonly string requestCalendarEraseURL = "http://{0}/erasecalendar";

        /*************************************************WhatsApp**************************************/
        //WhatsApp

        /// <summary>
        ///     /检查是否安装过WhatsApp
        ///     GET http://192.168.1.115:31111/whatsapptype
        /// </summary>
        public readonly string requestCheckWhatsAppInstallURL = "http://{0}/whatsapptype";


        /// <summary>
        ///     /检查WhatsApp是否已经备份
        /// </summary>
        public readonly string requestWhatsAppIsbackupURL = "http://{0}/whatsappisbackup";


        /// <summary>
        ///     /备份whatsapp
        /// </summary>
        public readonly string requestWhatsAppbackupURL = "http://{0}/whatsappbackup";

        /// <summary>
        ///     /WhatsApp应用信息
        /// </summary>
        public readonly string requestWhatsAppAppInfoURL = "http://{0}/openappinfo?packageName={1}";


        /// <summary>
        ///     /获取WhatsApp媒体列表URL
        ///     GET http://192.168.1.112:31111/whatsappmedialist
        /// </summary>
        public readonly string requestWhatsAppMediaListURL = "http://{0}/whatsappmedialist";


        /// <summary>
        ///     /NEW获取WhatsApp媒体列表URL
        ///     GET http://192.168.1.112:31111/newwhatsappmedialist
        /// </summary>
        public readonly string requestNewWhatsAppMediaListURL = "http://{0}/newwhatsappmedialist";


        /// <summary>
        ///     /获取WhatsApp联系人列表URl
        ///     GET http://192.168.1.112:31111/whatsappcontact
        /// </summary>
        public readonly string requestWhatsAppContactListURL = "http://{0}/whatsappcontact";

        /// <summary>
        ///     /Whatsapp检查权限是否足够
        /// </summary>
        public readonly string requestWhatsAppCheckPermissionURL = "http://{0}/checkwhatsappstoragepermmsion";

        /// <summary>
        ///     /Whatsapp检查是否可以恢复
        /// </summary>
        public readonly string requestWhatsAppIsRestoreURL = "http://{0}/checkwhatsapprestore";

        /// <summary>
        /// The checks and build routes below have no summary; each is a plain GET on its named
        /// route.
        /// </summary>
        public readonly string requestWhatsAppIsLoginURL = "http://{0}/checkwhatsapplogin";

        public readonly string requestJavaArrayListContactsURL = "http://{0}/buildwhatsappcontacts";

        public readonly string requestJavaMediaDataURL = "http://{0}/buildwhatsappmediadata";

        /// <summary>
        ///     /插入GOOGLE备份数据
        /// </summary>
        public readonly string requestGoogleBackupInsertURL = "http://{0}/googlebackupinsert";

        /// <summary>
        ///     /安装apk
        /// </summary>
        public readonly string requestInstallApkURL = "http://{0}/restore/install?path={1}";

        /// <summary>
        /// Lazy creation without a lock; a race only builds a spare copy of these read-only
        /// strings.
        /// </summary>
        public static AdHttpRequestURLManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new AdHttpRequestURLManager();
            }
            return _instance;
        }
    }
}
