namespace AppTrans.Module.Transfer.Enums
{
    /// <summary>
    /// What a phone-to-phone transfer moves: the chosen apps, or the WhatsApp chats.
    /// </summary>
    public enum AppMode
    {
        OtherApp,
        WhatsApp
    }
}
