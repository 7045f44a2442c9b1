/*
 * Maps one uniform-type-identifier row: the required Z_PK, three nullable conforms-to flags stored
 * as longs, and the identifier text in ZIDENTIFIER.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// The three flags are independent, so one row may have several set or all null; nothing here
    /// picks one.
    /// </summary>
    public class ZUNIFORMTYPEIDENTIFIERModel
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
        //     ZCONFORMSTOIMAGE
        public long? ZCONFORMSTOIMAGE { get; set; }
        //
        // Summary:
        //     ZCONFORMSTOMOVIE
        public long? ZCONFORMSTOMOVIE { get; set; }
        //
        // Summary:
        //     ZCONFORMSTORAWIMAGE
        public long? ZCONFORMSTORAWIMAGE { get; set; }
        //
        // Summary:
        //     ZIDENTIFIER
        public string ZIDENTIFIER { get; set; }
    }
}
