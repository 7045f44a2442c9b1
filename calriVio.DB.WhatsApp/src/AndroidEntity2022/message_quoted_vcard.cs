/*
 * Row holding one vcard string under its own _id and an optional message_row_id.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_vcard
    {
        public int _id { get; set; }
        public int? message_row_id { get; set; }
        public string vcard { get; set; }
    }
}
