/*
 * Reads and adds address-book contacts through the contacts feed, sending a bearer token and, on
 * most calls, a GData-Version header of 3.0. PageList fetches up to 10,000 contacts in one JSON
 * request. InsertContact first asks myContactGroupId for the system group whose id is contacts,
 * places the new contact in it and then posts it. Each public method catches and traces
 * exceptions, so failures come back as null or false instead of being thrown. The small
 * DataContract classes map the feed's JSON, where text values sit under a $t key.
 */
using Core.Google;
using calriVio.Core.GoogleManage.Models;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

namespace calriVio.Core.GoogleManage.Model.contact
{
    public class GoogleContact
    {
        /// <summary>
        /// There is no paging: start-index 0 and max-results 10,000 ask for up to 10,000 entries in
        /// one response. Returns null on a non-200 status or any exception; otherwise returns the
        /// deserialized feed.
        /// </summary>
        public async Task<GoogleContactData> PageList(CloudUserAuth auth)
        {
            GoogleContactData googleContactData = null;
            try
            {
                //初始化一个HTTP客户端。
                IHttpCURD httpCURD = new calriVio.Internet.NetworkToolkit.HttpBase.imp.calriVioHttpCURD();

                //准备请求数据。
                HttpReqData httpReqData = new HttpReqData();
                //目前M8版本是3.0，如将来升级需要通过文件[Google Data API Developer Guide]来把版本升级到最新版,
                //参考官网https://developers.google.com/google-apps/contacts/v3/#protocol_version
                string api = GoogleApiAddress.Get("m8/feeds/contacts/default/full?alt=json&start-index=0&max-results=10000");
                httpReqData.Url = api;

                var headers = new Dictionary<string, string>();
                headers.Add("GData-Version", "3.0");
                headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
                httpReqData.Headers = headers;
                var resp = await httpCURD.Get(httpReqData);

                if (resp.HttpStatusCode != HttpStatusCode.OK)
                {
                    Trace.TraceWarning("Get google contact return state: " + resp.HttpStatusCode.ToString());
                    return null;
                }

                IHttpFile httpFile = new calriVio.Internet.NetworkToolkit.HttpBase.imp.calriVioHttpFile();
                // Uses Newtonsoft's JsonConvert from the using directive, whereas the insert and
                // group calls name Newtonsoft.Json.JsonConvert explicitly.
                googleContactData = JsonConvert.DeserializeObject<GoogleContactData>(resp.Body);
            }
            catch (System.Exception ex)
            {
                Trace.TraceError("Get google data exception: " + ex.Message);
            }

            return googleContactData;
        }

