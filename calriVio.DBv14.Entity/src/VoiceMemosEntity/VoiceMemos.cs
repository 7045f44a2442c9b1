/*
 * Declares plain property classes that SqlSugar maps onto the Voice Memos Core Data store. There
 * is one class per table, and each property matches a column of the same name; the mapper creates
 * and fills the instances, and no logic runs here. ACHANGE and ATRANSACTION are Core Data's
 * persistent history tables: each change row points at a transaction, and transaction rows point
 * into ATRANSACTIONSTRING for their names. Z_PRIMARYKEY lists the entity numbers that the other
 * tables store in Z_ENT and ZENTITY. Nullable value types let a SQL NULL arrive as null instead of
 * zero.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.VoiceMemosEntity
{
    /// <summary>
    /// Holds one row per changed object. ZENTITY is an entity number from Z_PRIMARYKEY.Z_ENT, and
    /// ZENTITYPK is the Z_PK of the changed row, so entity 3 with ZENTITYPK 12 names row 12 of the
    /// table that stores entity 3.
    /// </summary>
    public class ACHANGE
    {
        /// <summary>
        /// Z_PK, Z_ENT and Z_OPT are Core Data's standard columns: the row key, the entity number,
        /// and the optimistic-locking version that goes up on each save. Only Z_PK is non-nullable,
        /// because every row has one.
        /// </summary>
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZENTITY { get; set; }
        public long? ZENTITYPK { get; set; }
        /// <summary>
        /// Holds the ATRANSACTION.Z_PK of the save this change belongs to, so changes that share
        /// this value were saved together.
        /// </summary>
        public long? ZTRANSACTIONID { get; set; }
        /// <summary>
        /// These arrive as raw blobs; nothing here decodes them, so callers parse them themselves.
        /// </summary>
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }
    }


    public class ATRANSACTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Each ...TS column holds an ATRANSACTIONSTRING.Z_PK, and that row's ZNAME carries the
        /// text.
        /// </summary>
        public long? ZAUTHORTS { get; set; }
        public long? ZBUNDLEIDTS { get; set; }
        public long? ZCONTEXTNAMETS { get; set; }
        public long? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }
    }


    public class ATRANSACTIONSTRING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }


    public class ZCLOUDRECORDING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZFLAGS { get; set; }
        public long? ZITUNESPERSISTENTID { get; set; }
        public long? ZSHAREDFLAGS { get; set; }
        /// <summary>
        /// This is a long? holding the Z_PK of a row in the ZFOLDER table, not a ZFOLDER object.
        /// The mapper does no join, so getting the folder takes a second query.
        /// </summary>
        public long? ZFOLDER { get; set; }
        /// <summary>
        /// The date and duration columns come through as raw doubles; turning them into times is
        /// left to the caller.
        /// </summary>
        public double? ZDATE { get; set; }
        public double? ZDURATION { get; set; }
        public double? ZEVICTIONDATE { get; set; }
        public string ZCKRECORDID { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        public string ZENCRYPTEDTITLE { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
        public byte[] ZAUDIODIGEST { get; set; }
        public byte[] ZAUDIOFUTURE { get; set; }
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }
    }


    public class ZDATABASEPROPERTY
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZKEY { get; set; }
        public string ZVALUE { get; set; }
    }


    public class ZENTITYREVISION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZRECORDING_ID { get; set; }
        public long? ZREVISION_ID { get; set; }
        public long? ZREVISION_TYPE { get; set; }
        public string ZUNIQUEID { get; set; }
    }


    public class ZFOLDER
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// This is the count as stored; nothing here recomputes it from the recording rows.
        /// </summary>
        public long? ZCOUNTOFRECORDINGS { get; set; }
        public long? ZRANK { get; set; }
        public long? ZTYPE { get; set; }
        public string ZENCRYPTEDNAME { get; set; }
        public string ZUUID { get; set; }
    }


    public class ZRECORDING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZITUNESPERSISTENTID { get; set; }
        public long? ZLABELPRESET { get; set; }
        public long? ZPENDINGRESTORE { get; set; }
        public long? ZRECORDINGID { get; set; }
        public long? ZSYNCED { get; set; }
        public double? ZDATE { get; set; }
        public double? ZDURATION { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        /// <summary>
        /// ZPATH is the text as stored in the database; it is not resolved against any copied files
        /// here.
        /// </summary>
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
    }


    /// <summary>
    /// Z_PLIST is a binary property list kept as bytes, which the caller has to parse.
    /// </summary>
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }


    /// <summary>
    /// The whole model is kept as one blob with no key property, so rows can only be read whole.
    /// </summary>
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }


    /// <summary>
    /// Holds one row per entity. Z_ENT is the number other tables store, and Z_SUPER is the parent
    /// entity's number. Z_MAX is the highest Z_PK issued so far: a Z_MAX of 40 means that entity's
    /// next row gets 41.
    /// </summary>
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }


}
