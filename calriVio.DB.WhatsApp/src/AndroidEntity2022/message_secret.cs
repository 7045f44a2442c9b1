/*
 * Per-message row holding a secret blob.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_secret
    {
        public int message_row_id { get; set; }
        /// <summary>
        /// C# does not allow a member to have the same name as its class, so the message_secret
        /// column is mapped here by name.
        /// </summary>
        [SugarColumn(ColumnName = "message_secret")]
        public byte[] secret { get; set; }
    }
}
