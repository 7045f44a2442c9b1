/*
 * Holds one row of edited IPTC metadata, with SqlSugar matching each property name to a column of
 * the same name. Every metadata field is typed as string, including the dates, times, durations,
 * sampling values, urgency and star rating. The mapper therefore hands back the stored text
 * unchanged, and any parsing into numbers or dates is left to the caller. ZASSETATTRIBUTES is the
 * one numeric link to another row, and ZDATA carries a raw blob alongside the text.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
    public class ZEDITEDIPTCATTRIBUTES
    {
        public long Z_PK
        {
            get;
            set;
        }

        public long? Z_ENT
        {
            get;
            set;
        }

        public long? Z_OPT
        {
            get;
            set;
        }

        /// <summary>
        /// ZASSETATTRIBUTES is a plain nullable number with no navigation property, so finding the
        /// owning attributes row means querying that table for the matching key.
        /// </summary>
        public long? ZASSETATTRIBUTES
        {
            get;
            set;
        }

        public string ZACTIONADVISED
        {
            get;
            set;
        }

        /// <summary>
        /// Audio values are strings even where they read as numbers, so a sampling rate or duration
        /// must be parsed before any arithmetic, and that parsing can fail on null, empty or
        /// unexpected text.
        /// </summary>
        public string ZAUDIODURATION
        {
            get;
            set;
        }

        public string ZAUDIOOUTCUE
        {
            get;
            set;
        }

        public string ZAUDIOSAMPLINGRATE
        {
            get;
            set;
        }

        public string ZAUDIOSAMPLINGRES
        {
            get;
            set;
        }

        public string ZAUDIOTYPE
        {
            get;
            set;
        }

        public string ZBYLINE
        {
            get;
            set;
        }

        public string ZBYLINETITLE
        {
            get;
            set;
        }

        public string ZCAPTION
        {
            get;
            set;
        }

        public string ZCATEGORY
        {
            get;
            set;
        }

        /// <summary>
        /// The contact fields hold whatever text the row stores, and no format check is applied, so
        /// an email, phone or address value may be null, empty or not in the expected shape.
        /// </summary>
        public string ZCIADRCITY
        {
            get;
            set;
        }

        public string ZCIADRCTRY
        {
            get;
            set;
        }

        public string ZCIADREXTADR
        {
            get;
            set;
        }

        public string ZCIADRPCODE
        {
            get;
            set;
        }

        public string ZCIADRREGION
        {
            get;
            set;
        }

        public string ZCIEMAILWORK
        {
            get;
            set;
        }

        public string ZCITELWORK
        {
            get;
            set;
        }

        public string ZCIURLWORK
        {
            get;
            set;
        }

        public string ZCITY
        {
            get;
            set;
        }

        public string ZCONTACT
        {
            get;
            set;
        }

        public string ZCONTENTLOCATIONCODE
        {
            get;
            set;
        }

        public string ZCONTENTLOCATIONNAME
        {
            get;
            set;
        }

        public string ZCOPYRIGHTNOTICE
        {
            get;
            set;
        }

        public string ZCOUNTRYPRIMARYLOCATIONCODE
        {
            get;
            set;
        }

        public string ZCOUNTRYPRIMARYLOCATIONNAME
        {
            get;
            set;
        }

        public string ZCREATORCONTACTINFO
        {
            get;
            set;
        }

        public string ZCREDIT
        {
            get;
            set;
        }

        /// <summary>
        /// Most dates have a matching time field stored as a separate string, so building one
        /// timestamp means combining and parsing two values, either of which may be null.
        /// </summary>
        public string ZDATECREATED
        {
            get;
            set;
        }

        public string ZDIGITALCREATIONDATE
        {
            get;
            set;
        }

        public string ZDIGITALCREATIONTIME
        {
            get;
            set;
        }

        public string ZEDITSTATUS
        {
            get;
            set;
        }

        public string ZEDITORIALUPDATE
        {
            get;
            set;
        }

        public string ZEXPIRATIONDATE
        {
            get;
            set;
        }

        public string ZEXPIRATIONTIME
        {
            get;
            set;
        }

        public string ZFIXTUREIDENTIFIER
        {
            get;
            set;
        }

        public string ZHEADLINE
        {
            get;
            set;
        }

        /// <summary>
        /// ZIMAGEORIENTATION is text here, while ZINTERNALRESOURCE.ZORIENTATION is a long, so
        /// comparing the two needs a conversion.
        /// </summary>
        public string ZIMAGEORIENTATION
        {
            get;
            set;
        }

        public string ZIMAGETYPE
        {
            get;
            set;
        }

        /// <summary>
        /// ZKEYWORDS is a single string rather than a collection, and the class does no splitting,
        /// so turning it into separate keywords is the caller's job.
        /// </summary>
        public string ZKEYWORDS
        {
            get;
            set;
        }

        public string ZLANGUAGEIDENTIFIER
        {
            get;
            set;
        }

        public string ZOBJECTATTRIBUTEREFERENCE
        {
            get;
            set;
        }

        public string ZOBJECTCYCLE
        {
            get;
            set;
        }

        public string ZOBJECTNAME
        {
            get;
            set;
        }

        public string ZOBJECTTYPEREFERENCE
        {
            get;
            set;
        }

        public string ZORIGINALTRANSMISSIONREFERENCE
        {
            get;
            set;
        }

        public string ZORIGINATINGPROGRAM
        {
            get;
            set;
        }

        public string ZPROGRAMVERSION
        {
            get;
            set;
        }

        public string ZPROVINCESTATE
        {
            get;
            set;
        }

        public string ZREFERENCEDATE
        {
            get;
            set;
        }

        public string ZREFERENCENUMBER
        {
            get;
            set;
        }

        public string ZREFERENCESERVICE
        {
            get;
            set;
        }

        public string ZRELEASEDATE
        {
            get;
            set;
        }

        public string ZRELEASETIME
        {
            get;
            set;
        }

        public string ZSCENE
        {
            get;
            set;
        }

        public string ZSOURCE
        {
            get;
            set;
        }

        public string ZSPECIALINSTRUCTIONS
        {
            get;
            set;
        }

        /// <summary>
        /// ZSTARRATING and ZURGENCY are text, so sorting or comparing them as strings gives text
        /// order, where "10" sorts before "9"; parse them first for numeric order.
        /// </summary>
        public string ZSTARRATING
        {
            get;
            set;
        }

        public string ZSUBLOCATION
        {
            get;
            set;
        }

        public string ZSUBJECTREFERENCE
        {
            get;
            set;
        }

        public string ZSUPPLEMENTALCATEGORY
        {
            get;
            set;
        }

        public string ZTIMECREATED
        {
            get;
            set;
        }

        public string ZURGENCY
        {
            get;
            set;
        }

        public string ZUSAGETERMS
        {
            get;
            set;
        }

        public string ZWRITEREDITOR
        {
            get;
            set;
        }

        /// <summary>
        /// ZDATA is the raw blob column, passed through as read, and this class never decodes it or
        /// keeps it in step with the text fields above.
        /// </summary>
        public byte[] ZDATA
        {
            get;
            set;
        }
    }
}
