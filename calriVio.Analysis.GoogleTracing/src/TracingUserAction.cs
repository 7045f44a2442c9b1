/*
 * Turns user actions into analytics event hits. Callers pass a category, an action and a label to
 * one of three CreateActionToAnayticsLibrary overloads. The two enum-category overloads drop the
 * hit when their inputs are None or empty, tidy the label and record the category in
 * CurrCategoryEnum. Their path goes through CommonCreateAction, which turns enum names into text
 * by replacing '_' with a space. FinalCommonCreateAction builds the ec, ea and el parameters plus
 * any custom dimensions and hands them to GoogleDataManger. UserAgent maps the running Windows
 * version to an Opera-style user agent string, using WMI to tell Windows 10 apart from Windows 8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using calriVio.Analysis.GoogleTracing.Models;
using calriVio.Utilities.PTApplication;
using AppTrans.Interactive.Enums;
using System.Diagnostics;

namespace calriVio.Analysis.GoogleTracing
{
    /// <summary>
    /// Each name is sent as event category text with '_' replaced by a space, so Open_Or_Close
    /// becomes "Open Or Close". The same text, unescaped, can appear as cd2.
    /// </summary>
    public enum CategoryEnum
    {
        None,                               //NoneValue
        Hompage_Show,                       //Homepage pop-up
        Open_Or_Close,                      //Open and Close AppTrans
        Device_Connect,                     //Connect device
        App_Transfer_to_Phone,              //Transfer Apps to phone
        App_Transfer_to_PC,                 //Transfer Apps to computer
        AppTrans_Backup_Restore,            //AppTrans Backup and Restore
        iTunes_Backup_Restore,              //iTunes Backup and Restore
        WhatsApp_Google_Backup_Restore,     //WhatsApp Google Backup and Restore
        App_Backup,                         //App_Backup
        App_Install,                        //App_Install
        AppTrans,                           //AppTrans: the modules' actions (018, 074)
        Main,                               //AppTrans: results shown in the main window (018)
        DebugUSB,                           //Android: connecting over USB debugging
        AndroidADBWifiCount,                //Android: the phone app answered over adb
        PageView,                           //PhoneTrans: a page or guide shown (056)
        RestoreToDevice_Main,               //PhoneTrans: restore to device (056)
        BackupManager_Main,                 //PhoneTrans: backup manager (056)
        AppState,                           //PhoneTrans: start and exit (061)
        Login,                              //PhoneTrans: activation window (061)
        User_Center,                        //PhoneTrans: account button (061)
        /// <summary>
        /// The double underscore turns into two spaces: "Harassment  Title".
        /// </summary>
        Harassment__Title,                  //PhoneTrans: upgrade and trial-limit windows (061)
        MainFrameMenu,                      //PhoneTrans: main window menu (061)
        /// <summary>
        /// This identifier is sent as the category text unchanged; as an ec value
        /// Uri.EscapeDataString sends it as percent-encoded UTF-8.
        /// </summary>
        账户窗口,                            //PhoneTrans: account window (061)
        // The restore module's screens (AppTrans.Module.Restore)
        AndroidWhatsappTransfer,
        AppTransBackup,
        AppTransBackupRestore,
        ITunesBackupRestore,
        Itunes,
        RestoreAppTrans,
        RestoreGoogle,
        RestoreiTunes,
        ScanFinish,
        TransferBackupAppData,
        TransferiTunesBackup,
        WhatsAppBackup,
        WhatsAppBackupRestore,
        iTunes,
        iTunesBackup,
        iTunesBackupRestore,
    }
    #region
/*
Open_Or_Close               OOC
Device_Connect              DC
App_Transfer_to_Phone       ATTP
App_Transfer_to_PC          ATTC
AppTrans_Backup_Restore     ABR
iTunes_Backup_Restore       IBR
WhatsApp_Google_Backup_Restore  WGBR
App_Backup                   AB
App_Install                  AI
*/ 
    #endregion
    public enum EventAction
 {
     /// <summary>
     /// None makes the EventAction overload drop the hit. Every other name becomes the ea text with
     /// '_' replaced by a space, so DC_Switch is sent as "DC Switch".
     /// </summary>
     None,
     AT_Show,//Homepageshow                             Homepageshow
     AR_Show,//Homepageshow                             Homepageshow
     AB_Show,//Homepageshow                             Homepageshow
     AI_Show,//Homepageshow                             Homepageshow
     /// <summary>
     /// The prefix before the first underscore matches the abbreviations in the comment block
     /// above, and it stays in the sent text: "OOC First".
     /// </summary>
     OOC_First,//First_run                            First_run
     OOC_Open,//Open                                   Open
     OOC_Close,//Close                                 Close
     DC_iOS_device_connect,//iOS_device_connect       iOS_device_connect
     DC_Android_device_connect,//Android_device_connect     Android_device_connect
     DC_Device_disconnect,//Device_disconnect         Device_disconnect
     DC_Switch,//Switch                               Switch
     DC_No_device_detected,//No_device_detected       No_device_detected
     ATTP_Click_homepage_transfer_button_to_start,//Click_homepage_transfer_button_to_start        Click_homepage_transfer_button_to_start
     ATTP_Click_transfer_button_to_start,//Click_transfer_button_to_start       Click_transfer_button_to_start
     ATTP_Click_apps_page_transfer_now_button,//Click_apps_page_transfer_now_button       Click_apps_page_transfer_now_button
     ATTP_Transfer_result,// Transfer result
     ATTC_Click_homepage_transfer_button_to_start,//Click_homepage_transfer_button_to_start        Click_homepage_transfer_button_to_start
     ATTC_Source_device_connected,//Source_device_connected                                          Source_device_connected
     ATTC_Click_transfer_button_to_start,//Click_transfer_button_to_start                 Click_transfer_button_to_start
     ATTC_Click_apps_page_transfer_now_button,//Click_apps_page_transfer_now_button       Click_apps_page_transfer_now_button
     ATTC_Transfer_result,//Transfer result
     ABR_Click_homepage_restore_button_to_start,//Click_homepage_restore_button_to_start       Click_homepage_restore_button_to_start  
     ABR_Click_backup_list_view_button,//Click_backup_list_view_button                       Click_backup_list_view_button
     ABR_Click_backup_list_delete_button,//Click_backup_list_delete_button                           Click_backup_list_delete_button
     ABR_Click_backup_apps_page_restore_button,//Click_backup_apps_page_restore_button                   Click_backup_apps_page_restore_button
     ABR_Click_backup_apps_page_view_button,//Click_backup_apps_page_view_button                       Click_backup_apps_page_view_button
     ABR_Click_backup_app_content_export_button,//Click_backup_app_content_export_button                   Click_backup_app_content_export_button
     ABR_Click_backup_app_content_print_button,//Click_backup_app_content_print_button                      Click_backup_app_content_print_button
     ABR_After_device_connected_Click_restore_button,//After_device_connected_Click_restore_button         After_device_connected_Click_restore_button
     ABR_Restore_result,// Restore result
     IBR_Click_homepage_restore_button_to_start,//Click_homepage_restore_button_to_start        Click_homepage_restore_button_to_start
     IBR_Click_backup_list_view_button,//Click_backup_list_view_button                       Click_backup_list_view_button
     IBR_Click_backup_list_delete_button,//Click_backup_list_delete_button                      Click_backup_list_delete_button
     IBR_Click_backup_apps_page_restore_button,//Click_backup_apps_page_restore_button            Click_backup_apps_page_restore_button
     IBR_Click_backup_apps_page_view_button,//Click_backup_apps_page_view_button                 Click_backup_apps_page_view_button
     IBR_Click_backup_app_content_export_button,//Click_backup_app_content_export_button             Click_backup_app_content_export_button
     IBR_Click_backup_app_content_print_button,//Click_backup_app_content_print_button              Click_backup_app_content_print_button
     IBR_After_device_connected_Click_restore_button,//After_device_connected_Click_restore_button   After_device_connected_Click_restore_button
     IBR_Restore_result,// Restore result
     WGBR_Click_homepage_restore_button_to_start,//Click_homepage_restore_button_to_start              Click_homepage_restore_button_to_start
     WGBR_Sign_in_to_your_Google_Account,//Click_signin_to_your_Google_account                         Click_signin_to_your_Google_account
     WGBR_Open_browser_authorize_Google_Account,//Open_browser_authorize_Google_account               Open_browser_authorize_Google_account
     WGBR_Loaded_whatsapp_backup_data,//Loaded_whatsapp_backup_data                                       Loaded_whatsapp_backup_data
     WGBR_Download_whatsapp_backup,//Download_whatsapp_backup                                           Download_whatsapp_backup
     WGBR_Click_whatsapp_backup_delete_button,//Click_whatsapp_backup_delete_button                    Click_whatsapp_backup_delete_button
     WGBR_WhatsApp_backup_detail_view_show,//WhatsApp_backup_detail_view_show                          WhatsApp_backup_detail_view_show
     WGBR_Click_WhatsApp_backup_media_export_button,//Click_WhatsApp_backup_media_export_button        Click_WhatsApp_backup_media_export_button
     WGBR_Click_WhatsApp_backup_media_button,//Click_WhatsApp_backup_media_button                      Click_WhatsApp_backup_media_button
     WGBR_Click_WhatsApp_backup_calls_button,//Click_WhatsApp_backup_calls_button                       Click_WhatsApp_backup_calls_button
     WGBR_Click_WhatsApp_backup_message_button,//Click_WhatsApp_backup_message_button                  Click_WhatsApp_backup_message_button
     WGBR_Decryption_key_has_been_obtained,//Decryption_key_has_been_obtained                           Decryption_key_has_been_obtained
     WGBR_WhatsApp_calls_data_view,//WhatsApp_calls_data_view                                           WhatsApp_calls_data_view
     WGBR_WhatsApp_message_data_view,//WhatsApp_message_data_view                                       WhatsApp_message_data_view
     WGBR_Click_whatsApp_calls_data_view_export_button,//Click_whatsApp_calls_data_view_export_button     Click_whatsApp_calls_data_view_export_button
     WGBR_Click_whatsApp_calls_data_view_print_button,//Click_whatsApp_calls_data_view_print_button       Click_whatsApp_calls_data_view_print_button
     WGBR_Click_whatsApp_message_data_view_export_button,//Click_whatsApp_message_data_view_export_button  Click_whatsApp_message_data_view_export_button
     WGBR_Click_whatsApp_message_data_view_print_button,//Click_whatsApp_message_data_view_print_button   Click_whatsApp_message_data_view_print_button
     WGBR_Click_whatsApp_restore_button,//Click_whatsApp_restore_button                                  Click_whatsApp_restore_button
     WGBR_WhatsApp_restore_result,// Restore result
     AB_Click_homepage_backup_button_to_start,//Click_homepage_backup_button_to_start             Click_homepage_backup_button_to_start
     AB_Click_back_up_button_to_start,//Click_back_up_button_to_start                             Click_back_up_button_to_start
     AB_Change_backup_path,//Change_backup_path                                                 Change_backup_path
     AB_Click_backup_apps_view_backup_button,//Click_backup_apps_view_backup_button             Click_backup_apps_view_backup_button
     AB_Apps_backup_result,// Backup result
     AI_Click_homepage_install_button_to_start,//Click_homepage_install_button_to_start           Click_homepage_install_button_to_start
     AI_Install_add_app_files,//Add_app_files  Add_app_files
     AI_Install_apps_result,// Install result
     APP_INS,//AppTrans: install button clicked on the home page (018)
     APP_INS_TRANSFER,//AppTrans: packages chosen for install (018)
     AppInstall,//AppTrans: install result (018)
     pv_ConnectAndroidPhone,//PhoneTrans: Android connect guide shown (056)
     pv_ConnectiOSPhone,//PhoneTrans: iOS connect guide shown (056)
     RestoreToDevice_Main_BackupDataBox_TryAnyunlock,//PhoneTrans: encrypted backup box, try unlock tool (056)
     RestoreToDevice_Main_BackupDataBox_Continue,//PhoneTrans: encrypted backup box, continue (056)
     BackupManager_Main_BackupDataBox_TryAnyunlock,
     BackupManager_Main_BackupDataBox_Continue,
     AppStart,//PhoneTrans: the program started (061)
     Exit,//PhoneTrans: the program closed (061)
     User_Center_Not_Loggin,//PhoneTrans: account button clicked (061)
     Trace_02,//PhoneTrans: activation window, create account (061)
     Trace_03,//PhoneTrans: activation window, activate (061)
     Trace_04,//PhoneTrans: activation window, forgot password (061)
     MenuCompareList_Advertise,//PhoneTrans: upgrade window opened from (061)
     Advertrise_Open,//PhoneTrans: upgrade window (061)
     Advertrise_Close,
     Advertrise_Buy,
     Advertrise_Activate,
     Harassment_Open,//PhoneTrans: trial-limit window (061)
     Harassment_Close,
     Harassment_Continue,
     Harassment_Buy,
     Harassment_Activate,
     Account_Center,//PhoneTrans: account window (061)
     Order,
     Upgrade,
     LogOut,
     Help,
     Device,
     Change_Password,
     // The restore module's screens (AppTrans.Module.Restore)
     AppDetail,
     AppTransRestoreAppDetailExport,
     AppTransRestoreResult,
     Click_TransferiOSDeviceAppData_Next,
     Click_TransferiTunesBackup_Next,
     ExportMedias,
     GoogleBackupList,
     ITunesRestore_Delete,
     ITunesRestore_View,
     On_Restore_AppT,
     On_Restore_Google,
     On_Restore_ITunes,
     Restore,
     WhatsAppRestoreComlpetion,
     WhatsApp_Call_Detail,
     WhatsApp_Call_Export,
     WhatsApp_Call_Print,
     WhatsApp_Chat_Detail,
     WhatsApp_Chat_Export,
     WhatsApp_Chat_Print,
     WhatsappRestore,
     iTunesRestoreAppDetailExport,
     iTunesRestoreResult,
 }

    public class TracingUserAction
    {
        private bool isInit = false;
        private static Dictionary<string, string> _mmapEnmuToCorrectName;
        private CategoryEnum _currCategoryEnum = CategoryEnum.None;
        private CategoryEnum _windowcurrCategoryEnum = CategoryEnum.None;
        /// <summary>
        /// getInstence creates this object on the first call and then keeps returning it;
        /// WrapGoogleMessage reads the category properties from it for cd2.
        /// </summary>
        private static TracingUserAction _instence = null;

        public static string CurrentLanguage { get; set; }

        public static string LastCacheLable { get; set; }

        public static CategoryEnum LastCategory { get; set; }

        public static EventAction LastEvent { get; set; }

        public static TracingUserAction getInstence()
        {
            if (_instence == null)
            {
                _instence = new TracingUserAction();
                return _instence;
            }
            else
            {
                return _instence;
            }
        }

        private NetworkInterface[] NetCardInfo()
        {
            return NetworkInterface.GetAllNetworkInterfaces();
        }

        /// <summary>
        /// Each interface that is up adds its address followed by '|', so splitting always leaves
        /// an empty last element. Two cards "A" and "B" give ["A", "B", ""], and no card up gives
        /// [""].
        /// </summary>
        private string[] GetMacString()
        {
            string cards = "";
            foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (card.OperationalStatus == OperationalStatus.Up)
                {
                    cards += card.GetPhysicalAddress().ToString() + "|";
                }
            }
            return cards.Split('|');
        }

        /// <summary>
        /// Split never returns null or an empty array, so macs[0] is always read. With no interface
        /// up the result is "".
        /// </summary>
        private string GetPhysicalAddress()
        {
            string mac = "";
            string[] macs = GetMacString();

            if (!(macs == null || macs.Length == 0))
            {
                mac = macs[0];
            }
            return mac;
        }

        /// <summary>
        /// Set by both enum-category overloads before each hit. cd2 uses it only when
        /// WindowcurrCategoryEnum is None, and it reads the value current when the worker thread
        /// builds the URL.
        /// </summary>
        public CategoryEnum CurrCategoryEnum
        {
            get
            {
                return _currCategoryEnum;
            }
            set
            {
                _currCategoryEnum = value;
            }
        }

        /// <summary>
        /// Not set anywhere in this class. When a caller sets it to something other than None, it
        /// takes precedence over CurrCategoryEnum for cd2 in every following hit.
        /// </summary>
        public CategoryEnum WindowcurrCategoryEnum
        {
            get
            {
                return _windowcurrCategoryEnum;
            }
            set
            {
                _windowcurrCategoryEnum = value;
            }
        }

        public string PlateStr { get; set; } = "";
        public string PositionStr { get; set; }="";
        public string StatusStr { get; set; } = "";
        public string FormatStr { get; set; } = "";
        private string _stopMsg = "{0} Stop";
        private string _errorMsg = "{0} Error";
        private string _clickMsg = "{0}";
        private string _switchMsg = "{0}";
        private string _switchCurrentPage = "DeviceView";

        public string SwitchCurrentPage
        {
            get
            {
                return _switchCurrentPage;
            }
            set
            {
                _switchCurrentPage = value;
            }
        }

        #region label

        /// <summary>
        /// Composite format templates: string.Format(_umsFailLab, "Timeout", 5) gives "Failed
        /// Reason: Timeout; ErrorCode: 5".
        /// </summary>
        public static string _umsSuccessLab { get; } = "Successfully";
        public static string _umsAutoRegisterLab { get; } = "License: {0}; Type: {1}";
        public static string _umsFailLab { get; } = "Failed Reason: {0}; ErrorCode: {1}";

        #endregion
        /// <summary>
        /// Reads the first active interface address but does not store it; only isInit changes.
        /// </summary>
        private void InitBaseInfo()
        {
            GetPhysicalAddress();
            isInit = true;
        }

        /// <summary>
        /// No hit is made if the category or action is None or the label is empty. Runs of
        /// semicolons are collapsed in passes: "a;;;;b" becomes "a;;b", then "a;b".
        /// </summary>
        public void CreateActionToAnayticsLibrary(CategoryEnum category, EventAction action, string categoryItem,Dictionary<string,string> customDimensions = null,bool ukase = false)
        {
            if (category == CategoryEnum.None || action == EventAction.None || String.IsNullOrEmpty(categoryItem))
            {
                return;
            }
            categoryItem = categoryItem.Trim();

            while (categoryItem.Contains(";;"))
            {
                categoryItem = categoryItem.Replace(";;", ";");
            }

            // Recorded before the hit is queued, so it also affects cd2 of hits from other calls
            // that are built after this point.
            CurrCategoryEnum = category;
            CommonCreateAction(category, action, categoryItem, customDimensions, ukase);
        }

        /// <summary>
        /// categoryItem defaults to "", but an empty label returns early, so a call that omits it
        /// sends nothing.
        /// </summary>
        public void CreateActionToAnayticsLibrary(CategoryEnum category, string action, string categoryItem = "", Dictionary<string, string> customDimensions = null, bool ukase = false)
        {
            if (category == CategoryEnum.None || string.IsNullOrEmpty(action) || String.IsNullOrEmpty(categoryItem))
            {
                return;
            }
            categoryItem = categoryItem.Trim();

            while (categoryItem.Contains(";;"))
            {
                categoryItem = categoryItem.Replace(";;", ";");
            }

            CurrCategoryEnum = category;

            CommonCreateAction(category, action, categoryItem, customDimensions, ukase);
        }

        /// <summary>
        /// Passes its arguments straight on: no checks, no trimming, and CurrCategoryEnum is left
        /// unchanged. A null action throws when FinalCommonCreateAction calls Replace on it.
        /// </summary>
        public void CreateActionToAnayticsLibrary(string category, string action, string categoryItem, Dictionary<string, string> customDimensions = null, bool ukase = false)
        {
            FinalCommonCreateAction(category, action, categoryItem, customDimensions, ukase);
        }

        private void CommonCreateAction(CategoryEnum category, EventAction action, string actionParms, Dictionary<string, string> customDimensions = null, bool ukase = false)
        {
            string strCategory = "undefinition event";
            string strAction = "";
            string strActionLable = "";
            if (category != CategoryEnum.None)
            {
                // Example: Device_Connect with DC_Switch gives category "Device Connect" and
                // action "DC Switch".
                strCategory = category.ToString().Replace("_", " ");
            }
            if (action != EventAction.None)
            {
                strAction = action.ToString().Replace("_", " ");
            }
            strActionLable = actionParms;
            FinalCommonCreateAction(strCategory, strAction, strActionLable,customDimensions,ukase);
        }

        private void CommonCreateAction(CategoryEnum category, string action, string actionParms, Dictionary<string, string> customDimensions = null, bool ukase = false)
        {
            if (String.IsNullOrEmpty(action))
                return;
            string strCategory = "undefinition event";
            string strAction = "";
            string strActionLable = "";
            if (category != CategoryEnum.None)
            {
                strCategory = category.ToString().Replace("_", " ");
            }

            strAction = action.Replace("_", " ");

            strActionLable = actionParms;
            FinalCommonCreateAction(strCategory, strAction, strActionLable, customDimensions, ukase);
        }

        /// <summary>
        /// Custom dimensions are copied first, so a custom key named ec, ea or el makes the Add
        /// calls below throw ArgumentException. When the category or action is empty, the hit is
        /// still sent with only the custom dimensions and the common fields.
        /// </summary>
        private void FinalCommonCreateAction(string eventCategory, string eventAction, string eventLable,Dictionary<string,string> customDimensions, bool ukase = false)
        {
            eventAction = eventAction.Replace("_", " ");

            var parmWithUrl = new Dictionary<string, string>();
            if(customDimensions!=null)
            {
                foreach (string key in customDimensions.Keys)
                {
                    parmWithUrl.Add(key, customDimensions[key]);
                }
            }
            if (!string.IsNullOrEmpty(eventCategory) && !string.IsNullOrEmpty(eventAction))
            {
                parmWithUrl.Add("ec", eventCategory);
                parmWithUrl.Add("ea", eventAction);
                if (!string.IsNullOrEmpty(eventLable))
                {
                    parmWithUrl.Add("el", TrimBackspace(eventLable));
                }
                else
                {
                    // "1" stands in for an empty label, so el= is never empty when ec and ea are
                    // present.
                    parmWithUrl.Add("el", "1");
                }
            }
            GoogleDataManger.CreateInstance().SendMessageToGoogleAnalytics(parmWithUrl, ukase, true);
        }

        /// <summary>
        /// Fullwidth colons and semicolons become ASCII, and one space on either side of each is
        /// removed: "Mode： A ；Size: 3" becomes "Mode:A;Size:3". Each Replace runs once, so "a  :b"
        /// keeps one space and becomes "a :b".
        /// </summary>
        private string TrimBackspace(string eventLable)
        {
            return eventLable.Replace("：", ":").Replace("；", ";").Replace("; ",";").Replace(" ;",";").Replace(": ",":").Replace(" :",":").Trim();
        }
    }

    public class UserAgent
    {
        private const string WindowsXP = "5.1";
        private const string Windows2003 = "5.2";
        private const string Windows7 = "6.1";
        private const string Windows8 = "6.2";
        private const string Windows10 = "10.0";
        private const string Windows2000 = "5.0";
        private const string WindowsVista = "6.0";
        /// <summary>
        /// Keys are "Major.Minor" strings as built from Environment.OSVersion; "Other" is used when
        /// the major version is below 5.
        /// </summary>
        Dictionary<string, string> winNTMap = new Dictionary<string, string>()
        {
            {"Other","Opera/9.80 (Windows NT 4.0)"},
            {"5.0","Opera/9.80 (Windows NT 5.0)"},
            {"5.1","Opera/9.80 (Windows NT 5.1)"},
            {"5.2","Opera/9.80 (Windows NT 5.2)"},
            {"6.1","Opera/9.80 (Windows NT 6.1)"},
            {"6.0","Opera/9.80 (Windows NT 6.0)"},
            {"6.2","Opera/9.80 (Windows NT 6.2)"},
            {"10.0","Opera/9.80 (Windows NT 10.0)"}
        };
        /// <summary>
        /// Example: Windows 7 reports 6.1 and gets "Opera/9.80 (Windows NT 6.1)". A version missing
        /// from the table, such as 6.3, gives "".
        /// </summary>
        public string GetUserAgent()
        {
            string ret = "";
            if (Environment.OSVersion.Version.Major < 5)
            {
                return winNTMap["Other"];
            }
            string version = Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor;
            // Environment.OSVersion reports 6.2 on later Windows releases unless the application
            // manifest declares them, so 6.2 is checked again through WMI.
            version = SupportWin10(version);
            if (winNTMap.ContainsKey(version))
            {
                return winNTMap[version];

            }
            return ret;
        }

        /// <summary>
        /// Returns a "Major.Minor" string such as "6.1". When the major version is below 5 it
        /// returns the "Other" table entry itself.
        /// </summary>
        public string GetWindowType()
        { 
            if (Environment.OSVersion.Version.Major < 5)
            {
                return winNTMap["Other"];
            }
            string version = Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor;
            version = SupportWin10(version);
            return version;
        }

        /// <summary>
        /// Only "6.2" is rechecked. A WMI Version such as "10.0.19041" has major 10 and turns the
        /// key into "10.0". A string that Version cannot parse is ignored, and the key stays "6.2".
        /// </summary>
        private string SupportWin10(string key)
        {
            if (key == Windows8)
            {
                string version = GetOSInfo("Version");
                if (!string.IsNullOrEmpty(version))
                {
                    try
                    {
                        Version v = new Version(version);
                        if (v.Major == 10)
                        {
                            key = Windows10;
                        }
                    }
                    catch { }
                }
            }
            return key;
        }

        /// <summary>
        /// Reads a property from the first Win32_OperatingSystem instance only. It returns "" when
        /// WMI fails, when no instance exists, or when the property is missing or null (its
        /// ToString then throws and is logged). Each object is disposed after it is read.
        /// </summary>
        public static string GetOSInfo(string key)
        {
            string ret = "";
            try
            {
                using (System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_OperatingSystem"))
                using (System.Management.ManagementObjectCollection moc = mc.GetInstances())
                if (moc != null)
                {
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        try
                        {
                            ret = mo[key].ToString();
                            break;
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError(string.Format("GetOSInfo {0} Exception:{1}", key, ex.ToString()));
                            break;
                        }
                        finally
                        {
                            mo.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("GetOSInfo {0} Exception:{1}", key, ex.ToString()));
            }
            return ret;
        }
    }
}
