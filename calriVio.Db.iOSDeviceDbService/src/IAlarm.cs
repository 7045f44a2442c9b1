namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// The alarm store is a plist file, so its reader only hands back the file's path.
    /// </summary>
    public interface IAlarm : IDBBase
    {
        string GetPath();
    }
}
