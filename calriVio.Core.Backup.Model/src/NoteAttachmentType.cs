namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// The kind of a note attachment (NoteAttachment.AttachmentType). No reader sets one, so an
    /// attachment keeps the value 0.
    /// </summary>
    public enum NoteAttachmentType
    {
    }
}
