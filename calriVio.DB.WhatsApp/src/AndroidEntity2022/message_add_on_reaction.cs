/*
 * Reaction extension of an add-on row, holding reaction text and an optional sender_timestamp.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_reaction
    {
        public int message_add_on_row_id { get; set; }
        public string reaction { get; set; }
        public int? sender_timestamp { get; set; }
    }
}
