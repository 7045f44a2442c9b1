/*
 * Holds one recording row: ids and flags as long?, times and lengths as double?, text as string
 * and opaque data as byte[]. Every field except Z_PK may be null, so callers check HasValue before
 * reading a number.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ZRECORDINGModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZITUNESPERSISTENTID { get; set; }
        public long? ZLABELPRESET { get; set; }
        public long? ZPENDINGRESTORE { get; set; }
        public long? ZRECORDINGID { get; set; }
        public long? ZSYNCED { get; set; }
        /// <summary>
        /// ZDATE and ZDURATION are double?, so fractional values survive; a duration of 12.5 keeps
        /// its half.
        /// </summary>
        public double? ZDATE { get; set; }
        public double? ZDURATION { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
        public long? ZFLAGS { get; set; }
        public long? ZSHAREDFLAGS { get; set; }
        public long? ZFOLDER { get; set; }
        public double? ZEVICTIONDATE { get; set; }
        public string ZCKRECORDID { get; set; }
        public string ZENCRYPTEDTITLE { get; set; }
        public byte[] ZAUDIODIGEST { get; set; }
        public byte[] ZAUDIOFUTURE { get; set; }
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }
    }
}
