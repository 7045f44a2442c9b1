/*
 * Row type for a path with a nullable ref_count and an integer _id.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class media_refs
    {
        public int _id { get; set; }
        public string path { get; set; }
        public int? ref_count { get; set; }
    }
}
