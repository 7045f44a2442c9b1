namespace calriVio.Core.Backup.Model
{
    /// <summary>The kind of a photo (PhotoModel.Type).</summary>
    public enum PhotoType
    {
        Other
    }
}
