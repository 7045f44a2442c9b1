namespace AppTrans.Interactive.Enums.Backup
{
    /// <summary>
    /// 备份类型
    /// </summary>
    public enum BackupEnum
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 普通iTunes备份
        /// </summary>
        iTunes = 0,

        /// <summary>
        /// Data+App+IPA
        /// </summary>
        ATIF=101,

        /// <summary>
        /// Data+IPA
        /// </summary>
        ATII =102,

        /// <summary>
        /// App+IPA
        /// </summary>
        ATIA = 103,       

        /// <summary>
        /// Data+App+PhoneData+ios
        /// </summary>
        PTI = 201,

        /// <summary>
        /// App+PhoneData+ios
        /// </summary>
        PTA = 202,

        /// <summary>
        /// Data+PhoneData+ios
        /// </summary>
        PTF = 203,

        /// <summary>
        /// App Phone Backup
        /// </summary>
        APTB = 204,

        /// <summary>
        /// SA WhatsApp备份
        /// </summary>
        SAWhatsApp = 301,

        /// <summary>
        /// SA Line备份
        /// </summary>
        SALine = 302,

        /// <summary>
        /// SA Viber备份
        /// </summary>
        SAViber = 303,

        /// <summary>
        /// AppTransBackup continues the 30x range of the SA social app backups. The numbers are
        /// explicit, so they stay the same when members are reordered.
        /// </summary>
        AppTransBackup = 304,
    }
}
