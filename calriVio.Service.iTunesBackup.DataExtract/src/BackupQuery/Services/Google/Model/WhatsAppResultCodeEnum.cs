namespace calriVio.Service.BackupQuery.Services.Google.Model
{
    /// <summary>
    /// Why reading a Google account's WhatsApp backups failed.
    /// </summary>
    public enum WhatsAppResultCodeEnum
    {
        /// <summary>Google blocks sign-in by other apps until the account is unlocked.</summary>
        GOOGLE_PROHIBITS_OTHER_APPS_LOGGING_IN,
        ACCOUNT_PASSWORD_ERROR,
        /// <summary>The account holds no WhatsApp backup.</summary>
        MISSING_BACKUP_FILE,
        TWO_STEP_VERIFICATION,
        NETWORK_NOT_AVAILABLE,
        INSIDE_ERROR
    }
}
