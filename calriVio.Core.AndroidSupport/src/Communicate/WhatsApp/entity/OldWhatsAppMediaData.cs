namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// A media record from the older media-list endpoint.
    /// </summary>
    public class OldWhatsAppMediaData
    {
        public int _id;
        public string thumb_image;
        public string hexMediaKey;
        public string path;
    }
}
