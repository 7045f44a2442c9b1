namespace calriVio.Core.Backup.Model
{
    /// <summary>The kind of an attachment's file (AttachDetailModel.AttachmentMenu).</summary>
    public enum AttachmentType
    {
        File
    }
}
