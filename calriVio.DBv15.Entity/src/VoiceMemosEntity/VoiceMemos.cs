/*
 * Declares one class per table of the voice memo store, with each property named and typed after a
 * column so a row reader can fill instances by matching names. Every class has an empty public
 * constructor and only auto-properties, which gives reflection-based readers the parameterless
 * construction and public setters they need. Nothing here reads, parses or relates rows: byte
 * array columns stay raw blobs, and a link between tables is only an integer column the caller
 * must resolve. Nullable types mark columns that may hold null; a non-nullable property reads 0
 * when unset.
 */
namespace calriVio.DBv15.Entity.VoiceMemosEntity
{
    /// <summary>
    /// Z_PK is the only non-nullable column here; Z_ENT and Z_OPT are int? and stay null unless the
    /// row supplies them. Most classes below follow the same pattern.
    /// </summary>
    public class ACHANGE
    {
        public ACHANGE()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPE { get; set; }
        public int? ZENTITY { get; set; }
        public int? ZENTITYPK { get; set; }
        public int? ZTRANSACTIONID { get; set; }
        /// <summary>
        /// ZCOLUMNS and the four ZTOMBSTONE blobs are stored as given, and nothing in this class
        /// decodes them. A null column leaves the array null rather than empty.
        /// </summary>
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }

    }

    public class ANSCKDATABASEMETADATA
    {
        public ANSCKDATABASEMETADATA()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZDATABASESCOPENUM { get; set; }
        public int? ZHASSUBSCRIPTIONNUM { get; set; }
        /// <summary>
        /// ZLASTFETCHDATE is double?, so an absent date stays null and is not confused with 0.
        /// </summary>
        public double? ZLASTFETCHDATE { get; set; }
        public string ZDATABASENAME { get; set; }
        /// <summary>
        /// ZCURRENTCHANGETOKEN is kept as raw bytes. Arrays compare by reference, so checking
        /// whether two tokens are equal needs an element-by-element compare.
        /// </summary>
        public byte[] ZCURRENTCHANGETOKEN { get; set; }

    }

    public class ANSCKEVENT
    {
        public ANSCKEVENT()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The event type, counts, error code and success columns are all int?, so a row can leave
        /// any of them null independently.
        /// </summary>
        public int? ZCLOUDKITEVENTTYPE { get; set; }
        public int? ZCOUNTAFFECTEDOBJECTS { get; set; }
        public int? ZCOUNTFINISHEDOBJECTS { get; set; }
        public int? ZERRORCODE { get; set; }
        public int? ZSUCCEEDED { get; set; }
        public double? ZENDEDAT { get; set; }
        public double? ZSTARTEDAT { get; set; }
        public string ZERRORDOMAIN { get; set; }
        /// <summary>
        /// ZEVENTIDENTIFIER is held as raw bytes, not as a System.Guid or a string.
        /// </summary>
        public byte[] ZEVENTIDENTIFIER { get; set; }

    }

    public class ANSCKEXPORTEDOBJECT
    {
        public ANSCKEXPORTEDOBJECT()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPENUM { get; set; }
        public int? ZTYPENUM { get; set; }
        public int? ZOPERATION { get; set; }
        public string ZCKRECORDNAME { get; set; }
        public string ZZONENAME { get; set; }

    }

    public class ANSCKEXPORTMETADATA
    {
        public ANSCKEXPORTMETADATA()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public double? ZEXPORTEDAT { get; set; }
        public string ZIDENTIFIER { get; set; }
        public byte[] ZHISTORYTOKEN { get; set; }

    }

    public class ANSCKEXPORTOPERATION
    {
        public ANSCKEXPORTOPERATION()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZSTATUSNUM { get; set; }
        /// <summary>
        /// ZEXPORTMETADATA holds only an integer. No property here points at an ANSCKEXPORTMETADATA
        /// object, so any join between the two is done by the caller.
        /// </summary>
        public int? ZEXPORTMETADATA { get; set; }
        public string ZIDENTIFIER { get; set; }

    }

    public class ANSCKHISTORYANALYZERSTATE
    {
        public ANSCKHISTORYANALYZERSTATE()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZENTITYID { get; set; }
        public int? ZENTITYPK { get; set; }
        public int? ZFINALCHANGETYPENUM { get; set; }
        public int? ZFINALTRANSACTIONNUMBER { get; set; }
        public int? ZORIGINALCHANGETYPENUM { get; set; }
        public int? ZORIGINALTRANSACTIONNUMBER { get; set; }
        public string ZFINALCHANGEAUTHOR { get; set; }

    }

    public class ANSCKIMPORTOPERATION
    {
        public ANSCKIMPORTOPERATION()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public double? ZIMPORTDATE { get; set; }
        public byte[] ZOPERATIONUUID { get; set; }
        public byte[] ZCHANGETOKENBYTES { get; set; }

    }

    public class ANSCKIMPORTPENDINGRELATIONSHIP
    {
        public ANSCKIMPORTPENDINGRELATIONSHIP()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZNEEDSDELETE { get; set; }
        public int? ZOPERATION { get; set; }
        /// <summary>
        /// All name columns are plain strings with no default, so each is null unless the row sets
        /// it.
        /// </summary>
        public string ZCDENTITYNAME { get; set; }
        public string ZRECORDNAME { get; set; }
        public string ZRECORDZONENAME { get; set; }
        public string ZRECORDZONEOWNERNAME { get; set; }
        public string ZRELATEDENTITYNAME { get; set; }
        public string ZRELATEDRECORDNAME { get; set; }
        public string ZRELATEDRECORDZONENAME { get; set; }
        public string ZRELATEDRECORDZONEOWNERNAME { get; set; }
        public string ZRELATIONSHIPNAME { get; set; }

    }

    public class ANSCKMETADATAENTRY
    {
        public ANSCKMETADATAENTRY()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// Each value column has its own nullable property, so a row may leave any of them null and
        /// the reader must check each one.
        /// </summary>
        public int? ZBOOLVALUENUM { get; set; }
        public int? ZINTEGERVALUE { get; set; }
        public double? ZDATEVALUE { get; set; }
        public string ZKEY { get; set; }
        public string ZSTRINGVALUE { get; set; }
        public byte[] ZTRANSFORMEDVALUE { get; set; }

    }

    public class ANSCKMIRROREDRELATIONSHIP
    {
        public ANSCKMIRROREDRELATIONSHIP()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZISPENDING { get; set; }
        public int? ZISUPLOADED { get; set; }
        public int? ZNEEDSDELETE { get; set; }
        public int? ZRECORDZONE { get; set; }
        public string ZCDENTITYNAME { get; set; }
        public string ZCKRECORDID { get; set; }
        public string ZRECORDNAME { get; set; }
        public string ZRELATEDENTITYNAME { get; set; }
        public string ZRELATEDRECORDNAME { get; set; }
        public string ZRELATIONSHIPNAME { get; set; }
        /// <summary>
        /// ZCKRECORDSYSTEMFIELDS is kept as an opaque blob, as in ANSCKRECORDMETADATA and
        /// ZCLOUDRECORDING.
        /// </summary>
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }

    }

    public class ANSCKRECORDMETADATA
    {
        public ANSCKRECORDMETADATA()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZENTITYID { get; set; }
        public int? ZENTITYPK { get; set; }
        public int? ZLASTEXPORTEDTRANSACTIONNUMBER { get; set; }
        public int? ZNEEDSCLOUDDELETE { get; set; }
        public int? ZNEEDSLOCALDELETE { get; set; }
        public int? ZNEEDSUPLOAD { get; set; }
        public int? ZPENDINGEXPORTCHANGETYPENUMBER { get; set; }
        public int? ZPENDINGEXPORTTRANSACTIONNUMBER { get; set; }
        public int? ZRECORDZONE { get; set; }
        public string ZCKRECORDNAME { get; set; }
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }
        /// <summary>
        /// ZCKSHARE is raw bytes and is not decoded here.
        /// </summary>
        public byte[] ZCKSHARE { get; set; }
    }

    public class ANSCKRECORDZONEMETADATA
    {
        public ANSCKRECORDZONEMETADATA()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// These flag-like columns are int?, not bool, so values other than 0 and 1 pass through
        /// unchanged.
        /// </summary>
        public int? ZHASRECORDZONENUM { get; set; }
        public int? ZHASSUBSCRIPTIONNUM { get; set; }
        public int? ZNEEDSIMPORT { get; set; }
        public int? ZNEEDSRECOVERYFROMUSERPURGE { get; set; }
        public int? ZNEEDSRECOVERYFROMZONEDELETE { get; set; }
        public int? ZNEEDSSHAREUPDATE { get; set; }
        public int? ZSUPPORTSATOMICCHANGES { get; set; }
        public int? ZSUPPORTSFETCHCHANGES { get; set; }
        public int? ZSUPPORTSRECORDSHARING { get; set; }
        public int? ZSUPPORTSZONESHARING { get; set; }
        public int? ZDATABASE { get; set; }
        public double? ZLASTFETCHDATE { get; set; }
        public string ZCKOWNERNAME { get; set; }
        public string ZCKRECORDZONENAME { get; set; }
        public byte[] ZCURRENTCHANGETOKEN { get; set; }
        public byte[] ZENCODEDSHAREDATA { get; set; }

    }

    public class ANSCKRECORDZONEMOVERECEIPT
    {
        public ANSCKRECORDZONEMOVERECEIPT()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZNEEDSCLOUDDELETE { get; set; }
        public int? ZRECORDMETADATA { get; set; }
        /// <summary>
        /// ZMOVEDAT is double? like the other date columns in this file.
        /// </summary>
        public double? ZMOVEDAT { get; set; }
        public string ZOWNERNAME { get; set; }
        public string ZRECORDNAME { get; set; }
        public string ZZONENAME { get; set; }

    }

    public class ANSCKRECORDZONEQUERY
    {
        public ANSCKRECORDZONEQUERY()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZRECORDZONE { get; set; }
        public double? ZLASTFETCHDATE { get; set; }
        public double? ZMOSTRECENTRECORDMODIFICATIONDATE { get; set; }
        public string ZRECORDTYPE { get; set; }
        /// <summary>
        /// ZPREDICATE and ZQUERYCURSOR are held as raw blobs; nothing here interprets them.
        /// </summary>
        public byte[] ZPREDICATE { get; set; }
        public byte[] ZQUERYCURSOR { get; set; }

    }

    public class ATRANSACTION
    {
        public ATRANSACTION()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZAUTHORTS { get; set; }
        public int? ZBUNDLEIDTS { get; set; }
        public int? ZCONTEXTNAMETS { get; set; }
        public int? ZPROCESSIDTS { get; set; }
        /// <summary>
        /// ZTIMESTAMP is double?, like the other dates in this file, so it keeps about fifteen
        /// significant digits of whatever the column holds.
        /// </summary>
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }

    }

    public class ATRANSACTIONSTRING
    {
        public ATRANSACTIONSTRING()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// ZNAME is the only data column besides the shared Z_PK, Z_ENT and Z_OPT.
        /// </summary>
        public string ZNAME { get; set; }

    }

    public class ZCLOUDRECORDING
    {
        public ZCLOUDRECORDING()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// ZFLAGS and ZSHAREDFLAGS are stored as plain int?; no bit meanings are defined here.
        /// </summary>
        public int? ZFLAGS { get; set; }
        public int? ZITUNESPERSISTENTID { get; set; }
        public int? ZSHAREDFLAGS { get; set; }
        /// <summary>
        /// This ZFOLDER is an int? column that shares its name with the ZFOLDER class below; it is
        /// a number, not an instance of that class.
        /// </summary>
        public int? ZFOLDER { get; set; }
        public double? ZDATE { get; set; }
        /// <summary>
        /// ZDURATION is float? while ZDATE and ZEVICTIONDATE are double?, so the duration keeps
        /// less precision than the dates.
        /// </summary>
        public float? ZDURATION { get; set; }
        public double? ZEVICTIONDATE { get; set; }
        public string ZCKRECORDID { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        /// <summary>
        /// ZENCRYPTEDTITLE is held as a string exactly as read; no decryption or decoding happens
        /// in this class.
        /// </summary>
        public string ZENCRYPTEDTITLE { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
        public byte[] ZAUDIODIGEST { get; set; }
        public byte[] ZAUDIOFUTURE { get; set; }
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }

    }

    public class ZDATABASEPROPERTY
    {
        public ZDATABASEPROPERTY()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZKEY { get; set; }
        public string ZVALUE { get; set; }

    }

    public class ZENTITYREVISION
    {
        public ZENTITYREVISION()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The recording, revision and type columns are all int? and refer to other rows only by
        /// number.
        /// </summary>
        public int? ZRECORDING_ID { get; set; }
        public int? ZREVISION_ID { get; set; }
        public int? ZREVISION_TYPE { get; set; }
        public string ZUNIQUEID { get; set; }

    }

    public class ZFOLDER
    {
        public ZFOLDER()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCOUNTOFRECORDINGS { get; set; }
        public int? ZRANK { get; set; }
        public int? ZTYPE { get; set; }
        /// <summary>
        /// ZENCRYPTEDNAME is kept as read, the same as ZENCRYPTEDTITLE in ZCLOUDRECORDING.
        /// </summary>
        public string ZENCRYPTEDNAME { get; set; }
        public string ZUUID { get; set; }

    }

    /// <summary>
    /// ZRECORDING and ZCLOUDRECORDING share ZDATE, ZDURATION, ZCUSTOMLABEL, ZPATH, ZUNIQUEID and
    /// ZITUNESPERSISTENTID, but neither derives from the other, so copying between them must go
    /// property by property.
    /// </summary>
    public class ZRECORDING
    {
        public ZRECORDING()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZITUNESPERSISTENTID { get; set; }
        public int? ZLABELPRESET { get; set; }
        public int? ZPENDINGRESTORE { get; set; }
        public int? ZRECORDINGID { get; set; }
        public int? ZSYNCED { get; set; }
        public double? ZDATE { get; set; }
        public float? ZDURATION { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }

    }

    /// <summary>
    /// Z_METADATA has no Z_PK. Z_VERSION is its only non-nullable column, and Z_PLIST is kept as
    /// raw bytes.
    /// </summary>
    public class Z_METADATA
    {
        public Z_METADATA()
        {
        }

        public int Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }

        }

    public class Z_MODELCACHE
    {
        public Z_MODELCACHE()
        {
        }

        /// <summary>
        /// Z_MODELCACHE has a single blob and no key column, so rows cannot be told apart by any
        /// property.
        /// </summary>
        public byte[] Z_CONTENT { get; set; }

        }

    public class Z_PRIMARYKEY
    {
        public Z_PRIMARYKEY()
        {
        }

        /// <summary>
        /// Z_ENT is non-nullable here, unlike every other class in this file where it is int?;
        /// Z_SUPER and Z_MAX remain nullable.
        /// </summary>
        public int Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public int? Z_SUPER { get; set; }
        public int? Z_MAX { get; set; }

    }
}
