/*
 * Backup data kinds as combinable bit flags.
 */
using System;

namespace AppTrans.Interactive.Enums.Backup
{
    [Flags]
    public enum BackupDataEnum
    {
        Message = 1 << 0,
        Contacts = 1 << 1,
        Notes = 1 << 2,
        CallHistory = 1 << 3,
        Calendar = 1 << 4,
        VoiceMail = 1 << 5,
        Bookmarks = 1 << 6,
        SystemDatas = 1 << 7,
        CameraRoll = 1 << 8,
        App = 1 << 9,
        Reminder = 1 << 10,
        SafariHistory = 1 << 11,
        /// <summary>
        /// Highest bit is 4096; no member is 0, so an empty selection has no name.
        /// </summary>
        Alarm = 1 << 12,
    }
}
