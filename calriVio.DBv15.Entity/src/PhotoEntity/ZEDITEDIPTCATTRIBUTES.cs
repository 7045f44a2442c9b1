/*
 * Holds one row of edited IPTC attributes: a non-null key Z_PK, three nullable integer columns, a
 * long run of string columns and one byte-array column. Every descriptive field is typed as
 * string, including those whose names suggest dates, times, durations, ratings or rates. Values
 * therefore come through as text, and any parsing falls to the caller. Nothing here validates,
 * links or converts a field.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZEDITEDIPTCATTRIBUTES  
    {
        /// <summary>
        /// The empty constructor leaves Z_PK at 0 and every other property null until a reader
        /// assigns it, so a Z_PK of 0 cannot be told apart from an object that was never filled in.
        /// </summary>
        public ZEDITEDIPTCATTRIBUTES ()
        {
        }
	
        /// <summary>
        /// Z_PK is the only non-nullable column; every other property is int?, string or byte[], so
        /// each can hold null where a column has no value.
        /// </summary>
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZASSETATTRIBUTES {get;set;}
        public string ZACTIONADVISED {get;set;}
        /// <summary>
        /// Audio duration, sampling rate and sampling resolution are text, not numbers; a caller
        /// that needs arithmetic must parse them and handle null or malformed strings.
        /// </summary>
        public string ZAUDIODURATION {get;set;}
        public string ZAUDIOOUTCUE {get;set;}
        public string ZAUDIOSAMPLINGRATE {get;set;}
        public string ZAUDIOSAMPLINGRES {get;set;}
        public string ZAUDIOTYPE {get;set;}
        public string ZBYLINE {get;set;}
        public string ZBYLINETITLE {get;set;}
        public string ZCAPTION {get;set;}
        public string ZCATEGORY {get;set;}
        public string ZCIADRCITY {get;set;}
        public string ZCIADRCTRY {get;set;}
        public string ZCIADREXTADR {get;set;}
        public string ZCIADRPCODE {get;set;}
        public string ZCIADRREGION {get;set;}
        public string ZCIEMAILWORK {get;set;}
        public string ZCITELWORK {get;set;}
        public string ZCIURLWORK {get;set;}
        public string ZCITY {get;set;}
        public string ZCONTACT {get;set;}
        public string ZCONTENTLOCATIONCODE {get;set;}
        public string ZCONTENTLOCATIONNAME {get;set;}
        public string ZCOPYRIGHTNOTICE {get;set;}
        public string ZCOUNTRYPRIMARYLOCATIONCODE {get;set;}
        public string ZCOUNTRYPRIMARYLOCATIONNAME {get;set;}
        public string ZCREATORCONTACTINFO {get;set;}
        public string ZCREDIT {get;set;}
        /// <summary>
        /// Dates and times are split into separate strings, such as creation date and time,
        /// expiration date and time, and release date and time, and this class never combines them.
        /// </summary>
        public string ZDATECREATED {get;set;}
        public string ZDIGITALCREATIONDATE {get;set;}
        public string ZDIGITALCREATIONTIME {get;set;}
        public string ZEDITSTATUS {get;set;}
        public string ZEDITORIALUPDATE {get;set;}
        public string ZEXPIRATIONDATE {get;set;}
        public string ZEXPIRATIONTIME {get;set;}
        public string ZFIXTUREIDENTIFIER {get;set;}
        public string ZHEADLINE {get;set;}
        public string ZIMAGEORIENTATION {get;set;}
        public string ZIMAGETYPE {get;set;}
        public string ZKEYWORDS {get;set;}
        public string ZLANGUAGEIDENTIFIER {get;set;}
        public string ZOBJECTATTRIBUTEREFERENCE {get;set;}
        public string ZOBJECTCYCLE {get;set;}
        public string ZOBJECTNAME {get;set;}
        public string ZOBJECTTYPEREFERENCE {get;set;}
        public string ZORIGINALTRANSMISSIONREFERENCE {get;set;}
        public string ZORIGINATINGPROGRAM {get;set;}
        public string ZPROGRAMVERSION {get;set;}
        public string ZPROVINCESTATE {get;set;}
        public string ZREFERENCEDATE {get;set;}
        public string ZREFERENCENUMBER {get;set;}
        public string ZREFERENCESERVICE {get;set;}
        public string ZRELEASEDATE {get;set;}
        public string ZRELEASETIME {get;set;}
        public string ZSCENE {get;set;}
        public string ZSOURCE {get;set;}
        public string ZSPECIALINSTRUCTIONS {get;set;}
        public string ZSTARRATING {get;set;}
        public string ZSUBLOCATION {get;set;}
        public string ZSUBJECTREFERENCE {get;set;}
        public string ZSUPPLEMENTALCATEGORY {get;set;}
        public string ZTIMECREATED {get;set;}
        public string ZURGENCY {get;set;}
        public string ZUSAGETERMS {get;set;}
        public string ZWRITEREDITOR {get;set;}
        /// <summary>
        /// ZDATA is a raw byte array kept beside the string fields, and this class never decodes
        /// it.
        /// </summary>
        public byte [] ZDATA {get;set;}

    }
}
