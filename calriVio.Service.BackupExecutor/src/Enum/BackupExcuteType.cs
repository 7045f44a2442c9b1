/*
 * How BackupOrRestoreDevice runs a backup or restore: through the device's backup service
 * (ByService) or through an outside backup program (ByEXE). Callers name what the run is for
 * (Backup, Restore, AppData, BackupIphone, Full); each of those runs through the device's backup service.
 */
namespace calriVio.Service.BackupExecutor.Enum
{
    public enum BackupExcuteType
    {
        ByService,
        ByEXE,
        Backup = ByService,
        Restore = ByService,
        AppData = ByService,
        BackupIphone = ByService,
        Full = ByService
    }
}
