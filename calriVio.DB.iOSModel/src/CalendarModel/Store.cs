using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// Store.ZSTORE
    /// </summary>
    public class StoreModel
    {
        /// <summary>
        /// Store.ZSTORE.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZNAME
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZDEFAULTALARMOFFSET
        /// </summary>
        public Int64? default_alarm_offset { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZTYPE
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZCONSTRAINTPATH
        /// </summary>
        public string constraint_path { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZDISABLED
        /// </summary>
        public Int64? disabled { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZEXTERNALID
        /// </summary>
        public string external_id { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZPERSISTENTID
        /// </summary>
        public string persistent_id { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZFLAGS
        /// </summary>
        public Int64? flags { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZCREATORBUNDLEID
        /// </summary>
        public string creator_bundle_id { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZCREATORCODESIGNINGIDENTITY
        /// </summary>
        public string creator_code_signing_identity { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZONLYCREATORCANMODIFY
        /// </summary>
        public Int64? only_creator_can_modify { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZEXTERNALMODTAG
        /// </summary>
        public string external_mod_tag { get; set; }
        /// <summary>
        /// Store.ZSTORE.ZPREFERREDEVENTPRIVACYVALUE
        /// </summary>
        public Int64? preferred_event_private_value { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZSTRICTESTEVENTPRIVACYVALUE
        /// </summary>
        public Int64? strictest_event_private_value { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZLASTSYNCERROR
        /// </summary>
        public Int64? last_sync_error { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZLASTSYNCSTART
        /// </summary>
        public Double? last_sync_start { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZLASTSYNCEND
        /// </summary>
        public Double? last_sync_end { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZDELEGATEDACCOUNTOWNERSTOREID
        /// </summary>
        public string delegated_account_owner_store_id { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZDELEGATEDACCOUNTDEFAULTCALENDARFORNEWEVENTS
        /// </summary>
        public Int64? delegated_account_default_calendar_for_new_events_id { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZSHOWSNOTIFICATIONS
        /// </summary>
        public Int64? shows_notifications { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZFLAGS2
        /// </summary>
        public Int64? flags2 { get; set; }

        /// <summary>
        /// Store.ZSTORE.ZLASTSYNCERRORDATA
        /// </summary>
        public Byte[] last_sync_error_data { get; set; }
	}

    /// <summary>
    /// Store.ZSTORECHANGEITEM
    /// </summary>
    public class StoreChanges
    {
        /// <summary>
        /// Store.ZSTORECHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// Store.ZSTORECHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// Store.ZSTORECHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
	}
}
