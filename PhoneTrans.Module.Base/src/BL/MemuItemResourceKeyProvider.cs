/*
 * Turns a MenuItemCategory into a pair of text keys through one static method that keeps no state,
 * so it can be called at any time and in any order. Each call runs a switch over the category and
 * returns the pair set by the matching case. A category without a case throws instead of returning
 * a pair.
 */
using PhoneTrans.Enums.DeviceData;
using System;

namespace PhoneTrans.Module.Base.BL
{
    /// <summary>
    /// Has only a static member and no instance state, so it is never constructed to be used.
    /// </summary>
    public class MemuItemResourceKeyProvider
    {
        /// <summary>
        /// Returns a named tuple, so callers can read cnMenuResourceKey and enMenuResourceKey by
        /// name or deconstruct them into two variables; each case sets both keys in one assignment,
        /// never one without the other.
        /// </summary>
        public static (string cnMenuResourceKey, string enMenuResourceKey) GetItemResourceKey(MenuItemCategory menuItemCategory)
        {
            (string cnMenuResourceKey, string enMenuResourceKey) source = ("", "");
            switch (menuItemCategory)
            {
                // Cases are independent and need no order; a new category needs a case of its own,
                // since any value without one falls to the default and throws.
                case MenuItemCategory.Apps:
                    source = ("backup_data_app", "BackupData_App");
                    break;
                case MenuItemCategory.Music:
                    source = ("backup_data_music", "BackupData_Music");
                    break;
                case MenuItemCategory.CalendarAndReminders:
                    source = ("backup_dta_calendar", "BackupData_Calendar");
                    break;
                case MenuItemCategory.CallLog:
                    source = ("backup_dta_call_history", "BackupData_CallHistory");
                    break;
                case MenuItemCategory.Contact:
                    source = ("backup_data_contacts", "BackupData_Contacts");
                    break;
                case MenuItemCategory.Documents:
                    source = ("backup_data_document", "BackupData_Document");
                    break;
                // This first key is the same one Apps uses, so both categories resolve to one
                // first text while their second keys stay distinct.
                case MenuItemCategory.ApkFiles:
                    source = ("backup_data_app", "BackupData_ApkFiles");
                    break;
                case MenuItemCategory.ZipFiles:
                    source = ("backup_data_zip_files", "BackupData_ZipFiles");
                    break;
                case MenuItemCategory.Books:
                    source = ("backup_data_books", "BackupData_Books");
                    break;
                case MenuItemCategory.Photo:
                    source = ("backup_data_photos", "BackupData_Photos");
                    break;
                case MenuItemCategory.Ringtone:
                    source = ("backup_data_ringtone", "BackupData_Ringtone");
                    break;
                case MenuItemCategory.Sms:
                    source = ("backup_data_message", "BackupData_Message");
                    break;
                case MenuItemCategory.Video:
                    source = ("backup_data_videos", "BackupData_Videos");
                    break;
                case MenuItemCategory.Podcasts:
                    source = ("backup_data_podcasts", "BackupData_Podcasts");
                    break;
                case MenuItemCategory.Notes:
                    source = ("backup_data_notes", "BackupData_Notes");
                    break;
                case MenuItemCategory.Bookmarks:
                    source = ("backup_data_bookmarks", "BackupData_Bookmarks");
                    break;
                case MenuItemCategory.SafariHistory:
                    source = ("backup_data_safari_history", "BackupData_SafariHistory");
                    break;
                case MenuItemCategory.AudioBooks:
                    source = ("backup_data_audiobooks", "BackupData_AudioBooks");
                    break;
                case MenuItemCategory.VoiceMemos:
                    source = ("backup_data_voice_memos", "BackupData_VoiceMemos");
                    break;
                case MenuItemCategory.VoiceMail:
                    source = ("backup_data_voice_mail", "BackupData_VoiceMail");
                    break;
                case MenuItemCategory.Reminders:
                    source = ("backup_data_data_alarm", "BackupData_Reminders");
                    break;
                case MenuItemCategory.Wallpaper:
                    source = ("backup_data_wallpaper", "BackupData_Wallpaper");
                    break;
                case MenuItemCategory.Alarm:
                    // Alarm and Reminders share this first key, so only the second key tells them
                    // apart.
                    source = ("backup_data_data_alarm", "BackupData_Alarm");
                    break;
                case MenuItemCategory.Keychain:
                    source = ("backup_data_keychain", "BackupData_Keychain");
                    break;
                case MenuItemCategory.HomeScreenArrangement:
                    source = ("backup_data_data_home_screen_arrangem", "BackupData_HomeScreenArrangement");
                    break;
                case MenuItemCategory.KeychainAppData:
                    source = ("backup_data_app_data", "BackupData_Keychain_AppData");
                    break;
                case MenuItemCategory.KeychainSavedPasswords:
                    source = ("backup_data_saved_passwords", "BackupData_Keychain_SavedPasswords");
                    break;
                case MenuItemCategory.HealthData:
                    source = ("backup_data_health_data", "BackupData_HealthData");
                    break;
                case MenuItemCategory.WIFISetting:
                    // Unlike the other second keys this one contains a hyphen, and a lookup must
                    // match it character for character.
                    source = ("backup_data_wi_fi_settings", "BackupData_Wi-FiSettings");
                    break;
                case MenuItemCategory.WebSiteHistory:
                    source = ("backup_data_website_history", "BackupData_WebsiteHistory");
                    break;
                case MenuItemCategory.OtherSetting:
                    source = ("backup_data_others", "BackupData_OtherSetting");
                    break;
                case MenuItemCategory.OtherJavaFiles:
                    source = ("backup_data_other_data", "BackupData_OtherData");
                    break;
                case MenuItemCategory.ContactsBlacklist:
                    source = ("backup_data_contacts_blacklist", "BackupData_ContactsBlacklist");
                    break;
                case MenuItemCategory.GroupSMS:
                    source = ("backup_data_group_sms", "BackupData_Group_SMS");
                    break;
                case MenuItemCategory.SystemNotifications:
                    source = ("backup_data_system_notifications", "BackupData_System_Notifications");
                    break;
                // Any category without a case ends here, including an integer cast to
                // MenuItemCategory that matches no member, and NotImplementedException is thrown;
                // callers must pass only listed categories or catch it.
                default:
                    throw new NotImplementedException();
            }
            // Reached only after a case has set the pair; for example, Sms returns
            // ("backup_data_message", "BackupData_Message").
            return source;
        }
    }
}
