namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// The reply to opening the app-settings page; only "code" is read.
    /// </summary>
    class OpenAppInfoResultData
    {
        public string message;
        public int code;
    }
}
