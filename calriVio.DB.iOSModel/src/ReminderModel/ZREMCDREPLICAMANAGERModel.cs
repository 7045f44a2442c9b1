/*
 * Holds one row with an int ZVERSION, a string ZIDENTIFIER and a Byte[] payload. ZREMCDOBJECTModel
 * types its own ZIDENTIFIER as byte[].
 */
using System;

namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCDREPLICAMANAGERModel
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZVERSION { get; set; }
        public string ZIDENTIFIER { get; set; }
        public Byte[] ZMANAGERDATA { get; set; }
        
    }
}
