/*
 * Mirrors the notes store, whose tables follow the Z_PK, Z_ENT, Z_OPT column pattern. Accounts,
 * stores, notes and note bodies are separate rows linked only through nullable int columns such as
 * ZACCOUNT, ZSTORE, ZBODY and ZOWNER. A reader matches these against Z_PK values, and nothing here
 * enforces that a match exists. Dates are Nullable<double>, and the id lists in ZNOTECHANGE stay
 * as raw blobs.
 */
using System;

namespace calriVio.DBv8.Entity.NoteEntity
{
    public partial class ZACCOUNT
    {
        /// <summary>
        /// Z_PK is the required key. Z_ENT and Z_OPT are nullable, as in every Z-prefixed class
        /// here.
        /// </summary>
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZTYPE{get;set;}

        public Nullable<int> ZDEFAULTSTORE{get;set;}

        public string ZACCOUNTIDENTIFIER{get;set;}

        public string ZCONSTRAINTSPATH{get;set;}

        public string ZNAME{get;set;}
    }

    public partial class ZNEXTID
    {
        /// <summary>
        /// Holds a single nullable counter beside the standard three columns.
        /// </summary>
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZCOUNTER{get;set;}

    }

    public partial class ZNOTE
    {
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZCONTAINSCJK{get;set;}

        public Nullable<int> ZCONTENTTYPE{get;set;}

        /// <summary>
        /// Nullable int, not bool, so null, 0 and any other number each need their own handling.
        /// </summary>
        public Nullable<int> ZDELETEDFLAG{get;set;}

        public Nullable<int> ZEXTERNALFLAGS{get;set;}

        public Nullable<int> ZEXTERNALSEQUENCENUMBER{get;set;}

        public Nullable<int> ZEXTERNALSERVERINTID{get;set;}

        public Nullable<int> ZINTEGERID{get;set;}

        public Nullable<int> ZISBOOKKEEPINGENTRY{get;set;}

        /// <summary>
        /// An int, not text. The text columns shown are ZSUMMARY, ZTITLE and ZCONTENT on ZNOTEBODY.
        /// </summary>
        public Nullable<int> ZBODY{get;set;}

        public Nullable<int> ZSTORE{get;set;}

        /// <summary>
        /// Both dates are Nullable&lt;double&gt;, kept unconverted.
        /// </summary>
        public Nullable<double> ZCREATIONDATE{get;set;}

        public Nullable<double> ZMODIFICATIONDATE{get;set;}

        public string ZAUTHOR{get;set;}

        public string ZGUID{get;set;}

        public string ZSERVERID{get;set;}

        public string ZSUMMARY{get;set;}

        public string ZTITLE{get;set;}
    }

    public partial class ZNOTEBODY
    {
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZOWNER{get;set;}

        public string ZCONTENT{get;set;}

        public string ZEXTERNALCONTENTREF{get;set;}

        /// <summary>
        /// Blob stored next to the string ZCONTENT. Neither is derived from the other here.
        /// </summary>
        public byte[] ZEXTERNALREPRESENTATION{get;set;}
    }

    public partial class ZNOTECHANGE
    {

        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZCHANGETYPE{get;set;}

        public Nullable<int> ZSTORE{get;set;}

        /// <summary>
        /// These three id lists are blobs, and nothing here splits them into separate values.
        /// </summary>
        public byte[] ZNOTEINTEGERIDS{get;set;}

        public byte[] ZNOTESERVERIDS{get;set;}

        public byte[] ZNOTESERVERINTIDS{get;set;}
    }

    public partial class ZPROPERTY
    {
        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public string ZPROPERTYKEY{get;set;}

        /// <summary>
        /// Blob value paired with a string key, left undecoded.
        /// </summary>
        public byte[] ZPROPERTYVALUE{get;set;}
    }

    public partial class ZSTORE
    {

        public int Z_PK{get;set;}

        public Nullable<int> Z_ENT{get;set;}

        public Nullable<int> Z_OPT{get;set;}

        public Nullable<int> ZACCOUNT{get;set;}

        public string ZEXTERNALIDENTIFIER{get;set;}

        public string ZNAME{get;set;}

        public string ZSYNCANCHOR{get;set;}
    }

    public partial class Z_METADATA
    {
        /// <summary>
        /// Distinct type from the call history Z_METADATA, with the same three columns.
        /// </summary>
        public int Z_VERSION{get;set;}

        public string Z_UUID{get;set;}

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
