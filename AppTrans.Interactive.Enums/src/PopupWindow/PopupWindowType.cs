/*
 * Names of popup windows, each a string whose text identifies the window wherever it is passed.
 * Field name and text usually match, but several differ, such as AndroidChangeMessageApp
 * ("ChangeMessageApp"), CloseCloudView ("CloseCloud") and BackupUnlockWindow ("BackupUnlock"), so
 * callers should use the fields instead of typed names. Some fields are readonly and others plain
 * static, which any code can reassign. UnsuccessfulInstallDetail has the same text as the
 * parameter key of that name in PopupWindowParameter.
 */
namespace AppTrans.Interactive.Enums.PopupWindow
{
    /// <summary>
    /// Static only, so window names are read as PopupWindowType.Name and no instance exists.
    /// </summary>
    public static class PopupWindowType
    {
        /// <summary>
        /// Plain static, so its value is whatever was last assigned at run time, not necessarily
        /// this initializer.
        /// </summary>
        public static string DialogWindowGuid = "";
        /// <summary>
        /// Text is "WindowStyle", shorter than the field name; also reassignable.
        /// </summary>
        public static string DialogWindowStyle = "WindowStyle";

        /// <summary>
        /// The two connection-guide names differ only in their platform prefix, so each platform's
        /// guide is chosen by exact text.
        /// </summary>
        public static readonly string AndroidConnectGuide = "AndroidConnectGuide";
        public static readonly string iOSConnectGuide = "iOSConnectGuide";
        /// <summary>
        /// Three more Android window names, each matched on its full text.
        /// </summary>
        public static readonly string OpenUsbDebug = "OpenUsbDebug";
        public static readonly string OpenMTP = "OpenMTP";
        public static readonly string OpenTrustAndroid = "OpenTrustAndroid";

        /// <summary>
        /// 检查更新
        /// </summary>
        public static readonly string CheckUpdate = "CheckUpdate";
        /// <summary>
        /// 弹出窗口
        /// </summary>
        public static readonly string PopupWindow = "PopupWindow";
        /// <summary>
        /// 权限请求
        /// </summary>
        public static readonly string AndroidPermissionRequest = "AndroidPermissionRequest";

        /// <summary>
        /// 安装官方APP窗口
        /// </summary>
        public static readonly string InstallOfficalApp = "InstallOfficalApp";

        /// <summary>
        /// 设备连接指引窗口
        /// </summary>
        public static readonly string DeviceConnectGuide = "DeviceConnectGuide";

        /// <summary>
        /// 关于窗口
        /// </summary>
        public static readonly string AboutWindow = "AboutWindow";

        /// <summary>
        /// 选择语言窗口
        /// </summary>
        public static readonly string SelectLanguage = "SelectLanguage";

        /// <summary>
        /// 意见反馈
        /// </summary>
        public static readonly string FeedBack = "FeedBack";

        /// <summary>
        /// 登录AppleID
        /// </summary>
        public static readonly string LoginAppleID = "LoginAppleID";

        /// <summary>
        /// 登陆AppStoreID
        /// </summary>
        public static readonly string LoginAppStoreID = "LoginAppStoreID";

        /// <summary>
        /// The window name is this exact text, spelling included; renaming the field keeps the
        /// text, editing the text gives a different name.
        /// </summary>
        public static readonly string EncrytedIOSbackupPassword = "EncrytedIOSbackupPassword";

        /// <summary>
        /// Readonly like the names above, so it cannot be reassigned at run time.
        /// </summary>
        public static readonly string TwoFactorAuth = "TwoFactorAuth";

        /// <summary>
        /// Text is "BackupUnlock", without the Window suffix of the field name.
        /// </summary>
        public static readonly string BackupUnlockWindow = "BackupUnlock";


        /// <summary>
        /// 用户输入数据一些类型的回调
        /// </summary>
        public static string InputPassword = "InputPassword";


        /// <summary>
        /// 更新窗口
        /// </summary>
        public static string UpdateWindow = "UpdateWindow";

        /// <summary>
        /// Android：应用已关闭
        /// </summary>
        public static string AndroidAppClosed = "AndroidAppClosed";

        /// <summary>
        /// Android：设备联系服务端丢失
        /// </summary>
        public static string AndroidConnectionLost = "AndroidConnectionLost";

        /// <summary>
        /// Android电脑端版返回结果
        /// </summary>        
        public static string AndroidCheckPermission = "AndroidCheckPermission";

        /// <summary>
        /// IOS:关闭查找我的手机
        /// </summary>
        public static string ClosseFindMyiPhone = "ClosseFindMyiPhone";

        /// <summary>
        /// Android：更改应用默认短信功能
        /// </summary>
        public static string AndroidChangeMessageApp = "ChangeMessageApp";

        /// <summary>
        /// 关闭云资料库
        /// </summary>
        public static string CloseCloudView = "CloseCloud";

        /// <summary>
        /// 安装更新窗口
        /// </summary>
        public static string InstallUpdateWindow = "InstallUpdateWindow";

        /// <summary>
        /// 限制窗口
        /// </summary>
        public static string LimitWindow = "LimitWindow";

        /// <summary>
        /// 账号信息窗口
        /// </summary>
        public static string AccountInfo = "AccountInfo";

        /// <summary>
        /// WhatsApp导入指导窗口
        /// </summary>
        public static string WhatsAppimportGuider = "WhatsAppimportGuider";

        /// <summary>
        /// 数据文件夹初始化窗口
        /// </summary>
        public static readonly string InitDevicePromptWindow = "InitDevicePromptWindow";

        /// <summary>
        /// 信任提示窗口
        /// </summary>
        public static readonly string DeviceTrustWindow = "DeviceTrustWindow";

        /// <summary>
        /// 激活弹窗
        /// </summary>
        public static readonly string ActiviteWindow = "ActiviteWindow";

        /// <summary>
        /// iOS备份密码
        /// </summary>
        public static readonly string iOSBackupPassword = "iOSBackupPasswordjdfjhgfjhsdgh";

        /// <summary>
        /// 服务申请反馈
        /// </summary>
        public static readonly string ApplyFeedBack = "ApplyFeedBack";

        /// <summary>
        /// 反馈beta反馈界面
        /// </summary>
        public static readonly string FeedBackBeta = "FeedBackBeta";

        /// <summary>
        /// 选择beta计划
        /// </summary>
        public static readonly string ChoosePlanBeta = "ChoosePlanBeta";

        /// <summary>
        /// 安装APP安装失败
        /// </summary>
        public static readonly string UnsuccessfulInstallDetail = "UnsuccessfulInstallDetail";

        /// <summary>
        /// 比较app数据未知报错
        /// </summary>
        public static readonly string CompareApp = "CompareApp";

        //android harass提示
        public static readonly string InvalidData = "InvalidData";

        //app解锁
        public static readonly string AppTansferUnlock = "AppTansferUnlock";

        //app购买
        public static readonly string AppTransferPurchase = "AppTransferPurchase";

        //app2.5.0免费解锁
        public static readonly string AppTransferFreeUnlock = "AppTransferFreeUnlock";

        //app注册
        public static readonly string AppTransRegister = "AppTransRegister";

        /// <summary>
        /// Last name in the list; readonly, so its text is fixed once the class is initialized.
        /// </summary>
        public static readonly string ErrorDetail = "ErrorDetail";
    }
}
