/*
 * Wraps every call the client makes to the drive web service in one shared object. Each request
 * method builds a fresh HttpReqNetClient, sets the timeout, Accept-Language and, on most calls,
 * the user agent, the Client header and a bearer token, then returns whatever GetHttpResponse
 * yields. Dictionary payloads pass through SubmitForm, which renders them either as url-encoded
 * pairs or as a multipart body for a given boundary; string payloads are sent exactly as the
 * caller built them. Notification queries append the machine's IANA time-zone name from
 * GetSystemTimeZoneName. Instence() hands out one lazily created instance, so Language,
 * NewLanguage and LanguageChangeEvent subscribers are common to every caller that uses it.
 */
using calriVio.Core.iCloudManage.Utility;
using calriVio.Internet.NetworkToolkit;
using System;
using System.Collections.Generic;
using System.Text;

namespace calriVio.Core.iCloudManage.Connec2Server
{
    public sealed class ConnectServer
    {
        #region Instence
        /// <summary>
        /// Stays null until the first Instence() call; that call is the only place in this class
        /// that assigns it, so once created the same object serves every later caller along with
        /// its language settings.
        /// </summary>
        private static volatile ConnectServer _instance = null;
        /// <summary>
        /// 语言变更委托
        /// </summary>
        internal delegate void LanguageChangeHandle();
        /// <summary>
        /// 语言变更事件
        /// </summary>
        internal event LanguageChangeHandle LanguageChangeEvent;

