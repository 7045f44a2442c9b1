namespace calriVio.Cloud.iCloudManage.Enums
{
    /// <summary>
    /// Cloud provider an account belongs to.
    /// </summary>
    public enum CloudTypeEnum
    {
        iCloud,
        Google
    }
}
