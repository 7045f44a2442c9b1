/*
 * One contact (a person among the account's connections) as the People API's JSON gives it. The
 * property names are the JSON keys, which is how the deserializer fills them; each list holds
 * the person's values of that kind, in the service's order.
 */
using System.Collections.Generic;

namespace Core.Google.Model.AccountData.Contact
{
    public class Person
    {
        public List<PersonName> names { get; set; }
        public List<PersonValue> nicknames { get; set; }
        public List<PersonBirthday> birthdays { get; set; }
        public List<PersonEvent> events { get; set; }
        public List<PersonAddress> addresses { get; set; }
        public List<PersonValue> emailAddresses { get; set; }
        public List<PersonValue> phoneNumbers { get; set; }
        public List<PersonValue> sipAddresses { get; set; }
        public List<PersonValue> urls { get; set; }
        public List<PersonImClient> imClients { get; set; }
        public List<PersonOrganization> organizations { get; set; }
        public List<PersonRelation> relations { get; set; }
        public List<PersonPhoto> photos { get; set; }
        public List<PersonUserDefined> userDefined { get; set; }
    }

    /// <summary>
    /// A typed value: an e-mail address, phone number, SIP address, URL or nickname.
    /// </summary>
    public class PersonValue
    {
        public string value { get; set; }
        public string type { get; set; }
        public string formattedType { get; set; }
    }

    public class PersonName
    {
        public string displayName { get; set; }
        public string familyName { get; set; }
        public string givenName { get; set; }
        public string middleName { get; set; }
        public string honorificPrefix { get; set; }
        public string honorificSuffix { get; set; }
        public string phoneticFamilyName { get; set; }
        public string phoneticGivenName { get; set; }
        public string phoneticMiddleName { get; set; }
    }

    public class PersonBirthday
    {
        public PersonDate date { get; set; }
        public string text { get; set; }
    }

    public class PersonEvent
    {
        public PersonDate date { get; set; }
        public string type { get; set; }
        public string formattedType { get; set; }
    }

    /// <summary>
    /// A calendar date whose year may be missing (0), as for a birthday given without one.
    /// </summary>
    public class PersonDate
    {
        public int year { get; set; }
        public int month { get; set; }
        public int day { get; set; }

        /// <summary>
        /// "yyyy-MM-dd", or "--MM-dd" without a year.
        /// </summary>
        public override string ToString()
        {
            return year > 0 ? string.Format("{0:D4}-{1:D2}-{2:D2}", year, month, day) : string.Format("--{0:D2}-{1:D2}", month, day);
        }
    }

    public class PersonAddress
    {
        public string formattedValue { get; set; }
        public string type { get; set; }
        public string formattedType { get; set; }
        public string poBox { get; set; }
        public string streetAddress { get; set; }
        public string extendedAddress { get; set; }
        public string city { get; set; }
        public string region { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
        public string countryCode { get; set; }
    }

    public class PersonImClient
    {
        public string username { get; set; }
        public string protocol { get; set; }
        public string formattedProtocol { get; set; }
    }

    public class PersonOrganization
    {
        public string name { get; set; }
        public string department { get; set; }
        public string title { get; set; }
    }

    public class PersonRelation
    {
        public string person { get; set; }
        public string type { get; set; }
        public string formattedType { get; set; }
    }

    public class PersonPhoto
    {
        public string url { get; set; }
    }

    public class PersonUserDefined
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
