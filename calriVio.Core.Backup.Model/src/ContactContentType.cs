namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// The kind of a contact detail line (ContactDetailModel.ContentType). The readers name the
    /// kinds in several words: the backup's address book (Phone, Email, Address, Related,
    /// IMService, URL, Date), the transfer (Website, IM) and the iCloud and Google contact tables
    /// (PhoneNumber, EmailAddress, Url, RelatedName, IMId, DateTime). Each such word stands for
    /// the same kind, so all of them look up the same tables.
    /// </summary>
    public enum ContactContentType
    {
        Phone,
        PhoneNumber = Phone,
        Email,
        EmailAddress = Email,
        Address,
        URL,
        Url = URL,
        Website = URL,
        IM,
        IMId = IM,
        IMService = IM,
        Related,
        RelatedName = Related,
        Date,
        DateTime = Date
    }
}
