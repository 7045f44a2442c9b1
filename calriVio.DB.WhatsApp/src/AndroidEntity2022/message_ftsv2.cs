/*
 * Full-text row whose three columns are typed object, so each one keeps whatever value type the
 * reader returns.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ftsv2
    {
        public object content { get; set; }
        public object fts_jid { get; set; }
        public object fts_namespace { get; set; }
    }
}
