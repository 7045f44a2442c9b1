/*
 * Row type pairing an integer lid_row_id with a display_name string.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class lid_display_name
    {
        public int lid_row_id { get; set; }
        public string display_name { get; set; }
    }
}
