namespace calriVio.Utilities.BuyLink
{
    /// <summary>
    /// The screen a purchase is started from.
    /// </summary>
    public enum BuyModelLinks
    {
        None,
        Link_None,
        MainLink,
        TransferFrom,
        TransferTo,
        doc_restore_apptrans,
        doc_restore_google,
        doc_restore_itunes,
        unkonwn,
    }
}
