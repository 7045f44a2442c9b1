namespace AppTrans.Interactive.Enums
{
    /// <summary>
    /// The language dictionary's keys that the view models name in code (AppTrans.Module.Backup's backup pages);
    /// each constant is its own key.
    /// </summary>
    public static class LanguageKeys
    {
        public const string B_Main_Title = "B_Main_Title";
        public const string CommonButton_Cancel = "CommonButton_Cancel";
        public const string PT_Ok_Button = "PT_Ok_Button";
        public const string Reason_Cancelled = "Reason_Cancelled";
        public const string Result_Backup_Complete_Title = "Result_Backup_Complete_Title";
        public const string Result_Backup_Failed_Title = "Result_Backup_Failed_Title";
        public const string Result_Backup_Success_Title = "Result_Backup_Success_Title";
        public const string Transfer_BackupApp_Title = "Transfer_BackupApp_Title";
        public const string Transfer_BackupData_Title = "Transfer_BackupData_Title";
        public const string Transfer_DownloadApp_Title = "Transfer_DownloadApp_Title";
        public const string Transfer_DownloadingApp_SubTitle = "Transfer_DownloadingApp_SubTitle";
        public const string Transfer_ExtractData_Title = "Transfer_ExtractData_Title";
        public const string Transfer_Step_BackupApp = "Transfer_Step_BackupApp";
        public const string Transfer_StopTransfer_Title = "Transfer_StopTransfer_Title";
        public const string Transfer_Warning_BackupTip = "Transfer_Warning_BackupTip";
    }
}
