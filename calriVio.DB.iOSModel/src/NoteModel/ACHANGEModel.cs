/*
 * Holds one change-log row for notes: required Z_PK, nullable change type, entity, entity key and
 * transaction id, and ZCOLUMNS as undecoded bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.NoteModel
{
    /// <summary>
    /// ZENTITY and ZENTITYPK are separate numbers, so finding the changed row takes both; nothing
    /// here looks it up.
    /// </summary>
    public class ACHANGEModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZCHANGETYPE
        public long? ZCHANGETYPE { get; set; }
        //
        // Summary:
        //     ZENTITY
        public long? ZENTITY { get; set; }
        //
        // Summary:
        //     ZENTITYPK
        public long? ZENTITYPK { get; set; }
        //
        // Summary:
        //     ZTRANSACTIONID
        public long? ZTRANSACTIONID { get; set; }
        //
        // Summary:
        //     ZCOLUMNS
        public byte[] ZCOLUMNS { get; set; }
    }
}
