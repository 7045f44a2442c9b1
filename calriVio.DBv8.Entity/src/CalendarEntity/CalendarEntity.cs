/*
 * Mirrors the alarm and attachment tables of the calendar store together with their change tables,
 * one property per column. The change classes repeat owner_id, external_id and UUID beside record,
 * type and sequence_number, and all of these are nullable. A change row can therefore exist with
 * any of them missing, and pairing it with its alarm or attachment is left to the reader.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public partial class Alarm
    {
        public int ROWID {get;set;}

        /// <summary>
        /// trigger_date and acknowledgedDate are Nullable&lt;double&gt;, while trigger_interval is
        /// a nullable int, so the two kinds of value need different handling.
        /// </summary>
        public Nullable<double> trigger_date {get;set;}

        public Nullable<int> trigger_interval {get;set;}

        public Nullable<int> type {get;set;}

        public Nullable<int> owner_id {get;set;}

        public string external_id {get;set;}

        public string external_mod_tag {get;set;}

        public string external_id_tag {get;set;}

        /// <summary>
        /// Raw blob passed through unchanged, as is external_rep on Attachment.
        /// </summary>
        public byte[] external_rep {get;set;}

        public string UUID {get;set;}

        public Nullable<int> proximity {get;set;}

        public Nullable<int> disabled {get;set;}

        public Nullable<int> location_id {get;set;}

        public Nullable<double> acknowledgedDate {get;set;}

        public Nullable<int> default_alarm {get;set;}

        public Nullable<int> orig_alarm_id {get;set;}
    }

    public partial class AlarmChanges
    {
        /// <summary>
        /// record and sequence_number are both nullable, so a change row may have neither.
        /// </summary>
        public Nullable<int> record {get;set;}

        public Nullable<int> type {get;set;}

        public Nullable<int> sequence_number {get;set;}

        public Nullable<int> owner_id {get;set;}

        public string external_id {get;set;}

        public Nullable<int> store_id {get;set;}

        public Nullable<int> calendar_id {get;set;}

        public string UUID {get;set;}
    }

    public partial class Attachment
    {
        public int ROWID {get;set;}

        public Nullable<int> owner_id {get;set;}

        public string external_id {get;set;}

        public string external_mod_tag {get;set;}

        public byte[] external_rep {get;set;}

        public string url {get;set;}

        public string UUID {get;set;}

        /// <summary>
        /// data holds the content as a blob, with is_binary a nullable int flag beside it.
        /// file_size cannot exceed 2,147,483,647.
        /// </summary>
        public byte[] data {get;set;}

        public string format {get;set;}
        public Nullable<int> is_binary {get;set;}

        public string filename {get;set;}

        public string local_url {get;set;}

        public Nullable<int> file_size {get;set;}
    }

    public partial class AttachmentChanges
    {
        /// <summary>
        /// Same nullable keys as AlarmChanges, plus external_mod_tag.
        /// </summary>
        public Nullable<int> record {get;set;}

        public Nullable<int> type {get;set;}

        public Nullable<int> sequence_number {get;set;}

        public Nullable<int> owner_id {get;set;}

        public string external_id {get;set;}

        public string external_mod_tag {get;set;}

        public string UUID {get;set;}

        public Nullable<int> store_id {get;set;}

        public Nullable<int> calendar_id {get;set;}
    }
}
