/*
 * Carries two kinds of per-client bookkeeping rows. A cursor, keyed by ROWID, records a client
 * identifier, a store and the latest consumed sequence number and timestamp. A consumed-change row
 * records which entity class, entity and change a client consumed, and at which sequence number.
 * Both are plain property holders with no logic.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// latest_consumed_timestamp is a raw Double with no conversion. ROWID starts at 0 and the
    /// other fields start null.
    /// </summary>
    public class ClientCursorModel
    {
       /// <summary>
       /// ZCLIENTCURSOR.Z_PK
       /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZCLIENTCURSOR.ZCLIENTIDENTIFIER
        /// </summary>
        public string client_identifier { get; set; }
        /// <summary>
        /// ZCLIENTCURSOR.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZCLIENTCURSOR.ZLATESTCONSUMEDSEQUENCENUMBER
        /// </summary>
        public Int64? latest_consumed_sequence_number { get; set; } 
        /// <summary>
        /// ZCLIENTCURSOR.ZLATESTCONSUMEDTIMESTAMP
        /// </summary>
        public Double? latest_consumed_timestamp { get; set; }
    }

    /// <summary>
    /// Has no ROWID, so nothing in it identifies a row uniquely, and two rows with equal values
    /// stay separate objects.
    /// </summary>
    public class ClientCursorConsumed
    {
        /// <summary>
        /// ZCLIENTCURSORCONSUMEDCHANGES.ZCLIENTIDENTIFIER
        /// </summary>
        public string client_identifier { get; set; }
        /// <summary>
        /// ZCLIENTCURSORCONSUMEDCHANGES.ZCONSUMEDENTITYCLASS
        /// </summary>
        public Int64? consumed_entity_class { get; set; }
        /// <summary>
        /// ZCLIENTCURSORCONSUMEDCHANGES.ZCONSUMEDENTITYID
        /// </summary>
        public Int64? consumed_entity_id { get; set; }
        /// <summary>
        /// ZCLIENTCURSORCONSUMEDCHANGES.ZCONSUMEDCHANGEID
        /// </summary>
        public Int64? consumed_change_id { get; set; }
        /// <summary>
        /// ZCLIENTCURSORCONSUMEDCHANGES.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
    }
}