        /// <summary>
        /// Returns the shared instance, creating it on first use; callers that hold the returned
        /// object see later changes to Language or NewLanguage made through any other reference.
        /// </summary>
        public static ConnectServer Instence()
        {
            // Creation happens at most once in a single-threaded run: after the first call the
            // field is non-null and this branch is skipped.
            if (_instance == null)
            {
                _instance = new ConnectServer();
            }
            return _instance;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 链接服务器时间
        /// </summary>
        private readonly int TIMEOUT = 60000;
        /// <summary>
        /// 语言
        /// 专门用于返回服务器的错误信息
        /// </summary>
        private string _language = "en-US,en;q=0.9";
        /// <summary>
        /// 语言变更时使用：语言切换变更
        /// </summary>
        private string newLanguage = "en";

        /// <summary>
        /// 获取或设置本地链接服务器语言环境
        /// </summary>
        /// <value>The language.</value>
        public string Language { get => _language; set => _language = value; }

        /// <summary>
        /// 语言切换变更
        /// </summary>
        public string NewLanguage
        {
            // Reading never yields null or empty: a blank stored value is replaced by "en" and
            // kept, so later reads return it without repeating the reset.
            get
            {
                if (string.IsNullOrEmpty(newLanguage))
                {
                    newLanguage = "en";
                }
                return newLanguage;
            }
            // Changing this value does not touch Language; of the requests below only
            // GetPushMessageDetailsWidthoutToken sends NewLanguage as its Accept-Language header,
            // all others send Language.
            set
            {
                // Only a real change notifies: with "en" stored, setting "ja" stores it and raises
                // LanguageChangeEvent once, while setting "ja" again does nothing. The comparison
                // is ordinal and case-sensitive, so "EN" counts as a change from "en".
                if (!newLanguage.Equals(value))
                {
                    newLanguage = value;
                    // The value is stored before the event is raised, so handlers reading
                    // NewLanguage already see the new value; handlers run synchronously inside the
                    // setter, and with no subscriber the raise is skipped.
                    LanguageChangeEvent?.Invoke();
                }
            }
        }
        #endregion

        /// <summary>
        /// 格式化所有post请求数据
        /// </summary>
        /// <param name="postData">Post data.</param>
        private string SubmitForm(Dictionary<string, string> postData, string boundary)
        {
            // Builds the whole request body as one string; the choice of format depends only on
            // whether a boundary is supplied, and the caller must set a matching Content-Type
            // itself.
            StringBuilder postDataStr = new StringBuilder();
            // A null dictionary yields an empty string in both modes, so even a multipart call
            // then sends no closing delimiter at all.
            if (postData != null)
            {
                // An empty or null boundary selects url-encoded form: {"name":"a","age":"3"}
                // becomes "name=a&age=3" in dictionary enumeration order.
                if (string.IsNullOrEmpty(boundary))
                {
                    // The flag puts "&" between pairs but never before the first one; an empty
                    // dictionary yields an empty string.
                    var check = true;
                    foreach (var key in postData.Keys)
                    {
                        if (!check)
                        {
                            postDataStr.Append("&");
                        }
                        check = false;
                        // Keys and values are URL-escaped, so a value containing "&", "=" or "+"
                        // stays one field.
                        postDataStr.Append(string.Format("{0}={1}", Uri.EscapeDataString(key), Uri.EscapeDataString(postData[key] ?? "")));
                    }
                }
                else
                {
                    // Multipart mode writes one part per key, each opened by the boundary line,
                    // then a Content-Disposition header, a blank line and the value.
                    foreach (var key in postData.Keys)
                    {
                        // The body delimiter carries two more leading dashes than the boundary
                        // placed in the Content-Type header, matching the multipart rule that each
                        // delimiter is "--" followed by the declared boundary.
                        postDataStr.Append(string.Format("-----------------------------{0}\n", boundary));
                        // Key names are wrapped in quotes without escaping, so a key containing a
                        // quote would break the part header.
                        postDataStr.Append("Content-Disposition:form-data; name=\"" + key + "\"\n\n");
                        postDataStr.Append(postData[key] + "\n");
                    }
                    // The closing delimiter adds a trailing "--" to mark the end of the body; with
                    // an empty dictionary this is the only line written.
                    postDataStr.Append(string.Format("-----------------------------{0}--\n", boundary));
                }
            }
            return postDataStr.ToString();
        }

        /// <summary>
        /// Signs up a new account by posting the dictionary as multipart form data; the boundary is
        /// generated per call, so no state is kept between calls.
        /// </summary>
        public HttpResponse CreateUser(Dictionary<string, string> postData)
        {
            // The current tick count gives a numeric boundary string that is fed both to
            // SubmitForm and to the Content-Type header, so the two always agree within one
            // request.
            var boundary = DateTime.Now.Ticks.ToString();
            var formData = SubmitForm(postData, boundary);
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_CreateUser, "POST", URLManager.Host, "application/json");
            // The header must use the same boundary text as the body, because the server splits
            // the parts by that value; building them from one variable keeps them matched.
            httpClient.ContentType(string.Format("multipart/form-data; boundary=---------------------------{0}", boundary));
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            return httpClient.GetHttpResponse(formData);
        }

        /// <summary>
        /// Login overload taking credentials as a dictionary and posting them as multipart form
        /// data; the other GetUserInfo overload takes only a token and performs a GET, so overload
        /// resolution on the argument type decides which request goes out.
        /// </summary>
        public HttpResponse GetUserInfo(Dictionary<string, string> postData)
        {
            var boundary = DateTime.Now.Ticks.ToString();
            var formData = SubmitForm(postData, boundary);
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Login, "POST", URLManager.Host, "application/json");
            httpClient.ContentType(string.Format("multipart/form-data; boundary=---------------------------{0}", boundary));
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            return httpClient.GetHttpResponse(formData);
        }

