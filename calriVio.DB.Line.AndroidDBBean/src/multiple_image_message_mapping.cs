/*
 * SqlSugar entity linking a local message number to string group and chat ids; only uploading_id
 * may be NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class multiple_image_message_mapping
    {
        public multiple_image_message_mapping() { }
        public int local_message_id { get; set; }
        public string group_id { get; set; }
        public int? uploading_id { get; set; }
        public string chat_id { get; set; }
    }
}
