/*
 * Names the keys under which popup windows receive and return parameters: update info, activation
 * input, account state, advert tracing, device identity, language, log settings, backup password
 * operations and Android permission checks. Each value is a plain string, so a key written on one
 * side must match the key read on the other exactly.
 */
using PhoneTrans.Enums.CommonView;

namespace PhoneTrans.Enums.PopupWindow
{
    public static class PopupWindowParameter
    {
	    
        /// <summary>
        /// The first block is plain static, so these keys can be reassigned at run time and every
        /// later read sees the new value; the keys further down are readonly.
        /// </summary>
        public static string CheckUpdate_Info = "CheckUpdate_Info";

        public static string ActivateWindow_Email = "ActivateWindow_Email";

        public static string ActivateWindow_Code = "ActivateWindow_Code";

        public static string ActivateWindow_LoginFailed = "ActivateWindow_LoginFailed";

        public static string AccountInfo_CanSignOut = "AccountInfo_CanSignOut";

        public static string AccountInfo_Point = "AccountInfo_Point";

        public static string Advertrise_LastTracing = "Advertrise_LastTracing";

        public static string Advertrise_FromClickBuy = "Advertrise_FromClickBuy";

        public static string Harassment_OpenType = "Harassment_OpenType";


        public static readonly string _backupUnlockCallBack = "_backupUnlockCallBack";


        public static readonly string _deviceIdentity = "_deviceIdentity";


        public static readonly string _popupWindowResult = "_popupWindowResult";

        public static readonly string currentLanguage = "currentLanguage";
        public static readonly string VersionGA = "VersionGA";

        public static readonly string LogFolderList = "LogFolderList";

        public static readonly string _androidVersion = "_androidVersion";

        public static readonly string _androidIp = "_androidIp";

        public static readonly string securityLoginCount = "securityLoginCount";

        public static readonly string NeedLog = "NeedLog";

        public static readonly string Catelog = "Catelog";


        public static readonly string IsRegister = "IsRegister";

        /// <summary>
        /// The value is "IsClickOrPop", not the field name, so code matching on a literal must use
        /// this value.
        /// </summary>
        public static readonly string Advertrise_Way = "IsClickOrPop";

        public static readonly string Advertrise_Status = "Advertrise_Status";

        public static readonly string _iOSBackupPasswordOperation = "_iOSBackupPasswordOperation";

        public static readonly string _iOSBackupPasswordOperation_OldPassword = "_iOSBackupPasswordOperation_OldPassword";

        public static readonly string _iOSBackupPasswordOperation_NewPassword = "_iOSBackupPasswordOperation_NewPassword";

        public static readonly string AndroidCheckPermission_IsCheckMessageApp = "AndroidCheckPermission_IsCheckMessageApp";

        /// <summary>
        /// The value reads "AndroidChangeMessageApp_IsReplaseSystemApp", which differs from the
        /// field name, so a literal copied from the name would not match.
        /// </summary>
        public static readonly string AndroidChangeMessageApp_IsReplaceSystemApp = "AndroidChangeMessageApp_IsReplaseSystemApp";

        public static readonly string AndroidCheckPermission_NeedPermissionType = "AndroidCheckPermission_NeedPermissionType";
    }
}
