/*
 * One row of the ZGENERICALBUM table of the iOS 7 photo library, with the columns that the v7
 * photo reader selects; each property is the column of the same name.
 */
using System;

namespace calriVio.DBv7.Entity.PhotoEntity
{
    public class ZGENERICALBUM
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCACHEDCOUNT { get; set; }
        public long? ZCACHEDPHOTOSCOUNT { get; set; }
        public long? ZCACHEDVIDEOSCOUNT { get; set; }
        public long? ZKIND { get; set; }
        public long? ZPENDINGITEMSCOUNT { get; set; }
        public long? ZPENDINGITEMSTYPE { get; set; }
        public long? ZKEYASSET { get; set; }
        public long? Z17_KEYASSET { get; set; }
        public long? ZSECONDARYKEYASSET { get; set; }
        public long? Z17_SECONDARYKEYASSET { get; set; }
        public long? ZTERTIARYKEYASSET { get; set; }
        public long? Z17_TERTIARYKEYASSET { get; set; }
        public long? ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }
        public long? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }
        public long? ZCLOUDNOTIFICATIONSENABLED { get; set; }
        public long? ZCLOUDOWNEREMAILKEY { get; set; }
        public long? ZCLOUDPUBLICURLENABLED { get; set; }
        public long? ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }
        public long? ZCLOUDRELATIONSHIPSTATE { get; set; }
        public long? ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }
        public long? ZHASUNSEENCONTENT { get; set; }
        public long? ZISOWNED { get; set; }
        public long? ZUNSEENASSETSCOUNT { get; set; }
        public long? ZKEYASSETFACEIDENTIFIER { get; set; }
        public long? ZKEYASSETFACETHUMBNAILINDEX { get; set; }
        public int? ZWALLPAPERALBUMTYPE { get; set; }
        public Double? ZCLOUDCREATIONDATE { get; set; }
        public Double? ZCLOUDLASTCONTRIBUTIONDATE { get; set; }
        public Double? ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }
        public Double? ZCLOUDSUBSCRIPTIONDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZCLOUDGUID { get; set; }
        public string ZCLOUDOWNERFIRSTNAME { get; set; }
        public string ZCLOUDOWNERFULLNAME { get; set; }
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        public string ZCLOUDOWNERLASTNAME { get; set; }
        public string ZCLOUDPERSONID { get; set; }
        public string ZPUBLICURL { get; set; }
    }
}
