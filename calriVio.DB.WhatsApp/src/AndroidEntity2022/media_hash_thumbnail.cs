/*
 * Row type pairing a media_hash string with raw thumbnail bytes.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class media_hash_thumbnail
    {
        public string media_hash { get; set; }
        public byte[] thumbnail { get; set; }
    }
}
