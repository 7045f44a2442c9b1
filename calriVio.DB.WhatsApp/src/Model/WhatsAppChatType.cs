namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// Kinds of chat, as ChatSessionModel.SessionType (ZWACHATSESSION.ZSESSIONTYPE) holds them: a
    /// chat with one person, a group, a chat with a business account.
    /// </summary>
    public enum WhatsAppChatType
    {
        Friend = 0,
        Group = 1,
        BizFriend = 2,
    }
}
