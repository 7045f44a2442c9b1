/*
 * An invitation row holding nullable integer states and links, a double subscription date, and
 * GUID and invitee name strings. Only Z_PK is required.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDSHAREDALBUMINVITATIONRECORD
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZINVITATIONSTATE { get; set; }
        public int? ZINVITATIONSTATELOCAL { get; set; }
        public int? ZINVITEEEMAILKEY { get; set; }
        /// <summary>
        /// ZISMINE is an int? rather than a bool, so any stored integer or null passes through
        /// unchanged.
        /// </summary>
        public int? ZISMINE { get; set; }
        public int? ZALBUM { get; set; }
        public int? Z_FOK_ALBUM { get; set; }
        public double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        public string ZALBUMGUID { get; set; }
        public string ZCLOUDGUID { get; set; }
        public string ZINVITEEFIRSTNAME { get; set; }
        public string ZINVITEEFULLNAME { get; set; }
        public string ZINVITEEHASHEDPERSONID { get; set; }
        public string ZINVITEELASTNAME { get; set; }
    }
}
