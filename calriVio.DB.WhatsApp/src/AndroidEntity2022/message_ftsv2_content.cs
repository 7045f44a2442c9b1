/*
 * Content row whose c0, c1 and c2 prefixes number the three message_ftsv2 columns by position.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2_content
    {
        public int docid { get; set; }
        public object c0content { get; set; }
        public object c1fts_jid { get; set; }
        public object c2fts_namespace { get; set; }
    }
}
