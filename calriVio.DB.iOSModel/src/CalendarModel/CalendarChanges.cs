using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ChangeItem   ZCALCHANGEITEM
    /// </summary>
    public class CalendarChanges
    {
        //ZCALCHANGEITEM.ZRECORD
        public Int64? record { get; set; }
        //ZCALCHANGEITEM.Z_ENT
        public Int64? type { get; set; }
        //ZCALCHANGEITEM.ZSEQUENCENUMBER
        public Int64? sequence_number { get; set; }
        //ZCALCHANGEITEM.ZSTOREID
        public Int64? store_id { get; set; }
        //ZCALCHANGEITEM.ZTITLE
        public Int64? title { get; set; }
        //ZCALCHANGEITEM.ZFLAGS
        public Int64? flags { get; set; }
        //ZCALCHANGEITEM.ZCOLOR
        public Int64? color { get; set; }
        //ZCALCHANGEITEM.ZEXTERNALID
        public string external_id { get; set; }
        //ZCALCHANGEITEM.ZEXTERNALIDTAG
        public string external_id_tag { get; set; }
        //ZCALCHANGEITEM.ZDISPLAYORDER
        public Int64? display_order { get; set; }
        //ZCALCHANGEITEM.ZUUID
        public string UUID { get; set; }
        //ZCALCHANGEITEM.ZOLDFLAGS
        public Int64? old_flags { get; set; }
    }
}
