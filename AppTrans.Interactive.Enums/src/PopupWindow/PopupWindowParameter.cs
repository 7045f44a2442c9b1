/*
 * String keys for parameters that popup windows take and return; a key works only if writer and
 * reader use the same text, which in a few fields differs from the field name.
 */
namespace AppTrans.Interactive.Enums.PopupWindow
{
    /// <summary>
    /// 弹出窗口的参数
    /// </summary>    
    public static class PopupWindowParameter
    {
        /// <summary>
        /// Keys starting with an underscore keep it in their text, so readers must include it.
        /// </summary>
        public static readonly string _deviceIdentity = "_deviceIdentity";
        public static readonly string _popupWindowResult = "_popupWindowResult";
        public static readonly string currentLanguage = "currentLanguage";
        public static readonly string VersionGA = "VersionGA";
        public static readonly string LogFolderList = "LogFolderList";
        //android upload to server
        public static readonly string _androidVersion = "_androidVersion";
        public static readonly string _androidIp = "_androidIp";
        public static readonly string securityLoginCount = "securityLoginCount";
        public static readonly string NeedLog = "NeedLog";
        public static readonly string Catelog = "Catelog";
        public static readonly string IsRegister = "IsRegister";
        /// <summary>
        /// Its key text is "IsClickOrPop", not the field name.
        /// </summary>
        public static readonly string Advertrise_Way = "IsClickOrPop";
        public static readonly string Advertrise_Status = "Advertrise_Status";

        //IOSBackupPassword
        public static readonly string iOSTrustArg = "iOSTrustArg";
        public static readonly string iOSPasswordArg = "iOSPasswordArg";
        public static readonly string iOSUninitialized = "iOSUninitialized";

        //backup unlock
        public static readonly string _backupUnlock = "_backupUnlock";
        public static readonly string inputPasswordCallack = "inputPasswordCallack";
        public static readonly string _backupUnlockTempPath = "_backupUnlockTempPath";

        /// <summary>
        /// The two keys after this one add a suffix to its text, keeping all three distinct within
        /// one parameter set.
        /// </summary>
        public static readonly string _iOSBackupPasswordOperation = "_iOSBackupPasswordOperation";
        public static readonly string _iOSBackupPasswordOperation_OldPassword = "_iOSBackupPasswordOperation_OldPassword";
        public static readonly string _iOSBackupPasswordOperation_NewPassword = "_iOSBackupPasswordOperation_NewPassword";

        public static readonly string AndroidCheckPermission_IsCheckMessageApp = "AndroidCheckPermission_IsCheckMessageApp";
        /// <summary>
        /// The key text ends in a different spelling from the field name, so look it up through
        /// this field rather than retyping the name.
        /// </summary>
        public static readonly string AndroidChangeMessageApp_IsReplaceSystemApp = "AndroidChangeMessageApp_IsReplaseSystemApp";

        public static readonly string AndroidCheckPermission_NeedPermissionType = "AndroidCheckPermission_NeedPermissionType";
        /// <summary>
        /// From here down the fields are not readonly, so a reassignment changes the key for every
        /// later reader.
        /// </summary>
        public static string CheckUpdate_Info = "CheckUpdate_Info";//检查更新信息

        /// <summary>
        /// 激活，邮箱
        /// </summary>
        public static string ActivateWindow_Email = "ActivateWindow_Email";

        /// <summary>
        /// 激活，激活码
        /// </summary>
        public static string ActivateWindow_Code = "ActivateWindow_Code";

        /// <summary>
        /// 激活，登陆失败
        /// </summary>
        public static string ActivateWindow_LoginFailed = "ActivateWindow_LoginFailed";

        /// <summary>
        /// 账号信息
        /// </summary>
        public static string AccountInfo_CanSignOut = "AccountInfo_CanSignOut";

        /// <summary>
        /// 积分
        /// </summary>
        public static string AccountInfo_Point = "AccountInfo_Point";


        /// <summary>
        /// Shares the Advertrise prefix with Advertrise_Way and Advertrise_Status above but is not
        /// readonly like them.
        /// </summary>
        public static string Advertrise_LastTracing = "Advertrise_LastTracing";

        //安装失败原因
        public static string UnsuccessfulInstallDetail = "UnsuccessfulInstallDetail";

        //harassfree提示类型
        public static string HarassFreeType = "HarassFreeType";
    }
}
