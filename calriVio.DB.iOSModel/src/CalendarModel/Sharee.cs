using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// Sharee.ZSHAREE
    /// </summary>
    public class ShareeModel
    {
       /// <summary>
        /// Sharee.ZSHAREE.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZEXTERNALID
        /// </summary>
        public String external_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZEXTERNALREP
        /// </summary>
        public Byte[] external_rep { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZUUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZIDENTITY
        /// </summary>
        public Int64? identity_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZSTATUS
        /// </summary>
        public Int64? status { get; set; }
        /// <summary>
        /// Sharee.ZSHAREE.ZACCESSLEVEL
        /// </summary>
        public Int64? access_level { get; set; }
    }
    /// <summary>
    /// Sharee.ZSHAREECHANGEITEM
    /// </summary>
    public class ShareeChangesModel
    {
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZUUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZSTATUS
        /// </summary>
        public Int64? status { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZACCESSLEVEL
        /// </summary>
        public Int64? access_level { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZDISPLAYNAME
        /// </summary>
        public string display_name { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZADDRESS
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZFIRSTNAME
        /// </summary>
        public string first_name { get; set; }
        /// <summary>
        /// Sharee.ZSHAREECHANGEITEM.ZLASTNAME
        /// </summary>
        public string last_name { get; set; }
    }
}