        /// <summary>
        /// Adds one contact and returns true on 200 or 201, false otherwise. A null or empty
        /// userEmail becomes default, which addresses the signed-in user's own feed.
        /// googleContactInsertData is changed in place before posting, so the caller's object keeps
        /// the added membership or the cleared fields afterwards.
        /// </summary>
        public async Task<bool> InsertContact(CloudUserAuth auth, GoogleContactInsertData googleContactInsertData, string userEmail)
        {
            bool result = false;

            try
            {
                if (string.IsNullOrEmpty(userEmail))
                {
                    userEmail = "default";
                }
                //初始化一个HTTP客户端。
                IHttpCURD httpCURD = new calriVio.Internet.NetworkToolkit.HttpBase.imp.calriVioHttpCURD();

                //准备请求数据。
                HttpReqData httpReqData = new HttpReqData();
                httpReqData.Url = string.Format(GoogleApiAddress.Get("m8/feeds/contacts/{0}/full?alt=json"), userEmail);

                var headers = new Dictionary<string, string>();
                //https://developers.google.com/google-apps/contacts/v3/?hl=zh-CN#protocol_version
                var contactGroupId = await myContactGroupId(auth);
                if (!string.IsNullOrEmpty(contactGroupId))
                {
                    // With the group found, the contact is placed in it and the version 3.0 header
                    // is sent.
                    googleContactInsertData.contactGroupMembershipInfo = new ContactGroupMembershipInfo()
                    {
                        deleted = false,
                        href = contactGroupId
                    };
                    headers.Add("GData-Version", "3.0");
                }
                else
                {
                    // Without a group id, websites and contactRelations are set to null and the
                    // insert carries no GData-Version header.
                    googleContactInsertData.websites = null;
                    googleContactInsertData.contactRelations = null;
                }

                headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
                httpReqData.Headers = headers;

                // Serialized with Newtonsoft.Json.JsonConvert, the same serializer
                // myContactGroupId uses to read the groups.
                httpReqData.Body = Newtonsoft.Json.JsonConvert.SerializeObject(googleContactInsertData);

                var httpRespData = await httpCURD.Post(httpReqData);
                if (httpRespData.HttpStatusCode == HttpStatusCode.OK || httpRespData.HttpStatusCode == HttpStatusCode.Created)
                {
                    result = true;
                }
                else
                {
                    Trace.TraceInformation("Insret google contact return state: " + httpRespData.HttpStatusCode.ToString());
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceInformation("Insret google contact exception: " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns the $t id text of the system group whose system id is contacts, matched
        /// case-insensitively, for use as the membership href. Returns null when no group matches,
        /// when the status is not 200, or when anything throws.
        /// </summary>
        public async Task<string> myContactGroupId(CloudUserAuth auth)
        {
            try
            {
                //准备请求数据。
                HttpReqData httpReqData = new HttpReqData();
                httpReqData.Url = GoogleApiAddress.Get("m8/feeds/groups/default/full?alt=json");

                var headers = new Dictionary<string, string>();
                headers.Add("GData-Version", "3.0");
                headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
                httpReqData.Headers = headers;

                var httpRespData = await new calriVio.Internet.NetworkToolkit.HttpBase.imp.calriVioHttpCURD().Get(httpReqData);
                if (httpRespData.HttpStatusCode == HttpStatusCode.OK)
                {
                    var contactGroupData = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleContactGroupRespData>(httpRespData.Body);
                    if (contactGroupData != null)
                    {
                        // A body without a feed object throws here, and the catch turns that into
                        // null.
                        List<GroupEntryItem> groupEntryItems = contactGroupData.feed.entry;
                        if (groupEntryItems != null)
                        {
                            foreach (var gc in groupEntryItems)
                            {
                                // Entries without a system group, or without its id, are skipped;
                                // ToLower lets Contacts or CONTACTS match as well.
                                if (gc.gContactsystemGroup != null && gc.gContactsystemGroup.id != null && gc.gContactsystemGroup.id.ToLower().Equals("contacts"))
                                {
                                    return gc.id.id;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Trace.TraceInformation("Get google contact group id return state: " + httpRespData.HttpStatusCode.ToString());
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceInformation("Get google contact group id exception: " + ex.Message);
            }

            return null;
        }
    }

    //进入Google M8接口返回的数据段：entry.id.$t和entry.id
    [System.Runtime.Serialization.DataContract]
    public class Id
    {
        /// <summary>
        /// myContactGroupId returns this value for the matching group, and InsertContact uses it as
        /// the membership href.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string id { get; set; }
    }

    //进入Google M8接口返回的数据段：entry.updated.$t
    [System.Runtime.Serialization.DataContract]
    public class Updated
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string updateTime { get; set; }
    }

    //进入Google M8接口返回的数据段：entry.category
    public class CategoryItem
    {
        /// <summary>
        /// scheme names the category vocabulary, and term is the value within it.
        /// </summary>
        public string scheme { get; set; }
        public string term { get; set; }
    }

    //进入Google M8接口返回的数据段：entry.title.$t
    [System.Runtime.Serialization.DataContract]
    public class Title
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; }
    }

    /// <summary>
    /// One link of an entry: rel says what the link is for, type gives its MIME type and href its
    /// address.
    /// </summary>
    public class LinkItem
    {
        public string rel { get; set; }
        public string type { get; set; }
        public string href { get; set; }
    }

    //进入Google M8接口返回的数据段：entry.content.$t
    [System.Runtime.Serialization.DataContract]
    public class Content
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string remark { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; }
    }

    /// <summary>
    /// Organization title, name and department each wrap a single $t text value in the same way.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class OrgTitle
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string orgTitle { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class OrgName
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string orgName { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class OrgDepartment
    {
        [System.Runtime.Serialization.DataMember(Name = "$t")]
        public string orgDepartment { get; set; }
    }
}
