/*
 * Errors that the device operations (backup, restore) report to the screens. The backup errors
 * follow OFFSET_BACKUP; a number that a backup service reports and that names no member is kept
 * as its number.
 */
namespace calriVio.Core.ErrorCode
{
    public enum OperationErrorCode
    {
        PathTooLong = 1,

        /// <summary>
        /// A transfer's code until the transfer sets another (PhoneTrans.Module.Base ParametersBase).
        /// </summary>
        User_Operation,

        OFFSET_BACKUP = 1000,

        BACKUP_FAILED,

        BACKUP_CREATE_INFO_FAILED,

        NO_DATA_TO_BACKUP,

        BACKUP_RESTORE_Failed_Password,

        BACKUP_RESTORE_Failed_WrongPassword,

        // The iOS transfer's media sync (PhoneTrans.Transmission): data of the wrong kind, a failed import and the
        // sync's parameter errors.
        IOS_Transfer_Sync_DataTypeError = 2000,
        IOS_Transfer_Sync_Import_Failed,
        IOS_Transfer_Sync_ParamError,
        IOS_Transfer_Sync_Android_ParamError,

        // The restore to an iPhone (PhoneTrans.RestoreiOS): a failure of the run itself, the device gone, and the
        // device's sync service not started after the restore.
        CommonError = 2100,
        DeviceService_ServerDisconnect,
        DEVICE_START_ATH_ERROR,
    }

    /// <summary>
    /// Codes that a restore reports when the backup's password is wrong, and when it is wrong for
    /// the last allowed time.
    /// </summary>
    public static class ErrorCodeDefault
    {
        public const int Failed_BACKUP_Password = -820;

        public const int Failed_BACKUP_WrongPassword = -821;
    }
}
