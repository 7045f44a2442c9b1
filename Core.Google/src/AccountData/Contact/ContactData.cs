using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using Core.Google.Account;
using Core.Google.Model.AccountData.Contact;
using Core.Google.Model.AccountData.RequestResult.Contact;
using Newtonsoft.Json;

namespace Core.Google.AccountData.Contact
{
    /// <summary>
    /// Reads an account's contacts (its connections) from the People API with the account's
    /// bearer token.
    /// </summary>
    public class ContactData
    {
        /// <summary>
        /// The kinds of values asked for each person: every list that Person holds.
        /// </summary>
        private const string PersonFields = "names,nicknames,birthdays,events,addresses,emailAddresses,phoneNumbers,sipAddresses,urls,imClients,organizations,relations,photos,userDefined";

        private readonly AccountInfo _accountInfo;

        public ContactData(AccountInfo accountInfo)
        {
            _accountInfo = accountInfo;
        }

        /// <summary>
        /// Reads every page of connections and returns them together, in the service's order. A
        /// status other than 200 on any page gives null.
        /// </summary>
        public async Task<ContactQueryResult> Query()
        {
            IHttpCURD httpCURD = new calriVioHttpCURD();
            ContactQueryResult result = new ContactQueryResult { Contacts = new List<Person>() };
            string pageToken = null;
            do
            {
                Dictionary<string, string> querys = new Dictionary<string, string>();
                querys.Add("personFields", PersonFields);
                querys.Add("pageSize", "1000");
                if (!string.IsNullOrEmpty(pageToken))
                {
                    querys.Add("pageToken", Uri.EscapeDataString(pageToken));
                }

                HttpReqData httpReqData = new HttpReqData();
                httpReqData.Url = GoogleApiAddress.Get("v1/people/me/connections");
                httpReqData.Parameters = querys;
                httpReqData.Headers = new Dictionary<string, string> { { "Authorization", string.Format("Bearer {0}", _accountInfo.AccessToken) } };

                HttpRespData httpRespData = await httpCURD.Get(httpReqData);
                if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
                {
                    Trace.TraceWarning("Get google connections return state: " + httpRespData.HttpStatusCode.ToString());
                    return null;
                }

                ContactQueryResult page = JsonConvert.DeserializeObject<ContactQueryResult>(httpRespData.Body);
                if (page != null && page.Contacts != null)
                {
                    result.Contacts.AddRange(page.Contacts);
                }
                pageToken = page == null ? null : page.NextPageToken;
            } while (!string.IsNullOrEmpty(pageToken));

            return result;
        }
    }
}
