/*
 * Row pairing an integer blockid with a raw block blob.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2_segments
    {
        public int blockid { get; set; }
        public byte[] block { get; set; }
    }
}
