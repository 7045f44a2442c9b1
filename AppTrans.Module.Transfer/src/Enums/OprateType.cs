namespace AppTrans.Module.Transfer.Enums
{
    /// <summary>
    /// The device operation that failed, named in the failure text.
    /// </summary>
    public enum OprateType
    {
        Backup,
        Restore
    }
}
