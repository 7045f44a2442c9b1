/*
 * Holds one tracking-state row with int keys, a double date, two strings and a byte array.
 * ZACCOUNTIDENTIFIER is a string here but Byte[] in ZREMCDMIGRATIONSTATEModel.
 */
using System;

namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCDCHANGETRACKINGSTATEModel
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public double? ZLASTCONSUMEDDATE { get; set; }
        public string ZACCOUNTIDENTIFIER { get; set; }
        public string ZCLIENTNAME { get; set; }
        public Byte[] ZLASTCONSUMEDCHANGETOKENDATA { get; set; }

    }
}