        /// <summary>
        /// Sends the dictionary as a url-encoded PATCH to the user endpoint; unlike the multipart
        /// calls it passes an empty boundary so SubmitForm produces "key=value&amp;..." text.
        /// </summary>
        internal HttpResponse SetUserInfo(Dictionary<string, string> postData, string token)
        {
            DateTime.Now.Ticks.ToString();
            var data = SubmitForm(postData, "");
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_User, "PATCH", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/x-www-form-urlencoded");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("X-CSRF-TOKEN", "");
            httpClient.AddHead("Authorization", "Bearer " + token);
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// 发送ID验证邮件
        /// </summary>
        public HttpResponse SendEmailToVerify(string token)
        {
            // Requests that the server send a verification email for the account behind the token;
            // it passes an empty string body to GetHttpResponse even though the method is GET.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_AccountActivation, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Authorization", "Bearer " + token);
            return httpClient.GetHttpResponse(string.Empty);
        }

        /// <summary>
        /// 第三方登录
        /// </summary>
        /// <returns>返回结果是第三方登录url.</returns>
        public string ThirdLogin(string cloudType)
        {
            // Builds a browser address only, without contacting the server: for cloudType "google"
            // the result is URL_ThridLogin followed by "/google?app=drive-windows". cloudType is
            // inserted unescaped.
            string postData = "app=drive-windows";
            return URLManager.URL_ThridLogin + $"/{cloudType}?" + postData;
        }

        public HttpResponse ThirdCodeLogin(string postdata)
        {
            // Posts the caller's JSON string as-is to exchange a third-party login code; there is
            // no bearer token because the user is not signed in yet.
            HttpReqNetClient httpClient = new HttpReqNetClient($"{URLManager.URL_ThridLoginCode}", "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            return httpClient.GetHttpResponse(postdata);
        }

        /// <summary>
        /// 激活第三方账号
        /// </summary>
        /// <returns>正常是206或204状态码，400失败.</returns>
        public HttpResponse ActiveEmail(string userToken)
        {
            // Calls the no-argument GetHttpResponse overload, so no body string is passed; the
            // account is identified only by the bearer token.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_ActiveEmail, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 用第三方登陆时绑定网盘
        /// </summary>
        /// <returns>正常是206或204状态码，409,400失败.</returns>
        public HttpResponse BindCloudPHP(string cloudType, string userToken)
        {
            // The drive type becomes the last path segment, e.g. URL_BindCloud + "/dropbox" for
            // cloudType "dropbox"; the server response carries the outcome.
            HttpReqNetClient httpClient = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_BindCloud, cloudType), "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 解绑网盘
        /// </summary>
        /// <returns>正常是206或204状态码，400失败.</returns>
        public HttpResponse DeleteCloudPHP(string cloudId, string userToken)
        {
            // Removes the linked drive whose id forms the final path segment, using the DELETE
            // verb with only the bearer token as credentials.
            HttpReqNetClient httpClient = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_DeleteCloud, cloudId), "DELETE", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 重命名网盘
        /// </summary>
        /// <returns>The cloud serive.</returns>
        public HttpResponse RenameCloudSerive(string cloudId, string newName, string userToken)
        {
            DateTime.Now.Ticks.ToString();
            // The new name is escaped before it is written into the url-encoded body, so a name
            // containing "&" or "=" stays one field.
            var postData = $"name={Uri.EscapeDataString(newName)}";
            // This constructor call passes a fifth argument with the url-encoded media type, so no
            // separate ContentType call follows; the path ends with "/{cloudId}/rename".
            HttpReqNetClient httpClient = new HttpReqNetClient(string.Format("{0}/{1}/rename", URLManager.URL_RenameCloud, cloudId), "PATCH", URLManager.Host, "application/json", "application/x-www-form-urlencoded");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(postData);
        }

        /// <summary>
        /// 获取网盘列表
        /// </summary>
        /// <returns>The cloud list.</returns>
        public HttpResponse GetCloudList(string userToken)
        {
            // Fetches the user's linked drive list; the response body is returned unparsed for the
            // caller to decode.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_DriveList, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取推送信息
        /// </summary>
        /// <returns>返回消息列表</returns>
        public HttpResponse GetPushMessage(string userToken, int productID, string productVersion, string machineCode)
        {
            // The query string is built in one of two forms depending on whether a product version
            // is known; the time zone is resolved afresh on every call.
            var url = URLManager.URL_GetPushMessageList;
            if (!string.IsNullOrEmpty(productVersion))
            {
                // With a version, e.g. ID 5 and version "2.1" in zone "Asia/Shanghai", the query
                // is "?client_id=5&client_version_id=2.1&zone=Asia%2FShanghai" (the zone is
                // URL-escaped); the machine code is not sent in this branch.
                url += $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}";
            }
            else
            {
                // Without a version the machine code takes its place: ID 5, machine "M1" gives
                // "?client_id=5&zone=Asia%2FShanghai&machine_code=M1".
                url += $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}";
            }
            HttpReqNetClient httpClient = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();

        }

        /// <summary>
        /// 获取消息通知
        /// </summary>
        public HttpResponse GetPushMessageWidthToken(string productId, string machineId, string productName)
        {
            // Fetches notifications without any bearer token; the product is identified by the
            // Client-Id and Client-Name headers and the device by machine_code in the query.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_GetPushMessageListWidthoutToken + $"?machine_code={machineId}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}", "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Client-Id", productId);
            httpClient.AddHead("Client-Name", productName);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取消息历史通知
        /// </summary>
        public HttpResponse GetHistoryPushMessage(string userToken, int productID, string productVersion, int page)
        {
            // Same two-branch query as GetPushMessage, with the page number added in both; the
            // no-version branch sends neither version nor machine code.
            var url = URLManager.URL_GetHistoryPushMessageList;
            if (!string.IsNullOrEmpty(productVersion))
            {
                url += $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            else
            {
                url += $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            HttpReqNetClient httpClient = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取消息历史通知
        /// </summary>
        public HttpResponse GetHistoryPushMessageWidthToken(string productID, string productName, string machineCode, int page)
        {
            // Paged history for callers without a token: the machine code, page and zone travel in
            // the query while product identity goes in headers.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_GetHistoryPushMessageListWidthoutToken + $"?machine_code={machineCode}&page={page}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}", "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Client-Id", productID);
            httpClient.AddHead("Client-Name", productName);
            httpClient.AddHead("Accept-Language", Language);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取消息详情
        /// </summary>
        public HttpResponse GetPushMessageDetails(string userToken, string messageId, string theme)
        {
            // The message id is appended directly after the base address with no separator added
            // here, followed by zone and theme in the query; POST is used although no body is
            // passed.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_GetPushMessageDetails + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&theme={theme}", "POST", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取消息详情
        /// </summary>
        public HttpResponse GetPushMessageDetailsWidthoutToken(string messageId, string productId, string productName, string machineCode, string theme)
        {
            // Details request without a bearer token and without the Client header; product
            // headers and machine_code identify the caller instead.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_GetPushMessageDetailsWidthoutToken + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}&theme={theme}", "POST", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client-Id", productId);
            httpClient.AddHead("Client-Name", productName);
            httpClient.UserAgentSet(URLManager.UserAgent);
            // Uses NewLanguage rather than Language, so the detail text follows the most recent
            // language switch and "en" when none is set.
            httpClient.AddHead("Accept-Language", NewLanguage);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 网盘分类列表
        /// </summary>
        /// <returns>The category cloud list.</returns>
        public HttpResponse GetCategoryCloudList(string userToken)
        {
            // Fetches the drive categories; same headers as GetCloudList, differing only in the
            // target address.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Category, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 刷新过期的Tokn
        /// </summary>
        /// <param name="cloudId">Cloud identifier.</param>
        public HttpResponse RefreToken(string cloudId, string userToken)
        {
            // Asks the server to renew the stored access token for one linked drive, addressed as
            // URL_Drive + "/{cloudId}/refresh".
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Drive + $"/{cloudId}/refresh", "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 切换 “fast cloud” 最近访问的网盘
        /// </summary>
        /// <param name="cloudId">Cloud identifier.</param>
        public HttpResponse SetTopMenu(string cloudId, string userToken)
        {
            // Marks the drive as the most recently used entry by requesting its "/{cloudId}/top"
            // path; Accept is set explicitly because this constructor form takes no media type.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_TopMenu + $"/{cloudId}/top", "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 获取历史列表
        /// </summary>
        public HttpResponse GetHistoryList(string userToken, int limit = 100)
        {
            // The limit goes into the query unchecked, default 100, so a caller passing 0 or a
            // negative number sends that value unchanged.
            HttpReqNetClient httpClient = new HttpReqNetClient($"{URLManager.URL_History}?limit={limit}", "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 删除历史记录
        /// </summary>
        public HttpResponse DeleteHistoryItem(string collection_id, string userToken)
        {
            // Deletes one history entry; the collection id is the last path segment under
            // URL_History.
            HttpReqNetClient httpClient = new HttpReqNetClient($"{URLManager.URL_History}/{collection_id}", "DELETE", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 添加历史记录
        /// </summary>
        /// <param name="cloudId">将此网盘增加到历史记录中</param>
        public HttpResponse AddHistoryItem(string cloudId, string userToken, string postJson)
        {
            // Records the drive in history, sending the caller's JSON as the body; the
            // Content-Type is set to JSON just before the request because the body is JSON, not
            // form data.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_History + $"/{cloudId}", "POST", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);

            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            httpClient.ContentType("application/json");
            return httpClient.GetHttpResponse(postJson);
        }

        /// <summary>
        /// 创建分享
        /// </summary>
        /// <returns>The create.</returns>
        public HttpResponse ShareCreate(string userToken, string drive_id, string postData)
        {
            // Creates a share under the drive id with the caller's JSON description; the returned
            // response carries the new share's data.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Share + $"/{drive_id}", "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.UserAgentSet(URLManager.UserAgent);
            return httpClient.GetHttpResponse(postData);
        }

        /// <summary>
        /// 删除分享的item
        /// </summary>
        public HttpResponse ShareDeleteItem(string userToken, string collection_id)
        {
            // Removes a share by its collection id; no body is sent.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Share + $"/{collection_id}", "DELETE");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 通过邮件分享
        /// </summary>
        public HttpResponse ShareSendEmail(string userToken, string collection_id, string emails)
        {
            // Sends the share link by email; the emails argument is expected to be a complete JSON
            // body and is not wrapped or validated here.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Share + $"/email/{collection_id}", "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(emails);
        }

        /// <summary>
        /// 修改分享
        /// </summary>
        public HttpResponse ShareModify(string userToken, string collection_id, string postdata)
        {
            // Updates an existing share with the caller's JSON via PATCH on the same path used by
            // ShareDeleteItem.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Share + $"/{collection_id}", "PATCH");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(postdata);
        }

        /// <summary>
        /// 读取twitter短链
        /// </summary>
        /// <returns>The modify.</returns>
        public HttpResponse ShareTwitterModify(string url)
        {
            // Requests a caller-supplied full address rather than a URLManager path, with a fixed
            // Client header and no user agent or token.
            HttpReqNetClient httpClient = new HttpReqNetClient(url, "Get");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", "twitter");
            httpClient.AddHead("Accept-Language", Language);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 收藏分享的文件
        /// </summary>
        /// <param name="userToken">User token.</param>
        /// <param name="collection_id">Collection identifier.</param>
        public HttpResponse FavoriteShareAdd(string userToken, string collection_id)
        {
            // Adds the shared collection to the user's favourites; POST without a body, the id in
            // the path is enough.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_FavoriteShare + $"/{collection_id}", "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 删除收藏的分享文件
        /// </summary>
        public HttpResponse FavoriteShareDelete(string userToken, string collection_id)
        {
            // Mirror of FavoriteShareAdd using DELETE on the same path.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_FavoriteShare + $"/{collection_id}", "DELETE");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 检测网盘文件是否有变动
        /// </summary>
        public HttpResponse CheckFiles(string cloudId, string userToken, string postData)
        {
            // Change check posts the caller's JSON via PATCH to URL_Check plus the drive id.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Check + $"/{cloudId}", "PATCH");
            // Uses 10000 instead of TIMEOUT, so this check gives up sooner than the other
            // requests, which all use 60000.
            httpClient.TimeOutSet(10000);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", $"Bearer {userToken}");
            httpClient.ContentType("application/json");
            return httpClient.GetHttpResponse(postData);
        }

        /// <summary>
        /// 异步网盘文件
        /// </summary>
        public HttpResponse AasyncFiles(string cloudId, string userToken, string postData)
        {
            // Same shape as CheckFiles, with the same shorter timeout, but aimed at
            // URL_Synchronize.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Synchronize + $"/{cloudId}", "PATCH");
            httpClient.TimeOutSet(10000);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", $"Bearer {userToken}");
            httpClient.ContentType("application/json");
            return httpClient.GetHttpResponse(postData);
        }

        /// <summary>
        /// 获得用户信息
        /// </summary>
        /// <param name="token">Token.</param>
        public HttpResponse RefreshUserInfo(string token)
        {
            // Reloads the user record by token; unlike most requests it sends no Accept-Language
            // header, so server messages come in the server's default language.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_User, "GET", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Authorization", "Bearer " + token);
            return httpClient.GetHttpResponse();

        }
        /// <summary>
        /// 发送FeedBack反馈
        /// </summary>
        /// <param name="userToken">User token.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse FeedbackMethod(string userToken, string postdata)
        {
            // Posts feedback JSON as-is; it sets no user agent, unlike the history and share
            // calls.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Feedback, "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(postdata);

        }
        /// <summary>
        /// 发送Log文件
        /// </summary>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse SendLog(string userToken, string postdata)
        {
            // Uploads the log payload as the given JSON string.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_SendLog, "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            httpClient.AddHead("Authorization", "Bearer " + userToken);

            return httpClient.GetHttpResponse(postdata);
        }
        /// <summary>
        /// 获取用户基本的信息
        /// </summary>
        public HttpResponse GetUserInfo(string userToken)
        {
            // Token overload: a GET for basic account data, distinct from the dictionary overload
            // that performs login.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_UserInfo, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 获取用户服务信息
        /// </summary>
        public HttpResponse GetUserServiceInfo(string userToken)
        {
            // Queries a fixed absolute address instead of a URLManager entry, so changing the
            // configured host does not redirect this call.
            HttpReqNetClient httpClient = new HttpReqNetClient("https://cloud.vendor.example/api/list", "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 获取用户的Free流量
        /// </summary>
        public HttpResponse GetUserFreeTraffic(string userToken)
        {
            // Reads the free traffic allowance for the signed-in user.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_UserFreeTraffic, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 获取VIP限制
        /// </summary>
        public HttpResponse GetUserVIPLimit(string userToken)
        {
            // Reads the VIP limits for the signed-in user.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_VIPLimit, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 获取邀请注册列表。
        /// </summary>
        public HttpResponse GetInviteRegisterList(string userToken, string type, int limit = 200)
        {
            // Builds the address by appending "?type=...&limit=..." to URL_InviteRegister; type is
            // inserted unescaped and limit defaults to 200.
            StringBuilder builder = new StringBuilder();
            builder.Append(URLManager.URL_InviteRegister);
            builder.Append($"?type={type}&limit={limit}");
            HttpReqNetClient httpClient = new HttpReqNetClient(builder.ToString(), "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }

        /// <summary>
        /// 邀请好友登录。
        /// </summary>
        /// <returns>The friends send email.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postData">Post data.</param>
        public HttpResponse InviteFriendsSendEmail(string userToken, string postData)
        {
            // Posts the invitation JSON, whose recipients and wording are composed by the caller.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_InviteFriendsEmail, "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(postData);
        }

        /// <summary>
        /// 生成促销激活码
        /// </summary>
        public HttpResponse PromotionActivateEmail(string userToken)
        {
            // Requests a promotion activation code by GET, identified only by the token.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_PromotionActivateEmail, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 曾展安装奖励流量
        /// </summary>
        /// <returns>The install software.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse PromotionInstallSoftware(string userToken)
        {
            // Claims the install reward by GET; the reply is returned unparsed.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_PromotionInstallSoftware, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 促销增加网盘奖励
        /// </summary>
        /// <returns>The add cloud.</returns>
        /// <param name="userToken">User token.</param>
        public HttpResponse PromotionAddCloud(string userToken)
        {
            // Claims the reward for adding a drive, with the same headers as the other promotion
            // calls.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_PromotionAddCloud, "GET");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse();
        }
        /// <summary>
        /// 自动登录服务
        /// </summary>
        /// <returns>The login service.</returns>
        /// <param name="userToken">User token.</param>
        /// <param name="postdata">Postdata.</param>
        public HttpResponse AutoLoginService(string userToken, string postdata)
        {
            // Posts the caller's JSON to the automatic-login endpoint with the current token.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_AutoLogin, "POST");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.ContentType("application/json");
            httpClient.AddHead("Client", URLManager.ServiceClient);
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("Authorization", "Bearer " + userToken);
            return httpClient.GetHttpResponse(postdata);
        }

        /// <summary>
        /// 更新用户信息(普通方式)
        /// </summary>
        /// <param name="url">Url.</param>
        /// <param name="method">Method.</param>
        /// <param name="host">Host.</param>
        /// <param name="postData">Post data.</param>
        /// <param name="token">Token.</param>
        internal HttpResponse UpdateUserInfo(string url, HttpMethod method, string host, Dictionary<string, string> postData = null, string token = "")
        {
            // An empty host falls back to URLManager.Host, so callers may pass "" or null to use
            // the default.
            if (string.IsNullOrEmpty(host))
            {
                host = URLManager.Host;
            }
            // With no dictionary the body stays empty rather than null, so the url-encoded request
            // is still sent with a blank body.
            string data = "";
            if (postData != null)
            {
                data = SubmitForm(postData, "");
            }
            // The verb is taken from method.ToString(), so the enum member name becomes the HTTP
            // method text.
            HttpReqNetClient httpClient = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/x-www-form-urlencoded");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("X-CSRF-TOKEN", "");

            // The Authorization header is added only when a token is given, letting this helper
            // serve both signed-in and anonymous updates.
            if (!string.IsNullOrEmpty(token))
            {
                httpClient.AddHead("Authorization", "Bearer " + token);
            }
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// 更新用户信息(json方式)
        /// </summary>
        /// <returns>The user info by post.</returns>
        /// <param name="url">URL.</param>
        /// <param name="token">Token.</param>
        /// <param name="postData">Post data.</param>
        public async System.Threading.Tasks.Task<string> UpdateUserInfoByPost(string url, string token, string postData = "")
        {
            // Issues a PUT with a JSON body through System.Net.Http, bypassing HttpReqNetClient,
            // so none of the shared headers and no TIMEOUT are applied; the HttpClient default
            // timeout of 100 seconds holds.
            string responseBody = null;
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();
            if (!string.IsNullOrEmpty(token))
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            }
            // An empty postData still sends a JSON-typed content with zero length.
            System.Net.Http.HttpContent content = new System.Net.Http.StringContent(postData, Encoding.UTF8, "application/json");

            using (httpClient)
            using (content)
            using (System.Net.Http.HttpResponseMessage response = await httpClient.PutAsync(url, content))
            {
                // Any non-success status throws HttpRequestException here, so a result is returned
                // only on 2xx and callers must catch failures.
                response.EnsureSuccessStatusCode();
                responseBody = await response.Content.ReadAsStringAsync();
            }
            return responseBody;
        }

        /// <summary>
        /// Marks messages as read with a JSON body; unlike UpdateUserInfo the host is used as
        /// given, with no fallback to URLManager.Host.
        /// </summary>
        internal HttpResponse SetMessageToReaded(string url, HttpMethod method, string host, string token, string data)
        {
            HttpReqNetClient httpClient = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/json");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("X-CSRF-TOKEN", "");

            if (!string.IsNullOrEmpty(token))
            {
                httpClient.AddHead("Authorization", "Bearer " + token);
            }
            return httpClient.GetHttpResponse(data);
        }
        /// <summary>
        /// Anonymous variant of SetMessageToReaded: no Authorization header, the product is
        /// identified by Client-Id and Client-Name instead.
        /// </summary>
        internal HttpResponse SetMessageToReadedWidthToken(string url, HttpMethod method, string host, string data, string productId, string productName)
        {
            HttpReqNetClient httpClient = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/json");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AcceptSet("application/json");
            httpClient.AddHead("Client-Id", productId);
            httpClient.AddHead("Client-Name", productName);

            httpClient.AddHead("X-CSRF-TOKEN", "");
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// Reports application start with a url-encoded body; a null dictionary leaves the body
        /// empty, and the token header is optional.
        /// </summary>
        internal HttpResponse SetStartApplication(string token, Dictionary<string, string> postData)
        {
            string data = "";
            if (postData != null)
            {
                data = SubmitForm(postData, "");
            }
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_StartApplication, "POST", URLManager.Host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/x-www-form-urlencoded");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token))
            {
                httpClient.AddHead("Authorization", "Bearer " + token);
            }
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// ThirdOauth2登录。
        /// </summary>
        internal HttpResponse ThirdOauth2(Dictionary<string, string> postData)
        {
            // A null dictionary makes SubmitForm return "", so the request goes out with an empty
            // body.
            string data = "";
            data = SubmitForm(postData, "");
            // The body is url-encoded text, so it is sent with that content type; the answer is JSON.
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_Oauth2, HttpMethod.POST.ToString(), URLManager.Host, "application/json", "application/x-www-form-urlencoded");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.AddHead("Accept-Language", Language);
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// 使用记录上报，上报邮箱发送记录
        /// </summary>
        internal HttpResponse ReportUseRecord(string url, HttpMethod method, string host, string data = "", string token = "")
        {
            // Generic reporter: url and verb come from the caller, host falls back to
            // URLManager.Host when empty and data is sent as JSON.
            if (string.IsNullOrEmpty(host))
            {
                host = URLManager.Host;
            }
            HttpReqNetClient httpClient = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/json");
            httpClient.AddHead("Accept-Language", Language);
            httpClient.AddHead("X-CSRF-TOKEN", "");
            if (!string.IsNullOrEmpty(token))
            {
                httpClient.AddHead("Authorization", "Bearer " + token);
            }
            return httpClient.GetHttpResponse(data);
        }

        /// <summary>
        /// 获取当前计算机的时区(获取的时区可能会统一变更为UTC时区)
        /// </summary>
        /// <returns>时区Id</returns>
        public static string GetSystemTimeZoneName(string id = "")
        {
            // Maps a Windows zone id to an IANA name through TimeZoneConverter, e.g. "China
            // Standard Time" becomes "Asia/Shanghai"; with no id the local machine's zone is
            // converted.
            string ianaName = "UTC";
            if (!string.IsNullOrEmpty(id))
            {
                // When TryWindowsToIana finds no mapping for this id, the value falls back to
                // "UTC".
                if (!TimeZoneConverter.TZConvert.TryWindowsToIana(id, out ianaName))
                {
                    ianaName = "UTC";
                }
            }
            else
            {
                if (!TimeZoneConverter.TZConvert.TryWindowsToIana(TimeZoneInfo.Local.Id, out ianaName))
                {
                    ianaName = "UTC";
                }
            }
            return ianaName;
        }

        /// <summary>
        /// Signs up a beta tester with a url-encoded body; it sends neither Accept-Language nor the
        /// Client header, unlike most calls here.
        /// </summary>
        internal HttpResponse SendBetaTester(Dictionary<string, string> postData)
        {
            HttpReqNetClient httpClient = new HttpReqNetClient(URLManager.URL_BetaTester, "POST", URLManager.Host, "application/json");
            var data = SubmitForm(postData, "");
            httpClient.TimeOutSet(TIMEOUT);
            httpClient.AcceptSet("application/json");
            httpClient.UserAgentSet(URLManager.UserAgent);
            httpClient.ContentType("application/x-www-form-urlencoded");
            return httpClient.GetHttpResponse(data);
        }

    }

}
