namespace calriVio.Core.Backup.Model.ManifestModel
{
    /// <summary>
    /// One extended property of a manifest file record (MBFileRecord.Properties). No reader of
    /// this model fills or reads them.
    /// </summary>
    public struct Property
    {
    }
}
