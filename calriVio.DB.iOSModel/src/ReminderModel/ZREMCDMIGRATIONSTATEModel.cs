/*
 * Holds one migration-state row: four int? counters and states, a float ZTIMEELAPSED and a Byte[]
 * ZACCOUNTIDENTIFIER.
 */
using System;

namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCDMIGRATIONSTATEModel
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The counters are int?, so null stays distinct from a count of zero.
        /// </summary>
        public int? ZFAILURECOUNT { get; set; }
        public int? ZISTERMINATED { get; set; }
        public int? ZRETRYCOUNT { get; set; }
        public int? ZSTATE { get; set; }
        public float? ZTIMEELAPSED { get; set; }
        public Byte[] ZACCOUNTIDENTIFIER { get; set; }

    }
}
