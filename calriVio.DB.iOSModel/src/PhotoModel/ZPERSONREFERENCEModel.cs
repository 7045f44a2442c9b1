/*
 * Holds one person-reference row: the required Z_PK, the nullable keys ZASSETATTRIBUTES and
 * ZPERSON, the ZPERSONUUID string and ZPERSONDATA as undecoded bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZPERSON and ZPERSONUUID are stored independently, so nothing keeps them pointing at the same
    /// person.
    /// </summary>
    public class ZPERSONREFERENCEModel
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
        //     ZASSETATTRIBUTES
        public long? ZASSETATTRIBUTES { get; set; }
        //
        // Summary:
        //     ZPERSON
        public long? ZPERSON { get; set; }
        //
        // Summary:
        //     ZPERSONUUID
        public string ZPERSONUUID { get; set; }
        //
        // Summary:
        //     ZPERSONDATA
        public byte[] ZPERSONDATA { get; set; }
    }
}
