/***********db source code**********************
CREATE TABLE ZWAJOINABLECALLEVENTPARTICIPANT (
    Z_PK INTEGER PRIMARY KEY,
    Z_ENT INTEGER,
    Z_OPT INTEGER,
    ZJOINED INTEGER,
    Z4PARTICIPANTS INTEGER,
    Z_FOK_4PARTICIPANTS INTEGER,
    ZJIDSTRING VARCHAR
)
************************************************/



namespace calriVio.DB.WhatsApp.CallEntity
{
    /// <summary>
    /// Columns of the table shown above.
    /// </summary>
    public class ZWAJOINABLECALLEVENTPARTICIPANT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZJOINED { get; set; }
        /// <summary>
        /// Used as a link to a call event row.
        /// </summary>
        public int? Z4PARTICIPANTS { get; set; }
        public int? Z_FOK_4PARTICIPANTS { get; set; }
        public string ZJIDSTRING { get; set; }
    }
}
