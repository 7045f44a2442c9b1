/*
 * What MobileBackupService.MobileBackup2 runs: a backup of the device or a restore to it.
 */
namespace calriVio.Core.iPhoneConnector
{
    public enum ExcuteEnum
    {
        EXCUTE_BACKUP,
        EXCUTE_RESTORE
    }
}
