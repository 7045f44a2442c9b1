namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// The first four members take default values 0 to 3 in declaration order; reordering them
    /// changes those values.
    /// </summary>
    public enum Flags
    {
        FaceImage,
        Contacts,
        Video,
        Normal,

        // Bits of a transferred message (WAMessage.Flags), combined with |.
        FromMe = 0x10,
        StanzaID = 0x20,
        IsOutgoingMessage = 0x40,
        IsIncomingMessage = 0x80,
        IsDeletedMessage = 0x100,
        KnownMessageSchemaFlag = 0x200,
        HasMediaAttachmentFlag = 0x400,
        HasNoUrlFlag = 0x800,
        GroupChatInfoAddedFlag = 0x1000,
        HasQuotedMessageFlag = 0x2000,
        UnknownToChk_0x20000Flag = 0x20000
    }
}
