/*
 * A contacts feed: the account's contact entries, each with its name, numbers, addresses and other
 * fields. The DataMember names are the feed's JSON keys, which is how the deserializer fills them
 * (text values sit under $t); GoogleAllContact builds the same shape from the People API's
 * contacts. ImagePath and ImageByte are no feed fields: they carry the contact's downloaded photo.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using calriVio.Core.GoogleManage.Models;

namespace calriVio.Core.GoogleManage.Model.contact
{
    [DataContract]
    public class GoogleContactData
    {
        [DataMember(Name = "feed")]
        public Feed feed { get; set; }
    }

    [DataContract]
    public class Feed
    {
        [DataMember(Name = "entry")]
        public List<EntryItem> entry { get; set; }
    }

    [DataContract]
    public class EntryItem
    {
        [DataMember(Name = "title")]
        public Title title { get; set; }

        [DataMember(Name = "content")]
        public Content content { get; set; }

        [DataMember(Name = "category")]
        public List<CategoryItem> category { get; set; }

        [DataMember(Name = "link")]
        public List<LinkItem> link { get; set; }

        [DataMember(Name = "gd$name")]
        public ContactName contactName { get; set; }

        [DataMember(Name = "gContact$nickname")]
        public ContactNickName contactNickName { get; set; }

        [DataMember(Name = "gContact$birthday")]
        public ContactBirthday contactBirthday { get; set; }

        [DataMember(Name = "gd$email")]
        public List<EmailItem> email { get; set; }

        [DataMember(Name = "gd$phoneNumber")]
        public List<PhoneNumberItem> phoneNumber { get; set; }

        [DataMember(Name = "gd$structuredPostalAddress")]
        public List<Address> postalAddress { get; set; }

        [DataMember(Name = "gd$organization")]
        public List<OrganizationItem> organization { get; set; }

        [DataMember(Name = "gd$im")]
        public List<ContactIM> contactIM { get; set; }

        [DataMember(Name = "gContact$event")]
        public List<ContactEvent> contactEvent { get; set; }

        [DataMember(Name = "gContact$relation")]
        public List<ContactRelation> contactRelation { get; set; }

        [DataMember(Name = "gContact$website")]
        public List<Website> website { get; set; }

        [DataMember(Name = "gContact$userDefinedField")]
        public List<ContactUserDefinedField> contactUserDefinedField { get; set; }

        /// <summary>
        /// Local file the contact's photo was downloaded to.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// The photo as a small square JPEG.
        /// </summary>
        public byte[] ImageByte { get; set; }
    }

    [DataContract]
    public class ContactName
    {
        [DataMember(Name = "gd$fullName")]
        public NameValue fullName { get; set; }

        [DataMember(Name = "gd$givenName")]
        public NameValue firstName { get; set; }

        [DataMember(Name = "gd$additionalName")]
        public NameValue middleName { get; set; }

        [DataMember(Name = "gd$familyName")]
        public NameValue lastName { get; set; }

        [DataMember(Name = "gd$namePrefix")]
        public NameValue namePrefix { get; set; }

        [DataMember(Name = "gd$nameSuffix")]
        public NameValue nameSuffix { get; set; }
    }

    /// <summary>
    /// A name part and its phonetic reading (yomi).
    /// </summary>
    [DataContract]
    public class NameValue
    {
        [DataMember(Name = "$t")]
        public string name { get; set; }

        [DataMember(Name = "yomi")]
        public string yomi { get; set; }
    }

    [DataContract]
    public class ContactNickName
    {
        [DataMember(Name = "$t")]
        public string nickName { get; set; }
    }

    [DataContract]
    public class ContactBirthday
    {
        [DataMember(Name = "when")]
        public string when { get; set; }
    }

    [DataContract]
    public class EmailItem
    {
        [DataMember(Name = "address")]
        public string address { get; set; }

        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "label")]
        public string label { get; set; }
    }

    [DataContract]
    public class PhoneNumberItem
    {
        [DataMember(Name = "$t")]
        public string phoneNumber { get; set; }

        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "label")]
        public string label { get; set; }
    }

    [DataContract]
    public class Address
    {
        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "label")]
        public string label { get; set; }

        [DataMember(Name = "gd$formattedAddress")]
        public WrapValue formattedAddress { get; set; }

        [DataMember(Name = "gd$street")]
        public WrapValue street { get; set; }

        [DataMember(Name = "gd$pobox")]
        public WrapValue pobox { get; set; }

        [DataMember(Name = "gd$neighborhood")]
        public WrapValue neighborhood { get; set; }

        [DataMember(Name = "gd$city")]
        public WrapValue city { get; set; }

        [DataMember(Name = "gd$region")]
        public WrapValue region { get; set; }

        [DataMember(Name = "gd$postcode")]
        public WrapValue postcode { get; set; }

        [DataMember(Name = "gd$country")]
        public WrapValue country { get; set; }
    }

    /// <summary>
    /// A text value; code is set only for a country (its code, e.g. "US").
    /// </summary>
    [DataContract]
    public class WrapValue
    {
        [DataMember(Name = "$t")]
        public string t { get; set; }

        [DataMember(Name = "code")]
        public string code { get; set; }
    }

    [DataContract]
    public class OrganizationItem
    {
        [DataMember(Name = "gd$orgName")]
        public OrgName orgName { get; set; }

        [DataMember(Name = "gd$orgTitle")]
        public OrgTitle orgTitle { get; set; }

        [DataMember(Name = "gd$orgDepartment")]
        public OrgDepartment orgDepartment { get; set; }
    }

    [DataContract]
    public class ContactIM
    {
        [DataMember(Name = "address")]
        public string address { get; set; }

        /// <summary>
        /// One of ContactsProtocols, or the service's own name.
        /// </summary>
        [DataMember(Name = "protocol")]
        public string protocol { get; set; }

        [DataMember(Name = "rel")]
        public string rel { get; set; }
    }

    [DataContract]
    public class ContactEvent
    {
        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "gd$when")]
        public When when { get; set; }
    }

    [DataContract]
    public class When
    {
        [DataMember(Name = "startTime")]
        public string startTime { get; set; }
    }

    [DataContract]
    public class ContactRelation
    {
        /// <summary>
        /// The related person's name.
        /// </summary>
        [DataMember(Name = "$t")]
        public string t { get; set; }

        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "label")]
        public string label { get; set; }
    }

    [DataContract]
    public class ContactUserDefinedField
    {
        [DataMember(Name = "key")]
        public string key { get; set; }

        [DataMember(Name = "value")]
        public string value { get; set; }
    }
}
