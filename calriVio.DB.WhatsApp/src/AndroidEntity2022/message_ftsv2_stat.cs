/*
 * Row pairing an integer id with an opaque value blob.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2_stat
    {
        public int id { get; set; }
        public byte[] value { get; set; }
    }
}
