/*
 * Row recording an optional count against a message_row_id.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_media_vcard_count
    {
        public int _id { get; set; }
        public int? message_row_id { get; set; }
        public int? count { get; set; }
    }
}
