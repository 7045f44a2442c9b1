/*
 * Reads calendar data from the cloud web service for one signed-in account: the startup payload
 * with the calendar lists, all events as raw JSON, and the parsed details of a single event. Every
 * call builds its own NetClient from the token record's cookies, sends the account's dsid and
 * client ID, and disposes the client in a finally block.
 */
using calriVio.Core.iCloud.Global;
using calriVio.Core.iCloud.Models;
using calriVio.Core.iCloud.QureyData;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloudManage.Enums;
using calriVio.Core.iCloudManage.Models;
using Newtonsoft.Json;
using calriVio.HttpLib;
using System;
using System.Linq;
using System.Net;

namespace calriVio.Core.iCloud.iCloudData
{
    public class iCloudCalendar
    {

        ReqConfig reqConfig;
        private LoginTokenRecord TokenInfo;
        private string _clientId;

        /// <summary>
        /// As with the other account readers, a token record for AppleID must already exist, or
        /// reading ClientID throws.
        /// </summary>
        public iCloudCalendar(string AppleID)
        {
            TokenInfo = GlobalData.LoginTokenRecordL.FirstOrDefault(j => j.userID == AppleID);
            _clientId = TokenInfo.ClientID;
            reqConfig = new ReqConfig()
            {
                Dsid = iCloudDataReqHostProvider.getDsidValue(TokenInfo.doubleCheckResponse),
                CookieContainer = TokenInfo.cookieContainer,
                HostURL = iCloudDataReqHostProvider.GetRequestHostUrl(TokenInfo.doubleCheckResponse ,RequestCloudEnum.Calendar),
            };
        }

        /// <summary>
        /// Returns the raw startup JSON. An empty string comes back in three cases: no calendar
        /// host (errorCode untouched), no cookie container (-2), or an exception (-4, traced).
        /// errorCode is never reset here, so the caller must set it before calling.
        /// </summary>
        public string ReadCalendarTypes(ref int errorCode)
        {
            if (string.IsNullOrEmpty(reqConfig.HostURL))
            {
                return "";
            }
            if (reqConfig.CookieContainer == null)
            {
                errorCode = -2;
                return "";
            }
            // The startup request carries a fixed, short date range rather than one derived from
            // the current date.
            string jsonPath = string.Format("/ca/startup?clientBuildNumber=16GProject81&clientMasteringNumber=16G76&clientVersion=5.1&dsid={0}&endDate={1}&lang=en-us&requestID=3&startDate={2}&usertz=US/Pacific", reqConfig.Dsid, "2016-12-26", "2016-12-20");
            string content = "";
            string UserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/40.0.2214.93 Safari/537.36";

            NetClient client = new NetClient(TokenInfo.cookieContainer, @"https://www.icloud.com", @"https://www.icloud.com", @"*/*", "text/plain;charset=UTF-8", UserAgent);
            // The host URL loses its first eight characters before being passed to GET along with
            // the path.
            string reHo = reqConfig.HostURL.Substring(8);
            try
            {
                // The content is returned from inside the try; the finally block still disposes
                // the client before the caller receives it.
                content = client.GET(reHo, jsonPath, true);
                return content;
            }
            catch (Exception ex)
            {                                              
                errorCode = -4;
                System.Diagnostics.Trace.TraceError("Get iCloud Data Json Exception:" + ex.Message);
            }
            finally
            {
                client.Dispose();
                client = null;
            }
            return content;
        }

        /// <summary>
        /// Same contract as ReadCalendarTypes, except that errorCode is first reset to 0. A result
        /// of 0 therefore means either the request completed without throwing or no host was known,
        /// and in the no-host case the string is empty.
        /// </summary>
        public string ReadCalendarEventDatas(ref int errorCode)
        {
            errorCode = 0;
            if (string.IsNullOrEmpty(reqConfig.HostURL))
            {
                return "";
            }
            if (reqConfig.CookieContainer == null)
            {
                errorCode = -2;
                return "";
            }
            // A fixed window spanning many decades is requested, so all events come back in one
            // call.
            string jsonPath = string.Format("/ca/events?clientBuildNumber=1907Project36&clientId={0}&clientMasteringNumber=1907B29&clientVersion=5.1&dsid={1}&endDate={2}&lang=en-us&startDate={3}&usertz=US/Pacific",_clientId,reqConfig.Dsid, "2122-12-31", "1970-01-01");
            string content = "";
            string UserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/40.0.2214.93 Safari/537.36";
            NetClient client = new NetClient(reqConfig.CookieContainer, @"https://www.icloud.com", @"https://www.icloud.com", @"*/*", "text/plain;charset=UTF-8", UserAgent);
            string reHo = reqConfig.HostURL.Substring(8);
            try
            {
                content = client.GET(reHo, jsonPath, true);
                return content;
            }
            catch (Exception ex)
            {                                               
                errorCode = -4;
                System.Diagnostics.Trace.TraceError("Get iCloud Data Json Exception:" + ex.Message);
            }
            finally
            {
                client.Dispose();
                client = null;
            }
            return content;
        }

        /// <summary>
        /// Loads one event's details, using pGUid and Guid as the two path segments. Returns null
        /// when there is no host, when the request fails or returns nothing, or when the JSON
        /// cannot be deserialized; failures are only traced.
        /// </summary>
        public CalendarDetailModel ReadCalendarDetailData(string pGUid, string Guid)
        {
            CalendarDetailModel models = null;
            if (string.IsNullOrEmpty(reqConfig.HostURL))
            {
                return null;
            }
            string jsonPath = string.Format("/ca/eventdetail/{0}/{1}?clientBuildNumber=1907Project36&clientId={2}&clientMasteringNumber=1907B29&clientVersion=5.1&dsid={3}&lang=en-us&usertz=US/Pacific", pGUid, Guid, _clientId, reqConfig.Dsid);
            string UserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/40.0.2214.93 Safari/537.36";
            NetClient client = new NetClient(TokenInfo.cookieContainer, @"https://www.icloud.com", @"https://www.icloud.com", @"*/*", "text/plain;charset=UTF-8", UserAgent);
            string reHo = reqConfig.HostURL.Substring(8);
            string content = "";
            try
            {
                content = client.GET(reHo, jsonPath, true);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("Get iCloud Data Json Exception:" + ex.Message);
            }
            finally
            {
                client.Dispose();
                client = null;
            }
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    models = JsonStreamHelper.Deserialize<CalendarDetailModel>(content);
                }
                catch(Exception ex)
                {
                    System.Diagnostics.Trace.TraceWarning("Deserialize calendar json data exception:" + ex.Message);
                }
            }
            return models;
        }
    }
}
