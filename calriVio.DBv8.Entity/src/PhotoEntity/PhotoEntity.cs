/*
 * Mirrors a few photo-library tables: an adjustment record made of format, version and fingerprint
 * strings, and link tables that pair two required int columns. It also has the same Z_METADATA and
 * Z_PRIMARYKEY shapes used by the call and note classes. The numbered class and column names are
 * kept exactly as they stand.
 */
using System;

namespace calriVio.DBv8.Entity.PhotoEntity
{
    public partial class ZUNMANAGEDADJUSTMENT
    {
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZADJUSTMENTBASEIMAGEFORMAT{get;set;}

        public Nullable<int> ZASSETATTRIBUTES{get;set;}

        /// <summary>
        /// A nullable double, while ZADJUSTMENTFORMATVERSION is a string. Neither is parsed here.
        /// </summary>
        public Nullable<double> ZADJUSTMENTTIMESTAMP{get;set;}

        public string ZADJUSTMENTFORMATIDENTIFIER{get;set;}

        public string ZADJUSTMENTFORMATVERSION{get;set;}

        public string ZEDITORLOCALIZEDNAME{get;set;}

        public string ZOTHERADJUSTMENTSFINGERPRINT{get;set;}

        public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT{get;set;}

        public string ZUUID{get;set;}
    }

    public partial class Z_15ALBUMLISTS
    {
        /// <summary>
        /// Both link columns are required ints, while the Z_FOK column beside them is nullable.
        /// </summary>
        public int Z_15ALBUMS{get;set;}

        public int Z_3ALBUMLISTS{get;set;}

        public Nullable<int> Z_FOK_15ALBUMS{get;set;}
    }

    public partial class Z_16ASSETS
    {
        public int Z_16ALBUMS{get;set;}

        public int Z_23ASSETS{get;set;}

        public Nullable<int> Z_FOK_23ASSETS{get;set;}
    }

    public partial class Z_1KEYWORDS
    {
        /// <summary>
        /// Unlike the two link classes above, this one has no Z_FOK column, just two required ints.
        /// </summary>
        public int Z_1ASSETATTRIBUTES{get;set;}

        public int Z_26KEYWORDS{get;set;}
    }

    public partial class Z_METADATA
    {
        public int Z_VERSION{get;set;}

        public string Z_UUID{get;set;}

        /// <summary>
        /// Raw blob, left undecoded like the other Z_PLIST columns.
        /// </summary>
        public byte[] Z_PLIST{get;set;}
    }

    public partial class Z_PRIMARYKEY
    {
        public int Z_ENT{get;set;}

        public string Z_NAME{get;set;}

        public Nullable<int> Z_SUPER{get;set;}

        public Nullable<int> Z_MAX{get;set;}
    }

}
