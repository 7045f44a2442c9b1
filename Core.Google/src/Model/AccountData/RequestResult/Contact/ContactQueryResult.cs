using System.Collections.Generic;
using Core.Google.Model.AccountData.Contact;
using Newtonsoft.Json;

namespace Core.Google.Model.AccountData.RequestResult.Contact
{
    /// <summary>
    /// The contacts a query read. One page of the People API's connection list has the same shape,
    /// so each page is read into this type too.
    /// </summary>
    public class ContactQueryResult
    {
        [JsonProperty("connections")]
        public List<Person> Contacts { get; set; }

        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }

        public bool HasItem
        {
            get { return Contacts != null && Contacts.Count > 0; }
        }
    }
}
