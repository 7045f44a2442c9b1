/*
 * A contact as the device's contact sync gives it: the person's fields and the lists of labelled
 * values (numbers, e-mails, URLs, related names, addresses, messenger accounts and dates), each of
 * which points back at the contact through ContactKey.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.iPhoneData.CommonEnum;

namespace calriVio.Core.iPhoneData.Parsers.Information
{
    [Serializable]
    public class ContactEntity
    {
        public string Key { get; set; } = "";
        public string RecordEntityName { get; set; } = "com.apple.contacts.Contact";
        public string FirstName { get; set; } = "";
        public string FirstNameYomi { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string MiddleNameYomi { get; set; } = "";
        public string LastName { get; set; } = "";
        public string LastNameYomi { get; set; } = "";
        public string Prefix { get; set; } = "";
        public string Suffix { get; set; } = "";
        public string Nickname { get; set; } = "";
        public string Notes { get; set; } = "";
        public DateTime? Birthday { get; set; }
        public string DisplayAsCompany { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string JobTitle { get; set; } = "";
        public string Department { get; set; } = "";
        public byte[] Image { get; set; }
        public List<ContactKeyValueEntity> PhoneNumberList { get; set; } = new List<ContactKeyValueEntity>();
        public List<ContactKeyValueEntity> EmailAddressList { get; set; } = new List<ContactKeyValueEntity>();
        public List<ContactKeyValueEntity> UrlList { get; set; } = new List<ContactKeyValueEntity>();
        public List<ContactKeyValueEntity> RelatedNameList { get; set; } = new List<ContactKeyValueEntity>();
        /// <summary>The contact's addresses (the name is kept as its callers spell it).</summary>
        public List<ContactAddressEntity> AddressLit { get; set; } = new List<ContactAddressEntity>();
        public List<ContactIMEntity> IMList { get; set; } = new List<ContactIMEntity>();
        public List<ContactDateEntity> DateList { get; set; } = new List<ContactDateEntity>();
    }

    /// <summary>Fields every labelled value of a contact has.</summary>
    [Serializable]
    public abstract class ContactInfoEntity
    {
        public string Key { get; set; } = "";
        /// <summary>Key of the contact the value belongs to.</summary>
        public string ContactKey { get; set; } = "";
        public string Type { get; set; } = "";
        public string Label { get; set; } = "";
        public string RecordEntityName { get; set; } = "";
        public ContactInfoCategoryEnum ContactCategory { get; set; } = ContactInfoCategoryEnum.none;
    }

    /// <summary>A number, e-mail address, URL or related name; RecordEntityName tells which.</summary>
    [Serializable]
    public class ContactKeyValueEntity : ContactInfoEntity
    {
        public ContactKeyValueEntity()
        {
        }

        public ContactKeyValueEntity(string recordEntityName)
        {
            RecordEntityName = recordEntityName;
        }

        public string Value { get; set; } = "";
    }

    [Serializable]
    public class ContactAddressEntity : ContactInfoEntity
    {
        public ContactAddressEntity()
        {
            RecordEntityName = "com.apple.contacts.Street Address";
        }

        public string Street { get; set; } = "";
        public string City { get; set; } = "";
        public string State { get; set; } = "";
        public string PostalCode { get; set; } = "";
        public string Country { get; set; } = "";
    }

    [Serializable]
    public class ContactIMEntity : ContactInfoEntity
    {
        public ContactIMEntity()
        {
            RecordEntityName = "com.apple.contacts.IM";
        }

        public string Service { get; set; } = "";
        public string User { get; set; } = "";
    }

    [Serializable]
    public class ContactDateEntity : ContactInfoEntity
    {
        public ContactDateEntity()
        {
            RecordEntityName = "com.apple.contacts.Date";
        }

        public DateTime? Value { get; set; }
        public string Notes { get; set; } = "";
    }
}
