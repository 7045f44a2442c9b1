namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp
{
    /// <summary>
    /// The codes of HttpWhatsApp.CheckWhatsAppInstall that mean the chat app is on the phone:
    /// 1 a non-official build, 2 the official one (-1 the request failed, 0 not installed).
    /// </summary>
    public enum WhatsAppInstallStatus
    {
        WhatsAppVersionNumberIsNotSupported = 1,
        WhatsAppIsInstall = 2
    }
}
