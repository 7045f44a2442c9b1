/*
 * Names the kinds of cloud data handled, including Unknown and ReminderGroup.
 */
namespace calriVio.Core.iCloudManage.Enums
{
    public enum CloudEnum
    {
        Contact,
        Note,
        Photo,
        PhotoVideo,
        Reminder,
        Calendar,
        iCloudDriver,
        iCloudBackup,
        Account,
        Docws,
        Mail,
        Unknown,
        ReminderGroup

    }
}
