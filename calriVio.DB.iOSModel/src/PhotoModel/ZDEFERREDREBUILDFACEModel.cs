/*
 * Holds one row describing a face to be rebuilt, as plain properties. Unlike ZDETECTEDFACEModel,
 * it refers to the asset, person and face by UUID strings instead of numeric row keys, so joining
 * it to other rows means matching text.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZDEFERREDREBUILDFACEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZCLOUDNAMESOURCE { get; set; }

        public long? ZCLUSTERREJECTED { get; set; }

        public long? ZFACEALGORITHMVERSION { get; set; }

        /// <summary>
        /// Flags such as this one are kept as nullable long, not bool, so the stored number reaches
        /// callers unchanged.
        /// </summary>
        public long? ZHIDDEN { get; set; }

        public long? ZMANUAL { get; set; }

        public long? ZNAMESOURCE { get; set; }

        public long? ZREJECTED { get; set; }

        public long? ZREPRESENTATIVE { get; set; }

        public Double? ZCENTERX { get; set; }

        public Double? ZCENTERY { get; set; }

        public Double? ZSIZE { get; set; }

        public string ZASSETCLOUDGUID { get; set; }

        public string ZASSETUUID { get; set; }

        public string ZPERSONUUID { get; set; }

        public string ZUUID { get; set; }

        public string ZFACEUUID { get; set; }
    }
}
