/*
 * Numbers the pages and modes that can be tracked, grouped by prefix, with every value set by
 * hand.
 */
namespace PhoneTrans.Module.Base.Enums
{
    /// <summary>
    /// Values are given explicitly, so a stored or sent number keeps its meaning even if members
    /// are reordered; new members need unused numbers.
    /// </summary>
    public enum URLTrackingEnum
    {
        /// <summary>
        /// Zero is also the value of an unset field or default(URLTrackingEnum), so anything never
        /// assigned reads as None.
        /// </summary>
        None = 0, //未知或无效
        PTP_Home = 1, //PTP首页
        PTP_QuickTransfer = 2, //二合一快捷方式
        PTP_Clone = 3, //二合一
        PTP_Merge = 4, //二合一合并模式

        PR_Home = 5, //恢复首页
        PR_CustomBackup = 6, //自定义备份
        PR_SignleCustomBackup = 7, //自定义备份-单选
        PR_FullCustomBackup = 8, //自定义备份-全选
        PR_iTunesBackup = 9, //itunes备份
        PR_SignleiTunesBackup = 10, //itunes备份单个
        PR_FulliTunesBackup = 11, //itunes备份全选

        PR_iTunesLibrary = 12, //itunes资料库
        PR_iCloud = 13, //icloud备份
        PR_Google = 14, // google备份

        PB_Home = 15, //备份首页
        PB_Signle = 16, //备份单选
        PB_Full = 17, //备份全选

        AT_Home = 18, //APP Transfer
        AT_WhatsApp_Transfer = 19, //App Transfer
        AT_WhatsApp_iOSToiOS = 20, //whatsApp在线传输-苹果
        AT_WhatsApp_AndroidToiOS = 21, //whatsapp备份恢复-苹果
        AT_Viber_iOSToiOS = 22, //viber在线传输-苹果
        AT_Line_iOSToiOS = 23, //line在线传输-苹果
        AT_App_iOSToiOS = 24, //app在线传输-苹果

        Account_Info = 25, //个人信息

        Home = 26, //主页 (the shell)
        Tool_CopyContent_Open = 27, //打开工具: 复制 (the shell's module bar)
        Tool_Restore_Open = 28, //打开工具: 恢复
        Tool_Backup_Open = 29, //打开工具: 备份
        Tool_Transfer_Open = 30, //打开工具: APP Transfer
        账户中心 = 31, //账户窗口 (the shell)
    }
}
