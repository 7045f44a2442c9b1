/*
 * One poll option with a name, an option_sha256 string and an optional vote_total, identified by
 * its _id.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_poll_option
    {
        public int _id { get; set; }
        public int? message_row_id { get; set; }
        public string option_sha256 { get; set; }
        public string option_name { get; set; }
        public int? vote_total { get; set; }
    }
}
