namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>The kind of an app's file (AppFileModel.FileType).</summary>
    public enum AppType
    {
        Other
    }
}
