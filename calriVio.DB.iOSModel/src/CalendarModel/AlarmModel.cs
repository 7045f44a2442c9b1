/*
 * Holds one alarm row keyed by the plain-long ROWID. trigger_date and acknowledgedDate are
 * double?, while trigger_interval, the owner ids and location_id are long?. External ids and tags
 * are text, and external_rep is raw bytes. No property has an initializer, so a new instance is
 * null everywhere but ROWID.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    public class AlarmModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public double? trigger_date
        {
            get;
            set;
        }
        public long? trigger_interval
        {
            get;
            set;
        }
        public long? type
        {
            get;
            set;
        }
        /// <summary>
        /// calendaritem_owner_id and calendar_owner_id are both nullable, so a row may carry either
        /// one, both or neither.
        /// </summary>
        public long? calendaritem_owner_id
        {
            get;
            set;
        }
        public long? calendar_owner_id
        {
            get;
            set;
        }
        public string external_id
        {
            get;
            set;
        }
        public string external_mod_tag
        {
            get;
            set;
        }
        public string external_id_tag
        {
            get;
            set;
        }
        public byte[] external_rep
        {
            get;
            set;
        }
        public string UUID
        {
            get;
            set;
        }
        public long? proximity
        {
            get;
            set;
        }
        public long? disabled
        {
            get;
            set;
        }
        public long? location_id
        {
            get;
            set;
        }
        public double? acknowledgedDate
        {
            get;
            set;
        }
        public long? default_alarm
        {
            get;
            set;
        }
        public long? orig_alarm_id
        {
            get;
            set;
        }
    }
}
