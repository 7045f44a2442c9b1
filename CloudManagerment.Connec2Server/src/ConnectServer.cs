/*
 * Wraps each server endpoint the client uses in a method that builds one request with
 * HttpReqNetClient and returns the toolkit's HttpResponse; UpdateUserInfoByPost instead uses
 * HttpClient asynchronously and returns the body text. Callers reach the methods through the
 * shared object from Instence. Most requests read the same mutable Language value for their
 * Accept-Language header, and two read NewLanguage, so changing either property affects every
 * later call that uses it. Form bodies come from SubmitForm, which writes a url-encoded string or
 * a multipart body depending on whether a boundary is given, while JSON bodies arrive from callers
 * as ready-made strings. Most methods also set the timeout, Client and User-Agent, and add a
 * Bearer Authorization header built from a token argument; URLs come from URLManager constants
 * with ids and query values appended.
 */
using CloudManagerment.Utility;
using calriVio.Internet.NetworkToolkit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace CloudManagerment.Connec2Server
{
    /// <summary>
    /// Holds no per-request state: each method creates a fresh HttpReqNetClient, so the only values
    /// shared between calls are TIMEOUT, the two language fields and the language event.
    /// </summary>
    public sealed class ConnectServer
    {
        /// <summary>
        /// Passed to TimeOutSet by most requests; CheckFiles and AasyncFiles pass 10*1000 instead,
        /// one sixth of this 60000. The field is readonly, so it cannot change after construction.
        /// </summary>
        readonly int TIMEOUT = 60000;
        /// <summary>
        /// Holds the object that Instence hands out. Because the field is volatile, a write made on
        /// one thread is visible to reads on other threads.
        /// </summary>
        private static volatile ConnectServer _instance;
        /// <summary>
        /// 获取服务器的单实例.
        /// </summary>
        /// <returns></returns>
        public static ConnectServer Instence()
        {
            // The first call finds null and creates the object, and later calls return that same
            // object. As a result, Language and NewLanguage set through one caller apply to
            // requests made by every other caller.
            if (_instance == null)
            {
                _instance = new ConnectServer();
            }
            return _instance;
        }
       
        /// <summary>
        /// Most requests send this value unchanged as Accept-Language. The default lists en-US
        /// first, then plain en with quality weight 0.9, which is the HTTP way of ranking language
        /// preferences.
        /// </summary>
        private string _language = "en-US,en;q=0.9";

        /// <summary>
        /// 多语言支持类型
        /// </summary>
        public string Language
        {
            get { return _language; }
            // The setter makes no checks, so the next request sends the new value exactly as
            // given.
            set { _language = value; }
        }

        /// <summary>
        /// Short language code kept separately from Language. In this class, only
        /// GetPushMessageDetailsWidthoutToken and AUActivite send it as their header.
        /// </summary>
        private string newLanguage = "en";
        public string NewLanguage
        {
            get {
                // Null or empty is replaced with "en" on read, and the replacement is stored back
                // in the field, so this getter never returns an empty code.
                if (string.IsNullOrEmpty(newLanguage))
                    newLanguage = "en";
                return newLanguage;
            }
            set
            {
                // string.Equals(string) compares ordinally and with case, so "EN" after "en"
                // counts as a change. Setting the same string again does not raise the event a
                // second time.
                if (!newLanguage.Equals(value))
                {
                    newLanguage = value;
                    // The field is updated before the event is raised, so handlers that read
                    // NewLanguage see the new value. Handlers run synchronously on the setter's
                    // thread, and with no subscribers the null-conditional call does nothing.
                    LanguageChangeEvent?.Invoke();
                }
            }
        }

        /// <summary>
        /// The event passes no arguments, so subscribers read NewLanguage to learn the new code.
        /// Being internal, it can only be subscribed to from within this assembly.
        /// </summary>
        internal event LanguageChangeHandle LanguageChangeEvent;
        internal delegate void LanguageChangeHandle();
        /// <summary>
        /// 根据传入的内容，生成提交到服务器的表单数据
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="boundary"></param>
        private string SubmitForm(Dictionary<string, string> postData, string boundary)
        {
            // A null postData returns an empty string. So callers that check for null first and
            // ThirdOauth2, which does not check, send the same empty body.
            StringBuilder stringBuilder = new StringBuilder();
            if (postData != null)
            {
                // A null or empty boundary selects url-encoded output; any other value selects
                // multipart. SetUserInfo, UpdateUserInfo, SetStartApplication and ThirdOauth2 pass
                // "" here, while CreateUser and the dictionary GetUserInfo pass a tick-count
                // boundary.
                if (string.IsNullOrEmpty(boundary))
                {
                    // Keys and values are URL-escaped, so a value containing '&', '=' or '+'
                    // stays one field.
                    bool isFirstKey = true;
                    foreach (string key in postData.Keys)
                    {
                        // The flag writes '&' before every pair except the first, so the result
                        // has no leading or trailing separator, and an empty dictionary gives "".
                        // Pairs follow the dictionary's enumeration order. Example:
                        // {"a":"x&y","b":null} becomes a=x%26y&b=, with the null value written as
                        // an empty string.
                        if (!isFirstKey)
                        {
                            stringBuilder.Append("&");
                        }
                        isFirstKey = false;
                        stringBuilder.Append($"{Uri.EscapeDataString(key)}={Uri.EscapeDataString(postData[key] ?? "")}");
                    }
                }
                else
                {
                    // Each field becomes a delimiter line, a Content-Disposition line, an empty
                    // line and then the raw value. Neither the name nor the value is escaped here,
                    // and every line ends with a bare \n.
                    foreach (string key in postData.Keys)
                    {
                        // This delimiter puts 29 dashes before the boundary. CreateUser and
                        // GetUserInfo declare the boundary parameter with 27 dashes, and a
                        // multipart delimiter is "--" followed by that parameter, so 2 + 27 = 29.
                        // Changing either dash count alone breaks the match.
                        stringBuilder.Append($"-----------------------------{boundary}\n");
                        stringBuilder.Append("Content-Disposition:form-data; name=\"" + key + "\"\n\n");
                        stringBuilder.Append(postData[key] + "\n");
                    }
                    // The closing delimiter adds "--" after the boundary to end the multipart
                    // body. It is written even when postData is empty, in which case the whole
                    // body is this one line.
                    stringBuilder.Append($"-----------------------------{boundary}--\n");
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Create a new account.
        /// </summary>
        /// <param name="postData">Data of New Account</param>
        /// <returns></returns>
        public HttpResponse CreateUser(Dictionary<string, string> postData)
        {
            // The current tick count, as a decimal string, serves as the boundary. It is computed
            // once so that the body built by SubmitForm and the Content-Type header set below use
            // the same value.
            string boundary = DateTime.Now.Ticks.ToString();
            string content = SubmitForm(postData, boundary);
            // The four-argument constructor is given URLManager.Host and "application/json". The
            // ContentType call then declares the multipart type, using the boundary computed
            // above.
            var httpReq = new HttpReqNetClient(URLManager.URL_CreateUser, "POST", URLManager.Host, "application/json");
            httpReq.ContentType($"multipart/form-data; boundary=---------------------------{boundary}");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
           return httpReq.GetHttpResponse(content);
        }
       
        /// <summary>
        /// Gets the user info.
        /// </summary>
        /// <param name="postData">Post data.</param>
        /// <returns>The user info.</returns>
        public HttpResponse GetUserInfo(Dictionary<string, string> postData)
        {
            // Builds the same multipart request as CreateUser but sends it to URL_Login. Passing a
            // dictionary selects this overload, while passing one string selects the token-based
            // GET further down.
            string boundary = DateTime.Now.Ticks.ToString();
            string content = SubmitForm(postData, boundary);
            var httpReq = new HttpReqNetClient(URLManager.URL_Login, "POST", URLManager.Host, "application/json");
            httpReq.ContentType($"multipart/form-data; boundary=---------------------------{boundary}");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            return httpReq.GetHttpResponse(content);
        }

        /// <summary>
        /// Set up user info
        /// </summary>
        /// <param name="postData">Data of the user info</param>
        /// <param name="token">User token</param>
        /// <returns></returns>
        internal HttpResponse SetUserInfo(Dictionary<string, string> postData, string token)
        {
            string boundary = DateTime.Now.Ticks.ToString();
            // Passing "" as the boundary makes SubmitForm produce url-encoded pairs, which matches
            // the application/x-www-form-urlencoded type set below.
            string content = SubmitForm(postData, "");
            // Sends a PATCH to URL_User. The token becomes Bearer credentials, and X-CSRF-TOKEN is
            // added with an empty value, as in the other internal form methods.
            var httpReq = new HttpReqNetClient(URLManager.URL_User, "PATCH", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/x-www-form-urlencoded");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse(content);
        }

        /// <summary>
        /// Set user avarter
        /// </summary>
        /// <param name="imagePath">Path of the avarter</param>
        /// <param name="token">User token</param>
        /// <returns></returns>
        internal HttpResponse SetUserAvatar(string imagePath,string fileName, string token, ref byte[] avatarBytes)
        {
            // The file name travels in a custom filename header rather than in a form field. The
            // body is raw bytes, not a form, and this method sets no content type.
            var httpReq = new HttpReqNetClient(URLManager.URL_UserAvatar, "POST", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            httpReq.AddHead("Authorization", "Bearer " + token);
            httpReq.AddHead("X-Requested-With", "XMLHttpRequest");
            httpReq.AddHead("filename", fileName);
            // FileMode.Open requires imagePath to exist, so a missing file throws before any
            // request is built or sent.
            using (FileStream fileStream = new FileStream(imagePath, FileMode.Open))
            {
                avatarBytes = new byte[fileStream.Length];
                fileStream.Read(avatarBytes, 0, avatarBytes.Length);
            }
            // The bytes that are sent, and that the caller receives through the ref parameter, are
            // the ones ImageHelper.LocalImgByte returns for the same path with the arguments 90
            // and true.
            avatarBytes = ImageHelper.LocalImgByte(imagePath, 90, true);
            return httpReq.GetHttpResponse(avatarBytes);
        }

        /// <summary>
        /// Sends the email to verify.
        /// </summary>
        /// <returns>The email to verify.</returns>
        public HttpResponse SendEmailToVerify(string token)
        {
            // Sends a GET with an empty body. The token is the only caller value in the request,
            // since there is no query string.
            var httpReq = new HttpReqNetClient(URLManager.URL_AccountActivation, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Third party login
        /// </summary>
        /// <param name="cloudType">Cloud type</param>
        /// <returns></returns>
        public string ThirdLogin(string cloudType)
        {
            // Builds a URL string and sends nothing. Example: cloudType "abc" gives URL_ThridLogin
            // + "/abc?app=drive-windows". cloudType is inserted without escaping.
            string extraPara = "app=drive-windows";
            return $"{URLManager.URL_ThridLogin}/{cloudType}?{extraPara}";
        }

        /// <summary>
        /// Third party loging with code
        /// </summary>
        /// <param name="postdata">The data to be sent</param>
        /// <returns></returns>
        public HttpResponse ThirdCodeLogin(string postdata)
        {
            // Uses the two-argument constructor and sets Accept and Content-Type explicitly. No
            // Authorization or User-Agent header is added, and postdata is sent as the JSON body
            // exactly as given.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_ThridLoginCode}", "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            return httpReq.GetHttpResponse(postdata);
        }

        /// <summary>
        /// Actives the email.
        /// </summary>
        /// <returns>The email.</returns>
        /// <param name="UserToken">User token.</param>
        public HttpResponse ActiveEmail(string userToken)
        {
            // Sends a GET with an empty body to URL_ActiveEmail. It carries only the token, the
            // client name and the language.
            var httpReq = new HttpReqNetClient(URLManager.URL_ActiveEmail, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Binds the cloud.
        /// </summary>
        /// <returns>The cloud.</returns>
        /// <param name="cloudType">Cloud type.</param>
        /// <param name="UserToken">User token.</param>
        public HttpResponse BindCloudPHP(string cloudType, string userToken)
        {
            // cloudType is appended as one path segment, so "abc" requests URL_BindCloud/abc. It
            // is not escaped, so a '/' or '?' in it would change the path or start a query.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_BindCloud}/{cloudType}", "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Deletes the cloud.
        /// </summary>
        /// <returns>The cloud.</returns>
        /// <param name="cloudId">Cloud identifier.</param>
        /// <param name="UserToken">User token.</param>
        public HttpResponse DeleteCloudPHP(string cloudId, string userToken)
        {
            // Sends a DELETE with the cloud id as the last path segment and an empty body.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_DeleteCloud}/{cloudId}", "DELETE", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Renames the cloud serive.
        /// </summary>
        /// <returns>The cloud serive.</returns>
        /// <param name="cloudId">Cloud identifier.</param>
        /// <param name="newName">New name.</param>
        /// <param name="UserToken">User token.</param>
        public HttpResponse RenameCloudSerive(string cloudId, string newName, string userToken)
        {
            string boundary = DateTime.Now.Ticks.ToString();
            // newName is escaped for the url-encoded body, so a name containing '&' or '=' stays
            // a single field.
            string content = $"name={Uri.EscapeDataString(newName)}";
            // Uses the five-argument constructor, whose last argument matches the url-encoded
            // body. The path is URL_RenameCloud/{cloudId}/rename, so cloud id 7 is sent to
            // URL_RenameCloud/7/rename.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_RenameCloud}/{cloudId}/rename", "PATCH", URLManager.Host, "application/json", "application/x-www-form-urlencoded");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(content);
        }

        /// <summary>
        /// Gets the cloud list.
        /// </summary>
        /// <returns>The cloud list.</returns>
        /// <param name="UserToken">User token.</param>
        public HttpResponse GetCloudList(string userToken)
        {
            // Sends a plain authenticated GET. The list itself is in the returned HttpResponse for
            // the caller to parse.
            var httpReq = new HttpReqNetClient(URLManager.URL_DriveList, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the push message.
        /// </summary>
        /// <returns>The push message.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="productID">Product ID.</param>
        /// <param name="productVersion">Product version.</param>
        /// <param name="machineCode">Machine code.</param>
        public HttpResponse GetPushMessage(string userToken, int productID, string productVersion, string machineCode)
        {
            string url = URLManager.URL_GetPushMessageList;
            // With a version, the query carries client_version_id and no machine_code; without
            // one, it carries machine_code instead. Example: productID 3, version "" and machine
            // "m1" give ?client_id=3&zone=UTC&machine_code=m1 when the zone lookup falls back.
            // Only the zone value is escaped.
            if (!string.IsNullOrEmpty(productVersion))
            {
                // The zone parameter is the URL-escaped IANA name from GetSystemTimeZoneName, for
                // example "Europe%2FBerlin". It falls back to "UTC".
                url = url + $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}";
            }
            else
            {
                url = url + $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}";
            }
            var httpReq = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the push message width token.
        /// </summary>
        /// <returns>The push message width token.</returns>
        /// <param name="productId">Product identifier.</param>
        /// <param name="machineId">Machine identifier.</param>
        /// <param name="productName">Product name.</param>
        public HttpResponse GetPushMessageWidthToken(string productId, string machineId, string productName)
        {
            // Sends no Authorization header. Instead, the product is named through the Client-Id
            // and Client-Name headers and the machine through machine_code in the query.
            string url = URLManager.URL_GetPushMessageListWidthoutToken;
            url = url + $"?machine_code={machineId}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}";
            var httpReq = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Client-Id", productId);
            httpReq.AddHead("Client-Name", productName);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the history push message.
        /// </summary>
        /// <returns>The history push message.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="productID">Product ID.</param>
        /// <param name="productVersion">Product version.</param>
        /// <param name="page">Page.</param>
        public HttpResponse GetHistoryPushMessage(string userToken, int productID, string productVersion, int page)
        {
            // Branches like GetPushMessage, except that both branches add page and neither adds
            // machine_code. page is written as a decimal integer, so page 2 ends the query with
            // &page=2.
            string url = URLManager.URL_GetHistoryPushMessageList;
            if (!string.IsNullOrEmpty(productVersion))
            {
                url = url + $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            else
            {
                url = url + $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            var httpReq = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the history push message width token.
        /// </summary>
        /// <returns>The history push message width token.</returns>
        /// <param name="productId">Product identifier.</param>
        /// <param name="productName">Product name.</param>
        /// <param name="machineCode">Machine code.</param>
        /// <param name="page">Page.</param>
        public HttpResponse GetHistoryPushMessageWidthToken(string productID, string productName, string machineCode, int page)
        {
            // The tokenless history variant. Here machineCode identifies the device in the query,
            // while productID and productName travel as the Client-Id and Client-Name headers.
            string url = URLManager.URL_GetHistoryPushMessageListWidthoutToken;
            url = url + $"?machine_code={machineCode}&page={page}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}";
            var httpReq = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Client-Id", productID);
            httpReq.AddHead("Client-Name", productName);
            httpReq.AddHead("Accept-Language", Language);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the push message details.
        /// </summary>
        /// <returns>The push message details.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="messageId">Message identifier.</param>
        /// <param name="theme">Theme.</param>
        public HttpResponse GetPushMessageDetails(string userToken, string messageId, string theme)
        {
            string url = URLManager.URL_GetPushMessageDetails;
            // messageId is appended to URL_GetPushMessageDetails with no separator, so the
            // constant must end where an id can follow. Example: id 42 with theme "dark" gives the
            // constant, then 42?zone=<zone>&theme=dark. theme is not escaped.
            url = url + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&theme={theme}";
            // Sends a POST with an empty body, because every input travels in the URL.
            var httpReq = new HttpReqNetClient(url, "POST", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the push message details widthout token.
        /// </summary>
        /// <returns>The push message details widthout token.</returns>
        /// <param name="messageId">Message identifier.</param>
        /// <param name="productId">Product identifier.</param>
        /// <param name="productName">Product name.</param>
        /// <param name="machineCode">Machine code.</param>
        /// <param name="theme">Theme.</param>
        public HttpResponse GetPushMessageDetailsWidthoutToken(string messageId, string productId, string productName, string machineCode, string theme)
        {
            // Differs from the token variant in three ways: it adds machine_code to the query,
            // sends no Client or Authorization header, and uses NewLanguage rather than Language
            // for Accept-Language.
            string url = URLManager.URL_GetPushMessageDetailsWidthoutToken;
            url = url + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}&theme={theme}";
            var httpReq = new HttpReqNetClient(url, "POST", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client-Id", productId);
            httpReq.AddHead("Client-Name", productName);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", NewLanguage);
            return httpReq.GetHttpResponse("");
        }


        /// <summary>
        /// Gets the category cloud list.
        /// </summary>
        /// <returns>The category cloud list.</returns>
        /// <param name="UserToken">User token.</param>
        public HttpResponse GetCategoryCloudList(string userToken)
        {
            // Sends a plain authenticated GET to URL_Category, with headers matching GetCloudList.
            var httpReq = new HttpReqNetClient(URLManager.URL_Category, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Refres the token.
        /// </summary>
        /// <returns>The token.</returns>
        /// <param name="cloudId">Cloud identifier.</param>
        /// <param name="userToken">User token.</param>
        public HttpResponse RefreToken(string cloudId, string userToken)
        {
            // Sends a GET to URL_Drive/{cloudId}/refresh with an empty body. The user token goes
            // in the Bearer header.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Drive}/{cloudId}/refresh", "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Sets the top menu.
        /// </summary>
        /// <returns>The top menu.</returns>
        /// <param name="cloudId">Cloud identifier.</param>
        /// <param name="userToken">User token.</param>
        public HttpResponse SetTopMenu(string cloudId, string userToken)
        {
            // Uses the two-argument constructor plus AcceptSet instead of passing Host and the
            // accept string to the constructor. The path ends in /{cloudId}/top.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_TopMenu}/{cloudId}/top", "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the history list.
        /// </summary>
        /// <returns>The history list.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse GetHistoryList(string userToken, int limit = 100)
        {
            // limit defaults to 100 and is sent in the query, so GetHistoryList(token) requests
            // URL_History?limit=100.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_History}?limit={limit}", "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Deletes the history item.
        /// </summary>
        /// <returns>The history item.</returns>
        /// <param name="collection_id">Collection identifier.</param>
        /// <param name="userToken">User token.</param>
        public HttpResponse DeleteHistoryItem(string collection_id, string userToken)
        {
            // Sends a DELETE to URL_History/{collection_id} with an empty body.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_History}/{collection_id}", "DELETE", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }
        /// <summary>
        /// Adds the history item.
        /// </summary>
        /// <returns>The history item.</returns>
        /// <param name="cloudId">cloud identifier</param>
        /// <param name="userToken">User token</param>
        /// <param name="postJson">Post json</param>
        public HttpResponse AddHistoryItem(string cloudId, string userToken, string postJson)
        {
            // Sends a POST to the same URL_History/{id} path shape that DeleteHistoryItem uses
            // with DELETE. postJson is sent unchanged as the body, and the content type is set to
            // JSON.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_History}/{cloudId}", "POST", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            httpReq.ContentType("application/json");
            return httpReq.GetHttpResponse(postJson);
        }

        /// <summary>
        /// Creates the share link.
        /// </summary>
        /// <returns>The share link.</returns>
        /// <param name="UserToken">User token.</param>
        public HttpResponse ShareCreate(string userToken, string drive_id, string postData)
        {
            // drive_id is appended as a path segment, and postData is sent as the JSON body
            // exactly as the caller formats it.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Share}/{drive_id}", "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.UserAgentSet(URLManager.UserAgent);
            return httpReq.GetHttpResponse(postData);
        }

        /// <summary>
        /// Shares the delete item.
        /// </summary>
        /// <returns>The delete item.</returns>
        /// <param name="UserToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        public HttpResponse ShareDeleteItem(string userToken, string collection_id)
        {
            // Sends a DELETE to URL_Share/{collection_id} with an empty body. The same path shape
            // is used for PATCH by ShareModify.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Share}/{collection_id}", "DELETE");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Shares the content by email.
        /// </summary>
        /// <returns>The send email.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        /// <param name="emails">Emails.</param>
        public HttpResponse ShareSendEmail(string userToken, string collection_id, string emails)
        {
            // emails is the whole JSON body as the caller formats it. This method neither builds
            // nor checks it, and the path adds an /email segment before the id.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Share}/email/{collection_id}", "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(emails);
        }

        /// <summary>
        /// Shares the modify.
        /// </summary>
        /// <returns>The modify.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse ShareModify(string userToken, string collection_id, string postdata)
        {
            // Sends a PATCH with a caller-built JSON body to the same URL_Share/{collection_id}
            // path that ShareDeleteItem deletes.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Share}/{collection_id}", "PATCH");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(postdata);
        }

        /// <summary>
        /// Shares twitter shorturl modify.
        /// </summary>
        /// <returns>The twitter modify.</returns>
        /// <param name="url">URL.</param>
        public HttpResponse ShareTwitterModify(string url)
        {
            // The caller supplies the full URL. The Client header is the fixed value "twitter"
            // rather than URLManager.ServiceClient, and no token or User-Agent header is sent.
            var httpReq = new HttpReqNetClient(url, "Get");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", "twitter");
            httpReq.AddHead("Accept-Language", Language);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Favorites the share add.
        /// </summary>
        /// <returns>The share add.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        public HttpResponse FavoriteShareAdd(string userToken, string collection_id)
        {
            // FavoriteShareAdd and FavoriteShareDelete use the same URL_FavoriteShare/{id} path
            // and differ only in verb, POST here and DELETE below. Neither sends a body.
            var httpReq = new HttpReqNetClient($"{URLManager.URL_FavoriteShare}/{collection_id}", "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Favorites the share delete.
        /// </summary>
        /// <returns>The share delete.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        public HttpResponse FavoriteShareDelete(string userToken, string collection_id)
        {
            var httpReq = new HttpReqNetClient($"{URLManager.URL_FavoriteShare}/{collection_id}", "DELETE");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Checks the files.
        /// </summary>
        /// <returns>The files.</returns>
        /// <param name="cloudId">Cloud identifier.</param>
        /// <param name="userToken">User token.</param>
        /// <param name="postData">Post data.</param>
        public HttpResponse CheckFiles(string cloudId, string userToken, string postData)
        {
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Check}/{cloudId}", "PATCH");
            // Passes 10*1000 (10000) to TimeOutSet, one sixth of the 60000 in TIMEOUT, so this
            // request waits a shorter time than most others.
            httpReq.TimeOutSet(10*1000);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", $"Bearer {userToken}");
            httpReq.ContentType("application/json");
            return httpReq.GetHttpResponse(postData);
        }

        /// <summary>
        /// Matches CheckFiles in verb, headers, JSON body and shorter timeout. Only the base URL
        /// differs, being URL_Synchronize instead of URL_Check.
        /// </summary>
        public HttpResponse AasyncFiles(string cloudId, string userToken, string postData)
        {
            var httpReq = new HttpReqNetClient($"{URLManager.URL_Synchronize}/{cloudId}", "PATCH");
            httpReq.TimeOutSet(10 * 1000);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", $"Bearer {userToken}");
            httpReq.ContentType("application/json");
            return httpReq.GetHttpResponse(postData);
        }

        /// <summary>
        /// Refreshs the user info.
        /// </summary>
        /// <returns>The user info.</returns>
        /// <param name="token">Token.</param>
        public HttpResponse RefreshUserInfo(string token)
        {
            // Unlike most methods here, it adds no Accept-Language header and sends only the
            // client, User-Agent and token headers.
            var httpReq = new HttpReqNetClient(URLManager.URL_User, "GET", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Feedbacks the method.
        /// </summary>
        /// <returns>The method.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse FeedbackMethod(string userToken, string postdata)
        {
            // postdata is sent unchanged as the JSON body, with the token as Bearer credentials.
            var httpReq = new HttpReqNetClient(URLManager.URL_Feedback, "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(postdata);
        }

        /// <summary>
        /// Sends the log.
        /// </summary>
        /// <returns>The log.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse SendLog(string userToken, string postdata)
        {
            // Posts caller-built JSON to URL_SendLog with the same content and accept types as
            // FeedbackMethod.
            var httpReq = new HttpReqNetClient(URLManager.URL_SendLog, "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(postdata);
        }

        /// <summary>
        /// Gets the user info.
        /// </summary>
        /// <returns>The user info.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse GetUserInfo(string userToken)
        {
            // Passing one string selects this overload, which sends a GET to URL_UserInfo with the
            // token. The dictionary overload above instead posts a multipart form to URL_Login.
            var httpReq = new HttpReqNetClient(URLManager.URL_UserInfo, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the user service info.
        /// </summary>
        /// <returns>The user service info.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse GetUserServiceInfo(string userToken)
        {
            // The address is a literal in this method rather than a URLManager constant, so
            // changing URLManager does not affect this request.
            var httpReq = new HttpReqNetClient($"https://cloud.service.example/api/list", "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the user free traffic.
        /// </summary>
        /// <returns>The user free traffic.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse GetUserFreeTraffic(string userToken)
        {
            // Sends an authenticated GET with an empty body. Its headers match GetUserVIPLimit,
            // and only the URLManager constant differs.
            var httpReq = new HttpReqNetClient(URLManager.URL_UserFreeTraffic, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }
        /// <summary>
        /// Gets the user VIP limit.
        /// </summary>
        /// <returns>The user VIP limit.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse GetUserVIPLimit(string userToken)
        {
            var httpReq = new HttpReqNetClient(URLManager.URL_VIPLimit, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Gets the invite register list.
        /// </summary>
        /// <returns>The invite register list.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="type">Type.</param>
        /// <param name="limit">Limit.</param>
        public HttpResponse GetInviteRegisterList(string userToken, string type, int limit = 200)
        {
            // StringBuilder joins the base URL and the query. limit defaults to 200 and type is
            // not escaped, so type "a" gives ?type=a&limit=200.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(URLManager.URL_InviteRegister);
            stringBuilder.Append($"?type={type}&limit={limit}");
            var httpReq = new HttpReqNetClient(stringBuilder.ToString(), "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Invites the friends send email.
        /// </summary>
        /// <returns>The friends send email.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postData">Post data.</param>
        public HttpResponse InviteFriendsSendEmail(string userToken, string postData)
        {
            // postData is the caller's JSON body, sent unchanged to URL_InviteFriendsEmail with
            // the token.
            var httpReq = new HttpReqNetClient(URLManager.URL_InviteFriendsEmail, "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(postData);
        }

        /// <summary>
        /// Promotions the activate email.
        /// </summary>
        /// <returns>The activate email.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse PromotionActivateEmail(string userToken)
        {
            // PromotionActivateEmail, PromotionInstallSoftware and PromotionAddCloud send
            // identical authenticated GETs and differ only in their URLManager URL.
            var httpReq = new HttpReqNetClient(URLManager.URL_PromotionActivateEmail, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Promotions the install software.
        /// </summary>
        /// <returns>The install software.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse PromotionInstallSoftware(string userToken)
        {
            var httpReq = new HttpReqNetClient(URLManager.URL_PromotionInstallSoftware, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Promotions the add cloud.
        /// </summary>
        /// <returns>The add cloud.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse PromotionAddCloud(string userToken)
        {
            var httpReq = new HttpReqNetClient(URLManager.URL_PromotionAddCloud, "GET");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse("");
        }

        /// <summary>
        /// Auto the login service.
        /// </summary>
        /// <returns>The login service.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse AutoLoginService(string userToken, string postdata)
        {
            // Posts caller-built JSON to URL_AutoLogin. The token is sent as Bearer credentials
            // alongside that body.
            var httpReq = new HttpReqNetClient(URLManager.URL_AutoLogin, "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("Authorization", "Bearer " + userToken);
            return httpReq.GetHttpResponse(postdata);
        }

        /// <summary>
        /// A generic form request in which the caller picks the URL, verb and host, with an empty
        /// host falling back to URLManager.Host. The token is optional: Authorization is added only
        /// when it is non-empty.
        /// </summary>
        internal HttpResponse UpdateUserInfo(string url, HttpMethod method, string host,
            Dictionary<string, string> postData = null, string token = "")
        {
            if (string.IsNullOrEmpty(host)) host = URLManager.Host;
            String postDataStr = "";
            if (postData != null)
            {
                postDataStr = SubmitForm(postData, "");
            }
            var httpReq = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/x-www-form-urlencoded");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token)) httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse(postDataStr);
        }

        /// <summary>
        /// Sends a PUT through a new HttpClient that is disposed after the call.
        /// EnsureSuccessStatusCode throws HttpRequestException for any non-2xx status, so callers
        /// get either the response text or an exception, never an error body.
        /// </summary>
        public async Task<string> UpdateUserInfoByPost(string url, string token, string postData = "")
        {
            string returnValue = null;
            using (var httpClient = new System.Net.Http.HttpClient())
            {
                // The header goes on this per-call client's DefaultRequestHeaders, so it applies
                // only to this one PUT.
                if (!string.IsNullOrEmpty(token)) httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                // The body is postData encoded as UTF-8 and typed as application/json. The default
                // "" sends an empty body with that type.
                using (System.Net.Http.HttpContent content = new System.Net.Http.StringContent(postData, Encoding.UTF8, "application/json"))
                using (System.Net.Http.HttpResponseMessage response = await httpClient.PutAsync(url, content))
                {
                    response.EnsureSuccessStatusCode();
                    returnValue = await response.Content.ReadAsStringAsync();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Unlike UpdateUserInfo, an empty host is passed through unchanged here. data is sent as
        /// the JSON body exactly as given, and Authorization is added only for a non-empty token.
        /// </summary>
        internal HttpResponse SetMessageToReaded(string url, HttpMethod method, string host, string token, string data)
        {
            var httpReq = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/json");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token)) httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse(data);
        }

        /// <summary>
        /// Tokenless counterpart of SetMessageToReaded: it identifies the product through Client-Id
        /// and Client-Name and sends no Authorization header.
        /// </summary>
        internal HttpResponse SetMessageToReadedWidthToken(string url, HttpMethod method, string host,string data,string productId,string productName)
        {
            var httpReq = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/json");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AcceptSet("application/json");
            httpReq.AddHead("Client-Id", productId);
            httpReq.AddHead("Client-Name", productName);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            return httpReq.GetHttpResponse(data);
        }

        /// <summary>
        /// Always posts to URL_StartApplication at URLManager.Host. The body is url-encoded from
        /// postData, or empty when postData is null.
        /// </summary>
        internal HttpResponse SetStartApplication(string token, Dictionary<string, string> postData)
        {
            String postDataStr = "";
            if (postData != null)
            {
                postDataStr = SubmitForm(postData, "");
            }
            var httpReq = new HttpReqNetClient(URLManager.URL_StartApplication, "POST", URLManager.Host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/x-www-form-urlencoded");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token)) httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse(postDataStr);
        }

        internal HttpResponse ThirdOauth2(Dictionary<string, string> postData)
        {
            string postDataStr = "";
            postDataStr = SubmitForm(postData, "");
            // HttpMethod.POST is interpolated to form the verb string, and the five-argument
            // constructor is used with the url-encoded type. No token or Client header is sent.
            var httpReq = new HttpReqNetClient(URLManager.URL_Oauth2,$"{HttpMethod.POST}",URLManager.Host,"application/json", "application/x-www-form-urlencoded");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.AddHead("Accept-Language", Language);
            return httpReq.GetHttpResponse(postDataStr);
        }

        /// <summary>
        /// JSON counterpart of UpdateUserInfo: it has the same host fallback and optional token,
        /// but data arrives as a ready-made JSON string that defaults to empty.
        /// </summary>
        internal HttpResponse ReportUseRecord(string url, HttpMethod method, string host,string data="", string token = "")
        {
            if (string.IsNullOrEmpty(host)) host = URLManager.Host;
            var httpReq = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/json");
            httpReq.AddHead("Accept-Language", Language);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token)) httpReq.AddHead("Authorization", "Bearer " + token);
            return httpReq.GetHttpResponse(data);
        }

        /// <summary>
        /// A non-empty Windows zone id overrides the machine's local zone.
        /// TZConvert.TryWindowsToIana, from the TimeZoneConverter library, maps the chosen Windows
        /// id to an IANA name. The method is static, so the query builders call it without an
        /// instance.
        /// </summary>
        public static string GetSystemTimeZoneName(string id="")
        {
            // An out argument is always assigned by the method it is passed to, so this initial
            // "UTC" does not survive the conversion call. The check after the branch sets "UTC"
            // again when the result is null or empty.
            String zoneName = "UTC";
            if (!String.IsNullOrEmpty(id))
            {
                TimeZoneConverter.TZConvert.TryWindowsToIana(id, out zoneName);
            }
            else
            {
                TimeZoneConverter.TZConvert.TryWindowsToIana(TimeZoneInfo.Local.Id, out zoneName);
            }
            if (String.IsNullOrEmpty(zoneName)) zoneName = "UTC";
            return zoneName;
        }

        /// <summary>
        /// account version to server
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="host"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        internal HttpResponse AUActivite(string url, HttpMethod method, string host, Dictionary<string, string> postData = null)
        {
            // The dictionary is serialized by Json.NET as a JSON object, so a single entry with
            // key "code" and value "x1" becomes {"code":"x1"}. A null dictionary sends an empty
            // body.
            if (string.IsNullOrEmpty(host)) host = URLManager.Host;
            string postDataStr = "";
            if (postData != null)
            {
                postDataStr = JsonConvert.SerializeObject(postData);
            }
            var httpReq = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.UserAgentSet(URLManager.UserAgent);
            httpReq.ContentType("application/json; charset=utf-8");
            // Sends NewLanguage, the short code, rather than the Language list. The charset is
            // declared explicitly in the content type above.
            httpReq.AddHead("Accept-Language", NewLanguage);
            httpReq.AddHead("X-CSRF-TOKEN", "");
            return httpReq.GetHttpResponse(postDataStr);
        }

        
        /// <summary>
        /// Posts the caller's JSON with only the Client, Accept-Language and JSON type headers. It
        /// sends no token and no User-Agent.
        /// </summary>
        public HttpResponse Subscribe(string postdata)
        {
            var httpReq = new HttpReqNetClient(URLManager.URL_Subscribe, "POST");
            httpReq.TimeOutSet(TIMEOUT);
            httpReq.AcceptSet("application/json");
            httpReq.ContentType("application/json");
            httpReq.AddHead("Client", URLManager.ServiceClient);
            httpReq.AddHead("Accept-Language", Language);
            return httpReq.GetHttpResponse(postdata);
        }
    }
}
