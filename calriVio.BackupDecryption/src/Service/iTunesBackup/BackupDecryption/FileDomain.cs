namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    /// <summary>
    /// Domains of the files of a backup; DecryptByDomain takes a name as a domain prefix
    /// (AppDomain also selects AppDomain-com.example).
    /// </summary>
    public enum FileDomain
    {
        AppDomain,
        HomeDomain,
        CameraRollDomain,
        MediaDomain,
        SystemPreferencesDomain,
    }
}
