/*
 * Per-document row pairing a docid with an opaque size blob.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2_docsize
    {
        public int docid { get; set; }
        public byte[] size { get; set; }
    }
}
