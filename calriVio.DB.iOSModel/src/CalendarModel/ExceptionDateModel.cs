using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZEXDATE   ExceptionDate
    /// </summary>
    public class ExceptionDateModel
    {
        /// <summary>
        /// ZEXDATE.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZEXDATE.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZEXDATE.ZDATE
        /// </summary>
        public Double? date { get; set; }
        /// <summary>
        /// ZEXDATE.ZSYNCORDER
        /// </summary>
        public Int64? sync_order { get; set; }
    }
}
