/*
 * Names request kinds, splitting notes, photos and reminders into finer variants.
 */
namespace calriVio.Core.iCloudManage.Enums
{
    public enum RequestCloudEnum
    {
        Contact,
        Note,
        HighNote,
        HighPhoto,
        Photo,
        StartupReminder,
        CompletedReminder,
        Calendar,
        iCloudDriver,
        iCloudBackup,
        Account,
        Docws,
        Mail,
        Unknown,
        Reminder
    }
}
