/*
 * Holds one row of extra per-asset attributes as auto-properties, with no behaviour or validation.
 * Z_PK is the only non-nullable member. Every other number is int?, so an absent value stays null
 * rather than turning into 0. Strings and byte arrays are reference types and default to null as
 * well.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZADDITIONALASSETATTRIBUTES
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        public int? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        /// <summary>
        /// The four embedded-thumbnail numbers are stored independently, and no member relates
        /// offset, length, height and width to one another.
        /// </summary>
        public int? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        public int? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        public int? ZEXTERNALUSAGEINTENT { get; set; }
        public int? ZLOCATIONHASH { get; set; }
        /// <summary>
        /// ZORIGINALFILESIZE is a 32-bit int?, so its largest value is 2,147,483,647.
        /// </summary>
        public int? ZORIGINALFILESIZE { get; set; }
        public int? ZORIGINALHEIGHT { get; set; }
        public int? ZORIGINALORIENTATION { get; set; }
        public int? ZORIGINALRESOURCECHOICE { get; set; }
        public int? ZORIGINALWIDTH { get; set; }
        public int? ZREVERSELOCATIONDATAISVALID { get; set; }
        public int? ZUPLOADATTEMPTS { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
        public int? ZASSETDESCRIPTION { get; set; }
        public int? ZCLOUDMASTER { get; set; }
        public int? ZUNMANAGEDADJUSTMENT { get; set; }
        public string ZCREATORBUNDLEID { get; set; }
        public string ZCUSTOMCOLLECTIONNAME { get; set; }
        public string ZCUSTOMCOLLECTIONUUID { get; set; }
        public string ZCUSTOMMOMENTNAME { get; set; }
        public string ZCUSTOMMOMENTUUID { get; set; }
        public string ZEDITORBUNDLEID { get; set; }
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZORIGINALASSETSUUID { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINALPATH { get; set; }
        public string ZPUBLICGLOBALUUID { get; set; }
        public string ZTIMEZONENAME { get; set; }
        public string ZTITLE { get; set; }
        /// <summary>
        /// Both byte-array members keep raw bytes, and this class never decodes them.
        /// </summary>
        public byte[] ZORIGINALHASH { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }

    }
}
