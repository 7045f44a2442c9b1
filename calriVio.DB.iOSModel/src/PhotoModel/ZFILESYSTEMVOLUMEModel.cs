/*
 * Holds one volume row with a name and two UUID strings, as plain properties with no checks.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZFILESYSTEMVOLUMEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public string ZNAME { get; set; }

        public string ZUUID { get; set; }

        public string ZVOLUMEUUIDSTRING { get; set; }
    }
}
