/*
 * Segment directory row with non-nullable level and idx, optional block bounds and a root blob. It
 * uses no SqlSugar attribute, so it has no using for SqlSugar.
 */
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2_segdir
    {
        public int level { get; set; }

        public int idx { get; set; }

        public int? start_block { get; set; }

        public int? leaves_end_block { get; set; }

        public int? end_block { get; set; }

        public byte[] root { get; set; }
    }
}
