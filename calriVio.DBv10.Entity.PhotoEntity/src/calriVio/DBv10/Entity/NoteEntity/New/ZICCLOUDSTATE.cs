/*
 * Maps one ZICCLOUDSTATE row for SqlSugar by class and property name. The version counters are
 * nullable integers, and ZLOCALVERSIONDATE is a raw double that is never converted to a date here.
 * ZCLOUDSYNCINGOBJECT and Z2_CLOUDSYNCINGOBJECT are separate integers, and neither loads another
 * row.
 */
using SqlSugar;
using System;

namespace calriVio.DBv10.Entity.NoteEntity.New
{
    public class ZICCLOUDSTATE
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZCURRENTLOCALVERSION { get; set; }           // INTEGER
        public Int64? ZINCLOUD { get; set; }           // INTEGER
        public Int64? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }           // INTEGER
        public Int64? ZCLOUDSYNCINGOBJECT { get; set; }           // INTEGER
        public Int64? Z2_CLOUDSYNCINGOBJECT { get; set; }           // INTEGER
        public double? ZLOCALVERSIONDATE { get; set; }           // TIMESTAMP
    }


}
