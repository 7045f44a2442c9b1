namespace calriVio.Utilities.Config
{
    /// <summary>
    /// The values inside a section of the settings file.
    /// </summary>
    public enum CSecondNodeKey
    {
        APPTRANS_BACKUP_PATH,
        AppDataTransBackupPath,
        Apply,
        BackupPath,
        CheckForUpdates,
        CurCulture,
        CurLanguage,
        CurrentLanguage,
        DocForDevicePath,
        EmailAddress,
        IsSkipThisTime,
        IsUpdate,
        Language,
        LastAppUnhandledException,
        SerialNumber,
        SkipThisTimeVersion,
        SkippedVersion,
        Theme_AncillarySetting_Country,
        UserName,
        UserSetLanguage,
        Update_Skip,
        Update_SkipVersion,
    }
}
