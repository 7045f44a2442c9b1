using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZPARTICIPANT Participant
    /// </summary>
    public class ParticipantModel
    {
        /// <summary>
        /// ZPARTICIPANT.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZPARTICIPANT.Z_ENT
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZTYPE
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZSTATUS
        /// </summary>
        public Int64? status { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZPENDINGSTATUS
        /// </summary>
        public Int64? pending_status { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZROLE
        /// </summary>
        public Int64? role { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZIDENTITY
        /// </summary>
        public Int64? identity_id { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZEXTERNALREP
        /// </summary>
        public Byte[] external_rep { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZUUID
        /// </summary>
        public String UUID { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZEMAIL
        /// </summary>
        public String email { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZPHONENUMBER
        /// </summary>
        public String phone_number { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZISSELF
        /// </summary>
        public Int64? is_self { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZCOMMENT
        /// </summary>
        public String comment { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZSCHEDULEAGENT
        /// </summary>
        public Int64? schedule_agent { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZFLAGS
        /// </summary>
        public Int64? flags { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZLASTMODIFIED
        /// </summary>
        public Double? last_modified { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZPROPOSEDSTARTDATE
        /// </summary>
        public Double? proposed_start_date { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZINVITEDBY
        /// </summary>
        public String invited_by { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZPROPOSEDSTARTDATESTATUS
        /// </summary>
        public Int64? proposed_start_date_status { get; set; }
        /// <summary>
        /// ZPARTICIPANT.ZCOMMENTLASTMODIFIED
        /// </summary>
        public Double? comment_last_modified { get; set; }
    }

    /// <summary>
    /// ZPARTICIPANTCHANGEITEM
    /// </summary>
    public class ParticipantChangesModel
    {
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZENTITYTYPE
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZUUID
        /// </summary>
        public String UUID { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZEMAIL
        /// </summary>
        public String email { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZPHONENUMBER
        /// </summary>
        public String phone_number { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZCOMMENT
        /// </summary>
        public String comment { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZPARTICIPANTCHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
    }
}
