/*
 * Contact card record with scalar name, company and note fields, plus one list for each kind of
 * multi-valued entry: emails, phones, IM handles, addresses, websites, dates, social profiles and
 * related names. Each entry class pairs a Type, which defaults to "other", with a Value and a
 * free-text Label. Most entry classes carry an int Key, while Dates and SocialProfiles use Id
 * instead.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalContact : UniversalBase
    {
        /// <summary>
        /// All lists start empty rather than null, so readers can iterate them directly unless a
        /// caller assigns null through a public setter.
        /// </summary>
        public List<Email> Emails { get; set; } = new List<Email>();

        public List<PhoneNumber> PhoneNumbers { get; set; } = new List<PhoneNumber>();

        public List<IM> IMList { get; set; } = new List<IM>();

        public List<Addresses> Addresses { get; set; } = new List<Addresses>();

        public List<Website> WebSites { get; set; } = new List<Website>();

        public List<Dates> Dates { get; set; } = new List<Dates>();

        public List<SocialProfiles> SocialProfiles { get; set; } = new List<SocialProfiles>();

        public List<URelatedNames> RelatedNameList { get; set; } = new List<URelatedNames>();

        public int Id { get; set; }

        public string AccountName { get; set; }

        public string AccountType { get; set; }

        /// <summary>
        /// Starts with a fixed entity name string; any other value must be assigned explicitly.
        /// </summary>
        public string RecordEntityName { get; set; } = "com.apple.contacts.Contact";

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Kept as its own field beside LastName, and nothing here derives one from the other or
        /// builds FullName from the parts.
        /// </summary>
        public string FamilyName { get; set; }

        public string FullName { get; set; }

        public string FirstNameYomi { get; set; }

        public string LastNameYomi { get; set; }

        public string MiddleNameYomi { get; set; }

        /// <summary>
        /// Raw image bytes; null while no picture has been set.
        /// </summary>
        public byte[] PictureData { get; set; }

        public bool Favorited { get; set; }

        public int Key { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// 尾缀
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 称谓（从属）
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// Separate from Title, which holds the form of address according to its own summary.
        /// </summary>
        public string JobTitle { get; set; }
    }
        
    /// <summary>
    /// 邮箱地址
    /// </summary>
    [Serializable]
    public class Email
    {
        /// <summary>
        /// The "other" default means an entry added without a type still carries one, and the same
        /// holds for every entry class below.
        /// </summary>
        public string Type { get; set; } = "other";

        public string Value { get; set; }

        public string Label { get; set; }

        public int Key { get; set; }
    }
        
    /// <summary>
    /// 电话号码
    /// </summary>
    [Serializable]
    public class PhoneNumber
    {
        public string Type { get; set; } = "other";

        public string Value { get; set; }

        public string Label { get; set; }

        public int Key { get; set; }
    }
        
    /// <summary>
    /// 聊天工具
    /// </summary>
    [Serializable]
    public class IM
    {
        /// <summary>
        /// Names the messaging service, while Type and Label describe the entry as in the other
        /// entry classes.
        /// </summary>
        public string ServiceProvider { get; set; }

        public string Label { get; set; }
        public string Type { get; set; } = "other";


        public string Value { get; set; }

        public int Key { get; set; }
    }

    [Serializable]
    public class Addresses
    {
        /// <summary>
        /// Holds both the structured parts and a single Address string; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }

        public string Address { get; set; }

        public string Label { get; set; }

        public string Type { get; set; } = "other";

        public int Key { get; set; }

    }
  
    [Serializable]
    public class Website
    {
        public string Type { get; set; } = "other";
        public string Value { get; set; }
        public string Label { get; set; }
        public int Key { get; set; }
    }
  
    [Serializable]
    public class Dates
    {
        public string Type { get; set; } = "other";
        public string Value { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Entries of this class are identified by Id where the sibling classes use Key.
        /// </summary>
        public int Id { get; set; }
    }
    
    /// <summary>
    /// 社交账户
    /// </summary>
    [Serializable]
    public class SocialProfiles
    {
        public string Type { get; set; } = "other";
        public string Value { get; set; }

        /// <summary>
        /// An int rather than a bool, and this class defines no values for it.
        /// </summary>
        public int Primary { get; set; }

        public int Id { get; set; }

        public string Username { get; set; }

        public string Label { get; set; }
    }
    
    
    [Serializable]
    public class URelatedNames
    {
        public string Type { get; set; } = "other";

        public string Value { get; set; }

        public string Label { get; set; }

        public int Key { get; set; }
    }
}
