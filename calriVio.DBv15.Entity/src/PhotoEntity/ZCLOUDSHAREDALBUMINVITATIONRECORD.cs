/*
 * Holds one invitation row with int? state and flag columns, an int? ZALBUM beside a string
 * ZALBUMGUID, and invitee name strings, all nullable and unvalidated.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCLOUDSHAREDALBUMINVITATIONRECORD
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZINVITATIONSTATE { get; set; }
        public int? ZINVITATIONSTATELOCAL { get; set; }
        public int? ZINVITEEEMAILKEY { get; set; }
        public int? ZISMINE { get; set; }
        public int? ZALBUM { get; set; }
        public int? Z_FOK_ALBUM { get; set; }
        public double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        public string ZALBUMGUID { get; set; }
        public string ZCLOUDGUID { get; set; }
        /// <summary>
        /// The first, last and full name strings are stored separately; nothing builds
        /// ZINVITEEFULLNAME from the other two, so they may disagree or be null independently.
        /// </summary>
        public string ZINVITEEFIRSTNAME { get; set; }
        public string ZINVITEEFULLNAME { get; set; }
        public string ZINVITEEHASHEDPERSONID { get; set; }
        public string ZINVITEELASTNAME { get; set; }
    }
}
