/***********db source code**********************
CREATE TABLE ZWAJOINABLECALLEVENT (
    Z_PK INTEGER PRIMARY KEY,
    Z_ENT INTEGER,
    Z_OPT INTEGER,
    ZBYTESRECEIVED INTEGER,
    ZBYTESSENT INTEGER,
    ZCURRENTOUTCOME INTEGER,
    ZVIDEO INTEGER,
    ZDATE TIMESTAMP,
    ZDURATION FLOAT,
    ZCALLCREATORJIDSTRING VARCHAR,
    ZCALLIDSTRING VARCHAR,
    ZGROUPJIDSTRING VARCHAR
)
************************************************/

using System;

namespace calriVio.DB.WhatsApp.CallEntity
{
    /// <summary>
    /// Columns of the table shown above; nullable fields allow missing values.
    /// </summary>
    public class ZWAJOINABLECALLEVENT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        //Byte
        public int? ZBYTESRECEIVED { get; set; }
        //Byte
        public int? ZBYTESSENT { get; set; }
        //EndCallReason 0
        public int? ZCURRENTOUTCOME { get; set; }
        //0 1 
        public int? ZVIDEO { get; set; }
        /// <summary>
        /// Read as a double although the column is declared TIMESTAMP.
        /// </summary>
        public double? ZDATE { get; set; }
        //Second
        public float? ZDURATION { get; set; }
        //for JID Contacts
        public string ZCALLCREATORJIDSTRING { get; set; }
        //Call id
        public string ZCALLIDSTRING { get; set; }
        //for Group Chat
        public string ZGROUPJIDSTRING { get; set; }

    }
}
