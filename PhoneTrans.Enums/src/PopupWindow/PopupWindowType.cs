/*
 * Lists the string identifiers of the program's popup windows, from update, connection and
 * permission prompts to guides, account, feedback, Apple ID login and backup password dialogs.
 * Several values differ from their field names, so any lookup must use the field rather than a
 * literal built from the name.
 */
namespace PhoneTrans.Enums.PopupWindow
{
    public static class PopupWindowType
    {
        /// <summary>
        /// Fields without readonly, like this one, can be reassigned at run time, and every later
        /// read sees the new value.
        /// </summary>
        public static string DialogWindowGuid = "";

        /// <summary>
        /// The value is "WindowStyle".
        /// </summary>
        public static string DialogWindowStyle = "WindowStyle";

        public static string InputPassword = "InputPassword";

        public static string UpdateWindow = "UpdateWindow";

        public static string AndroidAppClosed = "AndroidAppClosed";

        public static string AndroidConnectionLost = "AndroidConnectionLost";

        public static string AndroidCheckPermission = "AndroidCheckPermission";

        public static string ClosseFindMyiPhone = "ClosseFindMyiPhone";

        /// <summary>
        /// The value is "ChangeMessageApp", without the Android prefix.
        /// </summary>
        public static string AndroidChangeMessageApp = "ChangeMessageApp";

        /// <summary>
        /// The value is "CloseCloud", without the View suffix.
        /// </summary>
        public static string CloseCloudView = "CloseCloud";

        public static readonly string AndroidConnectGuide = "AndroidConnectGuide";

        public static readonly string iOSConnectGuide = "iOSConnectGuide";

        public static readonly string OpenUsbDebug = "OpenUsbDebug";

        public static readonly string OpenUsbDebugWeb = "OpenUsbDebugWeb";

        public static readonly string OpenMTP = "OpenMTP";

        public static readonly string CheckUpdate = "CheckUpdate";

        public static readonly string PopupWindow = "PopupWindow";

        public static readonly string AndroidPermissionRequest = "AndroidPermissionRequest";

        public static readonly string InstallOfficalApp = "InstallOfficalApp";

        public static readonly string DeviceConnectGuide = "DeviceConnectGuide";

        public static readonly string AboutWindow = "AboutWindow";

        public static readonly string SelectLanguage = "SelectLanguage";

        public static readonly string FeedBack = "FeedBack";

        public static readonly string LoginAppleID = "LoginAppleID";

        public static readonly string TwoFactorAuth = "TwoFactorAuth";


        /// <summary>
        /// The value is "BackupUnlock", without the Window suffix.
        /// </summary>
        public static readonly string BackupUnlockWindow = "BackupUnlock";

        public static string InstallUpdateWindow = "InstallUpdateWindow";

        public static string LimitWindow = "LimitWindow";

        public static string AccountInfo = "AccountInfo";

        public static string Harassment = "Harassment";


        public static readonly string InitDevicePromptWindow = "InitDevicePromptWindow";


        public static readonly string DeviceTrustWindow = "DeviceTrustWindow";

        public static readonly string ActiviteWindow = "ActiviteWindow";

        /// <summary>
        /// The value is the field's own name with a fixed suffix appended, so it differs from
        /// "iOSBackupPassword" alone. Because nameof follows the name, renaming the field also
        /// changes the value.
        /// </summary>
        public static readonly string iOSBackupPassword=nameof(iOSBackupPassword)+"jdfjhgfjhsdgh";

        public static readonly string ApplyFeedBack = "ApplyFeedBack";

        public static readonly string FeedBackBeta = "FeedBackBeta";

        public static readonly string ChoosePlanBeta = "ChoosePlanBeta";
    }
}
