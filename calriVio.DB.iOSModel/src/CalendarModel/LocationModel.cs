using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZLOCATION Location
    /// </summary>
    public class LocationModel
    {
        /// <summary>
        /// ZLOCATION.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZLOCATION.ZTITLE
        /// </summary>
        public String title { get; set; }
        /// <summary>
        /// ZLOCATION.ZADDRESS
        /// </summary>
        public String address { get; set; }
        /// <summary>
        /// ZLOCATION.ZLATITUDE
        /// </summary>
        public Double? latitude { get; set; }
        /// <summary>
        /// ZLOCATION.ZLONGITUDE
        /// </summary>
        public Double? longitude { get; set; }
        /// <summary>
        /// ZLOCATION.ZREFERENCEFRAME
        /// </summary>
        public Int64? reference_frame { get; set; }
        /// <summary>
        /// ZLOCATION.ZADDRESSBOOKID
        /// </summary>
        public String address_book_id { get; set; }
        /// <summary>
        /// ZLOCATION.ZMAPKITHANDLE
        /// </summary>
        public Byte[] mapkit_handle { get; set; }
        /// <summary>
        /// ZLOCATION.ZRADIUS
        /// </summary>
        public Double? radius { get; set; }
        /// <summary>
        /// ZLOCATION.ZROUTING
        /// </summary>
        public String routing { get; set; }
        /// <summary>
        /// ZLOCATION.ZDERIVEDFROM
        /// </summary>
        public String derived_from { get; set; }
        /// <summary>
        /// ZLOCATION.ZITEMOWNER
        /// </summary>
        public Int64? item_owner_id { get; set; }
        /// <summary>
        /// ZLOCATION.ZALARMOWNER
        /// </summary>
        public Int64? alarm_owner_id { get; set; }
        /// <summary>
        /// ZLOCATION.ZSTARTLOCOWNER
        /// </summary>
        public Int64? start_loc_owner_id { get; set; }
        /// <summary>
        /// ZLOCATION.ZENDLOCOWNER
        /// </summary>
        public Int64? end_loc_owner_id { get; set; }
        /// <summary>
        /// ZLOCATION.ZCLIENTLOCOWNER
        /// </summary>
        public Int64? client_loc_owner_id { get; set; }
    }
}
