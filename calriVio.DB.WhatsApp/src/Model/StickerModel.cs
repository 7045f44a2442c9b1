namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// whatsapp sticker details
    /// </summary>
    public class StickerModel
    {
        /// <summary>
        /// ZWACDABSTRACTSTICKERPACK
        /// </summary>
        public string StickerGroup { get; set; }

        /// <summary>
        /// ZWACDSTICKER
        /// </summary>
        public string FileHash { get; set; }

        /// <summary>
        /// ZWACDSTICKER
        /// </summary>
        public string DevicePath { get; set; }
    }
}
