/*
 * Join row linking one poll-vote add-on to one message_poll_option_id value.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_poll_vote_selected_option
    {
        public int _id { get; set; }
        public int? message_add_on_row_id { get; set; }
        public int? message_poll_option_id { get; set; }
    }
}
