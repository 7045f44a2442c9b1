namespace calriVio.Utilities.PTApplication
{
    /// <summary>
    /// Where a transfer item failed or was skipped; each recorded result carries one of these.
    /// </summary>
    public enum TransmissionType
    {
        App,
        AppStore,
        AppStoreData,
        AppStoreLogin,
        AppTrans,
        AppleTransferToPhone,
        App_Android_Install,
        App_LocalPath,
        App_Unzip,
        App_iOS_Export,
        BOOK,
        Backup,
        BrowserBookmarks,
        Convert,
        DATA_BACKUP_TO_DEVICE,
        DataImport,
        DataTransfer,
        Delete,
        Device,
        Download,
        EnumTransmissionType_2,
        ExportToPC,
        ImportDevice,
        MediaImport,
        PhoneToComputer,
        PhoneTransferToPhone,
        RecordWhatsApp_Auth,
        Restore_General_Error,
        SMS,
        Safari,
        ToDevice,
        Transfer_BackupApp_Local,
        Transfer_BackupData_Local,
        UBackupData,
        USaveData,
        VoiceMail,
        iCloud,
        iPhone_ReadData_4_Export,
    }
}
