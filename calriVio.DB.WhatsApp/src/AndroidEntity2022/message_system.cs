/*
 * Per-message row holding a non-nullable integer action_type.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system
    {
        public int message_row_id { get; set; }
        public int action_type { get; set; }
    }
}
