/*
 * Marks data kinds for backup as bit flags that combine, so Message | Contacts is 3. No member is
 * zero, so an empty set has no name.
 */
using System;

namespace PhoneTrans.Enums.Backup
{
    [Flags]
    public enum BackupDataEnum
    {
        Message = 1,
        Contacts = 2,
        Notes = 4,
        CallHistory = 8,
        Calendar = 16,
        VoiceMail = 32,
        Bookmarks = 64,
        SystemDatas = 128,
        CameraRoll = 256,
        App = 512,
        Reminder = 1024,
        SafariHistory = 2048,
        Alarm = 4096,

        // The names the clone / merge builder (calriVio.Core.CloneMerge) selects categories by.
        Calendars = Calendar,
        Bookmark = Bookmarks,
        AppDocument = App,
    }
}
