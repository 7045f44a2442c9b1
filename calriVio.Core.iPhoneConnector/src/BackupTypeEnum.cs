/*
 * What a device backup or restore (MobileBackupService) covers: the whole device, or the data of
 * apps only (WhatsApp's, or the apps a transfer backed up), which is restored over the device's
 * own data without its system files or settings.
 */
namespace calriVio.Core.iPhoneConnector
{
    public enum BackupTypeEnum
    {
        ALL,
        Whatsapp,
        Backup
    }
}
