/*
 * Holds one row of edited caption metadata as plain properties. SqlSugar fills them by matching
 * the class name to the table and each property name to a column. Apart from the key columns and
 * one integer link, every field is a string, and the trailing byte array is kept as stored. Any
 * parsing of dates, ratings or keywords is left to the caller.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZEDITEDIPTCATTRIBUTES
    {
        /// <summary>
        /// The row key is the only non-nullable property. Every other column reads as null when the
        /// stored cell is NULL.
        /// </summary>
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        public string ZACTIONADVISED { get; set; }
        public string ZAUDIODURATION { get; set; }
        public string ZAUDIOOUTCUE { get; set; }
        public string ZAUDIOSAMPLINGRATE { get; set; }
        public string ZAUDIOSAMPLINGRES { get; set; }
        public string ZAUDIOTYPE { get; set; }
        public string ZBYLINE { get; set; }
        public string ZBYLINETITLE { get; set; }
        public string ZCAPTION { get; set; }
        public string ZCATEGORY { get; set; }
        public string ZCIADRCITY { get; set; }
        public string ZCIADRCTRY { get; set; }
        public string ZCIADREXTADR { get; set; }
        public string ZCIADRPCODE { get; set; }
        public string ZCIADRREGION { get; set; }
        public string ZCIEMAILWORK { get; set; }
        public string ZCITELWORK { get; set; }
        public string ZCIURLWORK { get; set; }
        public string ZCITY { get; set; }
        public string ZCONTACT { get; set; }
        public string ZCONTENTLOCATIONCODE { get; set; }
        public string ZCONTENTLOCATIONNAME { get; set; }
        public string ZCOPYRIGHTNOTICE { get; set; }
        public string ZCOUNTRYPRIMARYLOCATIONCODE { get; set; }
        public string ZCOUNTRYPRIMARYLOCATIONNAME { get; set; }
        public string ZCREATORCONTACTINFO { get; set; }
        public string ZCREDIT { get; set; }
        /// <summary>
        /// Dates are strings here, unlike the double date columns of the asset and album records,
        /// so the two cannot be compared without parsing first.
        /// </summary>
        public string ZDATECREATED { get; set; }
        /// <summary>
        /// Each date and its matching time column are read separately. Nothing here joins them into
        /// one moment, so a caller combining them must handle either half being null.
        /// </summary>
        public string ZDIGITALCREATIONDATE { get; set; }
        public string ZDIGITALCREATIONTIME { get; set; }
        public string ZEDITSTATUS { get; set; }
        public string ZEDITORIALUPDATE { get; set; }
        public string ZEXPIRATIONDATE { get; set; }
        public string ZEXPIRATIONTIME { get; set; }
        public string ZFIXTUREIDENTIFIER { get; set; }
        public string ZHEADLINE { get; set; }
        public string ZIMAGEORIENTATION { get; set; }
        public string ZIMAGETYPE { get; set; }
        /// <summary>
        /// Keywords arrive as one string, not a list. Splitting them into separate keywords is the
        /// caller's job.
        /// </summary>
        public string ZKEYWORDS { get; set; }
        public string ZLANGUAGEIDENTIFIER { get; set; }
        public string ZOBJECTATTRIBUTEREFERENCE { get; set; }
        public string ZOBJECTCYCLE { get; set; }
        public string ZOBJECTNAME { get; set; }
        public string ZOBJECTTYPEREFERENCE { get; set; }
        public string ZORIGINALTRANSMISSIONREFERENCE { get; set; }
        public string ZORIGINATINGPROGRAM { get; set; }
        public string ZPROGRAMVERSION { get; set; }
        public string ZPROVINCESTATE { get; set; }
        public string ZREFERENCEDATE { get; set; }
        public string ZREFERENCENUMBER { get; set; }
        public string ZREFERENCESERVICE { get; set; }
        public string ZRELEASEDATE { get; set; }
        public string ZRELEASETIME { get; set; }
        public string ZSCENE { get; set; }
        public string ZSOURCE { get; set; }
        public string ZSPECIALINSTRUCTIONS { get; set; }
        /// <summary>
        /// The rating is text, so using it as a number needs a parse that can fail on empty or
        /// non-numeric values.
        /// </summary>
        public string ZSTARRATING { get; set; }
        public string ZSUBLOCATION { get; set; }
        public string ZSUBJECTREFERENCE { get; set; }
        public string ZSUPPLEMENTALCATEGORY { get; set; }
        public string ZTIMECREATED { get; set; }
        public string ZURGENCY { get; set; }
        public string ZUSAGETERMS { get; set; }
        public string ZWRITEREDITOR { get; set; }
        /// <summary>
        /// The bytes are kept exactly as stored, and nothing in this record decodes them.
        /// </summary>
        public byte[] ZDATA { get; set; }
    }
}
