/*
 * Maps event action rows and their change rows to plain objects that only hold column values. The
 * row class is keyed by ROWID and points at its event through event_id. The change class has no
 * ROWID, external_mod_tag or external_rep; instead it adds record, type, sequence_number, store_id
 * and calendar_id.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// external_rep is a raw blob kept as Byte[]. It is null when the column is empty, and nothing
    /// here parses it. ROWID starts at 0 until assigned.
    /// </summary>
    public class EventActionModel
    {
        /// <summary>
        /// ZCALEVENTACTION.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEVENT
        /// </summary>
        public Int64? event_id { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEXTERNALID
        /// </summary>
        public string external_id { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEXTERNALMODTAG
        /// </summary>
        public string external_mod_tag { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEXTERNALFOLDERID
        /// </summary>
        public string external_folder_id { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEXTERNALSCHEDULEID
        /// </summary>
        public string external_schedule_id { get; set; }

        /// <summary>
        /// ZCALEVENTACTION.ZEXTERNALREP
        /// </summary>
        public Byte[] external_rep { get; set; }
    }

    /// <summary>
    /// Without a ROWID, a change can be told apart only through its nullable record and
    /// sequence_number values. Both can still be null on an instance that was only partly filled.
    /// </summary>
    public class EventActionChanges
    {

        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZEVENT
        /// </summary>
        public Int64? event_id { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZEXTERNALID
        /// </summary>
        public string external_id { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZEXTERNALFOLDERID
        /// </summary>
        public string external_folder_id { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZEXTERNALSCHEDULEID
        /// </summary>
        public string external_schedule_id { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZCALEVENTACTIONCHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
    }
}
