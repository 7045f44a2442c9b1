namespace calriVio.DBv12.Entity.PhotoEntity
{
    /// <summary>
    /// Row type for ZCLOUDSHAREDALBUMINVITATIONRECORD, mapped by name through SqlSugar. Invitation
    /// state is held twice, as ZINVITATIONSTATE and ZINVITATIONSTATELOCAL, and nothing here keeps
    /// the two in step.
    /// </summary>
    public class ZCLOUDSHAREDALBUMINVITATIONRECORD
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZINVITATIONSTATE { get; set; }
        public long? ZINVITATIONSTATELOCAL { get; set; }
        public long? ZINVITEEEMAILKEY { get; set; }
        public long? ZISMINE { get; set; }
        public long? ZALBUM { get; set; }
        public long? Z_FOK_ALBUM { get; set; }
        public double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        public string ZALBUMGUID { get; set; }
        public string ZCLOUDGUID { get; set; }
        /// <summary>
        /// The invitee's first, last and full names are separate strings; nothing here builds the
        /// full name from the other two.
        /// </summary>
        public string ZINVITEEFIRSTNAME { get; set; }
        public string ZINVITEEFULLNAME { get; set; }
        public string ZINVITEEHASHEDPERSONID { get; set; }
        public string ZINVITEELASTNAME { get; set; }
    }
}
