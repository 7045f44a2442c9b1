/*
 * The body GoogleContact.InsertContact posts for a new contact, and the group list it reads to
 * find the account's "My Contacts" group. The DataMember names are the feed's JSON keys.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using calriVio.Core.GoogleManage.Models;

namespace calriVio.Core.GoogleManage.Model.contact
{
    [DataContract]
    public class GoogleContactInsertData
    {
        [DataMember(Name = "gContact$website")]
        public List<Website> websites { get; set; }

        [DataMember(Name = "gContact$relation")]
        public List<ContactRelation> contactRelations { get; set; }

        [DataMember(Name = "gContact$groupMembershipInfo")]
        public ContactGroupMembershipInfo contactGroupMembershipInfo { get; set; }
    }

    /// <summary>
    /// Puts the contact in the group whose id is href.
    /// </summary>
    [DataContract]
    public class ContactGroupMembershipInfo
    {
        [DataMember(Name = "deleted")]
        public bool deleted { get; set; }

        [DataMember(Name = "href")]
        public string href { get; set; }
    }

    [DataContract]
    public class GoogleContactGroupRespData
    {
        [DataMember(Name = "feed")]
        public GroupFeed feed { get; set; }
    }

    [DataContract]
    public class GroupFeed
    {
        [DataMember(Name = "entry")]
        public List<GroupEntryItem> entry { get; set; }
    }

    [DataContract]
    public class GroupEntryItem
    {
        [DataMember(Name = "id")]
        public Id id { get; set; }

        /// <summary>
        /// Set only on the groups the service keeps itself; "Contacts" is "My Contacts".
        /// </summary>
        [DataMember(Name = "gContact$systemGroup")]
        public SystemGroup gContactsystemGroup { get; set; }
    }

    [DataContract]
    public class SystemGroup
    {
        [DataMember(Name = "id")]
        public string id { get; set; }
    }
}
