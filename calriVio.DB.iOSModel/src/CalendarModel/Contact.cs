/*
 * Maps contact rows and contact change rows to plain objects. The change class repeats owner_id
 * and contact_id and adds record, type, sequence_number, store_id and calendar_id as nullable
 * integers. Nothing here pairs a change with the contact it names.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ROWID is the only non-nullable property and defaults to 0. contact_id is a string, unlike
    /// the Int64 keys, so it is held as text and not as a row number.
    /// </summary>
    public class ContactModel
    {
        /// <summary>
        /// ZCONTACT.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZCONTACT.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZCONTACT.ZCONTACTID
        /// </summary>
        public string contact_id { get; set; }
    }

    /// <summary>
    /// ZCONTACTCHANGEITEM
    /// </summary>
    public class ContactChangesModel
    {
        /// <summary>
        /// ZCONTACTCHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZCONTACTCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZCONTACTCHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        ///ZCONTACTCHANGEITEM.ZOWNER  
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZCONTACTCHANGEITEM.ZCONTACTID
        /// </summary>
        public string contact_id { get; set; }
        /// <summary>
        /// ZCONTACTCHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZCONTACTCHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
    }
}
