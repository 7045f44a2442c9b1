/*
 * Holds one face-group row as plain properties: ZKEYFACE and ZASSOCIATEDPERSON refer to other rows
 * by number, and ZUNNAMEDFACECOUNT is a stored count that is not computed from any faces here.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZDETECTEDFACEGROUPModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZPERSONBUILDERSTATE { get; set; }

        public long? ZUNNAMEDFACECOUNT { get; set; }

        public long? ZASSOCIATEDPERSON { get; set; }

        public long? ZKEYFACE { get; set; }

        public string ZUUID { get; set; }
    }
}
