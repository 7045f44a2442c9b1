/*
 * Holds one face-crop row: numeric state codes, numeric links to the asset, face and person, and
 * the crop's ZRESOURCEDATA as raw bytes that are not decoded here.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZFACECROPModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZCLOUDDELETESTATE { get; set; }

        public long? ZCLOUDLOCALSTATE { get; set; }

        public long? ZCLOUDTYPE { get; set; }

        public long? ZSTATE { get; set; }

        public long? ZTYPE { get; set; }

        public long? ZASSET { get; set; }

        public long? ZFACE { get; set; }

        public long? ZPERSON { get; set; }

        /// <summary>
        /// This refers to a person by UUID string, while ZPERSON above uses a numeric key, so the
        /// two are matched in different ways.
        /// </summary>
        public string ZINVALIDMERGECANDIDATEPERSONUUID { get; set; }

        public string ZUUID { get; set; }

        public byte[] ZRESOURCEDATA { get; set; }
    }
}
