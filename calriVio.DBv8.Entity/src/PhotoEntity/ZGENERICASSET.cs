/*
 * Holds one asset row as plain auto-properties with no behaviour. Z_PK is required, and every
 * other member is nullable. Most numbers are int?, the dates are double?, and two members are
 * single-precision float?. Strings hold identifiers, names and paths, while four byte arrays keep
 * raw, undecoded data.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZGENERICASSET
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZAVALANCHEPICKTYPE { get; set; }
        public int? ZCLOUDDOWNLOADREQUESTS { get; set; }
        public int? ZCLOUDHASCOMMENTSBYME { get; set; }
        public int? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
        public int? ZCLOUDHASUNSEENCOMMENTS { get; set; }
        public int? ZCLOUDISDELETABLE { get; set; }
        public int? ZCLOUDISMYASSET { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZCLOUDPLACEHOLDERKIND { get; set; }
        public int? ZCLOUDSERVERSTATE { get; set; }
        /// <summary>
        /// ZCOMPLETE, ZFAVORITE, ZHIDDEN and similar markers are int? rather than bool, so any
        /// stored integer passes through unchanged.
        /// </summary>
        public int? ZCOMPLETE { get; set; }
        public int? ZFAVORITE { get; set; }
        public int? ZHASADJUSTMENTS { get; set; }
        /// <summary>
        /// ZHEIGHT and ZWIDTH are independent nullable ints; a missing dimension stays null rather
        /// than becoming 0.
        /// </summary>
        public int? ZHEIGHT { get; set; }
        public int? ZHIDDEN { get; set; }
        public int? ZHIGHDYNAMICRANGETYPE { get; set; }
        public int? ZKIND { get; set; }
        public int? ZKINDSUBTYPE { get; set; }
        public int? ZORIENTATION { get; set; }
        public int? ZSAVEDASSETTYPE { get; set; }
        public int? ZTHUMBNAILINDEX { get; set; }
        public int? ZTRASHEDSTATE { get; set; }
        public int? ZUNUSED_17241844 { get; set; }
        public int? ZVISIBILITYSTATE { get; set; }
        public int? ZWIDTH { get; set; }
        public int? ZADDITIONALATTRIBUTES { get; set; }
        public int? ZCLOUDFEEDASSETSENTRY { get; set; }
        public int? ZMOMENT { get; set; }
        public int? ZSEARCHDATA { get; set; }
        public int? Z_FOK_MOMENT { get; set; }
        public int? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
        public double? ZADDEDDATE { get; set; }
        public double? ZCLOUDBATCHPUBLISHDATE { get; set; }
        public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
        public double? ZCLOUDSERVERPUBLISHDATE { get; set; }
        public double? ZDATECREATED { get; set; }
        /// <summary>
        /// ZDURATION and ZSORTTOKEN are float?, with about seven significant digits. For example,
        /// 123456789 is held as 123456792, whereas the double? dates beside them keep far more
        /// precision.
        /// </summary>
        public float? ZDURATION { get; set; }
        public double? ZLASTSHAREDDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public float? ZSORTTOKEN { get; set; }
        public double? ZTRASHEDDATE { get; set; }
        public string ZAVALANCHEUUID { get; set; }
        public string ZCLOUDASSETGUID { get; set; }
        public string ZCLOUDBATCHID { get; set; }
        public string ZCLOUDCOLLECTIONGUID { get; set; }
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        public string ZDIRECTORY { get; set; }
        public string ZFILENAME { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// The four byte-array members are stored as raw bytes that this class never interprets.
        /// </summary>
        public byte[] ZLOCATIONDATA { get; set; }
        public byte[] ZIMAGEURLDATA { get; set; }
        public byte[] ZTHUMBNAILURLDATA { get; set; }
        public byte[] ZWALLPAPEROPTIONSDATA { get; set; }
    }
}
