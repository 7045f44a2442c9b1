/*
 * Wraps the backend's HTTP API in one shared object, reached through Instence. Most methods follow
 * the same path: build an HttpReqNetClient from a URLManager address or a caller's URL, set a
 * timeout, the user agent, Accept-Language and often a Bearer token, then return what
 * GetHttpResponse gives for the body string. Dictionary bodies go through SubmitForm, as a
 * multipart or a URL-encoded form. The state held in the object is two language settings: Language
 * feeds the Accept-Language header of most requests, while NewLanguage raises LanguageChangeEvent
 * when it changes. Push-message queries also carry the machine's time zone, converted to an IANA
 * name by GetSystemTimeZoneName.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using calriVio.Internet.NetworkToolkit;
using calriVio.Cloud.iCloudManage.Utility;
using System.Threading.Tasks;
using TimeZoneConverter;

namespace calriVio.Cloud.iCloudManage.Connec2Server
{
    /// <summary>
    /// Instence hands out one shared object, so a Language or NewLanguage change made through it is
    /// seen by every later request built through that object. The class declares no constructor of
    /// its own.
    /// </summary>
    public sealed class ConnectServer
    {
        /// <summary>
        /// Holds the shared object. It is created on the first Instence call and returned from then
        /// on.
        /// </summary>
        private static volatile ConnectServer _instance;
        /// <summary>
        /// Passed to TimeOutSet by almost every request method. CheckFiles and AasyncFiles pass
        /// 10000 instead, which is one sixth of this value in the same units.
        /// </summary>
        private readonly int TIMEOUT = 60000; //头文件的请求过期时间
        /// <summary>
        /// Default Accept-Language value: English for US, then generic English at weight 0.9. It is
        /// read through Language and sent unchanged as a header.
        /// </summary>
        private string _language = "en-US,en;q=0.9";
        /// <summary>
        /// Backing field for NewLanguage. It starts as "en". Of the request methods, only
        /// GetPushMessageDetailsWidthoutToken reads it.
        /// </summary>
        private string newLanguage = "en";
        /// <summary>
        /// 语言修改委托
        /// </summary>
        internal delegate void LanguageChangeHandle();


        /// <summary>
        /// 语言修改事件
        /// </summary>
        internal event LanguageChangeHandle LanguageChangeEvent;

        /// <summary>
        /// 连接服务器实例
        /// </summary>
        /// <returns></returns>
        public static ConnectServer Instence()
        {
            // Creates the object only when none exists yet. Once _instance is set, every call
            // returns that same object.
            if (_instance == null)
            {
                _instance = new ConnectServer();
            }
            return _instance;
        }

        /// <summary>
        /// 设置请求服务器的语言环境
        /// </summary>
        public string Language
        {
            set
            {
                // Stores the value as given, with no check and no event. Requests built after this
                // take the new header value. Requests already built keep the old one.
                _language = value;
            }
            get
            {
                return _language;
            }
        }

        /// <summary>
        /// 设置请求服务器的语言环境
        /// </summary>
        public string NewLanguage
        {
            set
            {
                // Only a real change is stored and announced. For example, "en" then "de" raises
                // the event once, and setting "de" again raises nothing.
                if (!newLanguage.Equals(value))
                {
                    newLanguage = value;
                    // Runs handlers on the setter's thread after the field is updated, so a
                    // handler that reads NewLanguage sees the new value. With no subscribers, the
                    // null-conditional call does nothing.
                    LanguageChangeEvent?.Invoke();
                }
            }
            get
            {
                // A null or empty value falls back to "en" and is written back. Later setter
                // comparisons then run against "en".
                if (string.IsNullOrEmpty(newLanguage))
                {
                    newLanguage = "en";
                }
                return newLanguage;
            }
        }

        #region  通讯框架
        /// <summary>
        /// Builds a request body from the dictionary. An empty boundary gives "key=value" pairs
        /// joined by "&amp;"; otherwise each pair becomes a multipart part. A null dictionary gives
        /// an empty string in both modes. In the "key=value" mode keys and values are URL-escaped;
        /// multipart parts insert them as they are, so values holding newlines change the body's
        /// structure.
        /// </summary>
        private string SubmitForm(Dictionary<string, string> postData, string boundary)
        {
            StringBuilder strBuf = new StringBuilder();

            if (postData != null)
            {
                if (string.IsNullOrEmpty(boundary))
                {
                    // The first flag puts "&" only between pairs. For example, {a:"1", b:"2"}
                    // gives "a=1&b=2" with no leading or trailing separator.
                    bool first = true;

                    foreach (string name in postData.Keys)
                    {
                        if (!first)
                        {
                            strBuf.Append("&");
                        }

                        first = false;
                        // EscapeDataString percent-encodes both sides, and a null value is sent as
                        // empty. For example, {"nick name": null} gives "nick%20name=". Pair order
                        // follows the dictionary's enumeration order.
                        strBuf.Append(string.Format("{0}={1}", Uri.EscapeDataString(name), Uri.EscapeDataString(postData[name] ?? "")));
                    }
                }
                else
                {
                    foreach (string key in postData.Keys)
                    {
                        // Every part starts with a dash prefix plus the boundary. Callers put the
                        // same boundary, after a shorter dash prefix, into the multipart
                        // Content-Type header. A multipart delimiter is "--" plus the header's
                        // boundary, so the two prefixes must change together.
                        strBuf.Append(string.Format("-----------------------------{0}\n", boundary));
                        // Lines here end with a single "\n". The key is inserted without quoting
                        // or escaping, so a key containing a double quote changes the header line.
                        strBuf.Append("Content-Disposition:form-data; name=\"" + key + "\"\n\n");
                        strBuf.Append(postData[key] + "\n");
                    }
                    // The closing delimiter adds "--" after the boundary to end the body. A
                    // non-null but empty dictionary yields only this line.
                    strBuf.Append(string.Format("-----------------------------{0}--\n", boundary));
                }

            }

            return strBuf.ToString();
        }

        #endregion

        #region  命令接口
        /// <summary>
        /// 注册一个新用户
        /// </summary>
        /// <param name="postData">用户的信息</param>
        /// <returns>注册的结果</returns>
        public HttpResponse CreateUser(Dictionary<string, string> postData)
        {
            // The boundary is the current tick count as decimal digits. The same string must reach
            // both SubmitForm and the Content-Type header, or the server cannot split the body.
            string boundary = (DateTime.Now.Ticks).ToString();
            string userData = SubmitForm(postData, boundary);

            // Posts the user's registration fields to URL_CreateUser. The host and
            // "application/json" are passed to the client constructor, and the multipart content
            // type is set right after.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_CreateUser, "POST", URLManager.Host, "application/json");
            // Overrides the content type with multipart and the boundary generated above. It must
            // use the same boundary string that built userData.
            request.ContentType(string.Format("multipart/form-data; boundary=---------------------------{0}", boundary));
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Accept-Language", Language);
            // Identifies the calling program with URLManager.ServiceClient. No Authorization
            // header is sent, since this call runs before the user holds a token.
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            // Sends the multipart text built above as the body. This method does not inspect the
            // response; the caller reads the HttpResponse.
            return request.GetHttpResponse(userData);
        }

        /// <summary>
        /// 登录服务器
        /// </summary>
        /// <returns></returns>
        public HttpResponse GetUserInfo(Dictionary<string, string> postData)
        {
            // Identical in shape to CreateUser, but posts to URL_Login. The overload below with
            // the same name, taking a token string, is a GET of URL_UserInfo.
            string boundary = (DateTime.Now.Ticks).ToString();
            string userData = SubmitForm(postData, boundary);
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_Login, "POST", URLManager.Host, "application/json");
            request.ContentType(string.Format("multipart/form-data; boundary=---------------------------{0}", boundary));
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            return request.GetHttpResponse(userData);
        }

        /// <summary>
        /// 更新用户信息
        /// </summary>
        /// <param name="postData">POST 数据</param>
        /// <returns></returns>
        internal HttpResponse SetUserInfo(Dictionary<string, string> postData, string token)
        {
            string boundary = (DateTime.Now.Ticks).ToString();
            // Passing an empty boundary makes SubmitForm build "key=value&..." text. That matches
            // the url-encoded content type set below. The boundary variable computed above is not
            // passed anywhere.
            string userData = SubmitForm(postData, "");

            // Uses PATCH on URL_User, the same address RefreshUserInfo reads with GET.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_User, "PATCH", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/x-www-form-urlencoded");
            request.AddHead("Accept-Language", Language);
            // The CSRF header is sent with an empty value, as in the other form-based methods in
            // this class.
            request.AddHead("X-CSRF-TOKEN", "");
            // The token is concatenated after "Bearer ". An empty token still sends the header as
            // "Bearer ".
            request.AddHead("Authorization", "Bearer " + token);
            return request.GetHttpResponse(userData);
        }

        /// <summary>
        /// 发送验证邮件
        /// </summary>
        /// <param name="token">账户token</param>
        /// <returns></returns>
        public HttpResponse SendEmailToVerify(string token)
        {
            // GET with no body. The server reads the account from the Bearer token and needs no
            // other parameters.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_AccountActivation, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Authorization", "Bearer " + token);
            // An empty string is the body for every GET and DELETE in this class.
            return request.GetHttpResponse("");
        }

        #region  第三方登录
        /// <summary>
        /// 获得四个第三方登录的连接
        /// </summary>
        /// <param name="cloudType"></param>
        /// <returns></returns>
        public string ThirdLogin(string cloudType)
        {
            // string.Format with no arguments returns the text unchanged, so postData is just the
            // fixed query string.
            string postData = string.Format("app=drive-windows");
            // Only builds a URL and makes no request. For example, cloudType "box" gives
            // URL_ThridLogin + "/box?app=drive-windows". cloudType is inserted without escaping.
            return string.Format("{0}/{1}?{2}", URLManager.URL_ThridLogin, cloudType, postData);
        }

        /// <summary>
        /// 拿 code 换取 token
        /// </summary>
        /// <param name="postdata"></param>
        /// <returns></returns>
        public HttpResponse ThirdCodeLogin(string postdata)
        {
            // Uses the two-argument constructor, so no host is passed. Accept and Content-Type are
            // both set to JSON just below.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}", URLManager.URL_ThridLoginCode), "POST");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            // The caller's text is sent as the body unchanged, so it must already be the JSON the
            // code-exchange endpoint expects.
            return request.GetHttpResponse(postdata);
        }

        /// <summary>
        /// ived email to active
        /// </summary>
        /// <param name="userToken">用户token</param>
        /// <returns></returns>
        public HttpResponse ActiveEmail(string userToken)
        {
            // GET on URL_ActiveEmail. It differs from SendEmailToVerify in its URL, its
            // constructor form and the absence of a user agent.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_ActiveEmail, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// Bind cloud php
        /// </summary>
        /// <param name="cloudType"></param>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse BindCloudPHP(string cloudType, string userToken)
        {
            // cloudType becomes the last path segment without escaping. For example, "drive" gives
            // URL_BindCloud + "/drive".
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_BindCloud, cloudType), "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// delete cloud
        /// </summary>
        /// <param name="cloudId"></param>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse DeleteCloudPHP(string cloudId, string userToken)
        {
            // DELETE on URL_DeleteCloud plus "/" plus cloudId. The id is inserted unescaped, so it
            // must already be path-safe.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_DeleteCloud, cloudId), "DELETE", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 重命名第三方网盘
        /// </summary>
        /// <param name="cloudId">网盘ID</param>
        /// <param name="newName">新名称</param>
        /// <param name="userToken">用户token</param>
        /// <returns></returns>
        public HttpResponse RenameCloudSerive(string cloudId, string newName, string userToken)
        {
            string boundary = (DateTime.Now.Ticks).ToString();
            // newName is URL-encoded for the body, so names containing "&", "=" or "+" reach the
            // server unchanged. The boundary on the line above is not used.
            string postData = string.Format("name={0}", Uri.EscapeDataString(newName));
            // The five-argument constructor also receives the form content type. This matches the
            // url-encoded "name=..." body built above, for example "name=My%20Drive".
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}/rename", URLManager.URL_RenameCloud, cloudId), "PATCH", URLManager.Host, "application/json", "application/x-www-form-urlencoded");

            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postData);
        }

        /// <summary>
        /// 获得网盘列表
        /// </summary>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse GetCloudList(string userToken)
        {
            // Lists the user's drives with a GET and an empty body. Only the token decides whose
            // list is returned.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_DriveList, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        #endregion 第三方登录

        #region GetPushMessage
        /// <summary>
        /// 获取推送消息列表
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="productID"></param>
        /// <param name="productVersion"></param>
        /// <param name="machineCode"></param>
        /// <returns></returns>
        public HttpResponse GetPushMessage(string userToken, int productID, string productVersion, string machineCode)
        {
            // Two query shapes depend on productVersion. With a version the query is client_id,
            // client_version_id and zone. Without one it is client_id, zone and machine_code, so
            // machineCode is used only in the second shape.
            string url = URLManager.URL_GetPushMessageList;
            if (!string.IsNullOrEmpty(productVersion))
            {
                // The zone value is URL-escaped; the other query values are interpolated
                // without escaping.
                url += $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}";
            }
            else
            {
                // For example, productID 7, no version, zone "Europe/Berlin" and machineCode "m1"
                // give "?client_id=7&zone=Europe%2FBerlin&machine_code=m1". EscapeDataString turns
                // the slash into %2F.
                url += $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}";
            }
            HttpReqNetClient request = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取推送消息列表，未登录情况下
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="machineId"></param>
        /// <param name="productName"></param>
        /// <returns></returns>
        public HttpResponse GetPushMessageWidthToken(string productId, string machineId, string productName)
        {
            // Request for a user who is not logged in. It sends no Authorization header and
            // identifies the caller through the Client-Id and Client-Name headers and machine_code
            // in the query. machineId is inserted without escaping.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_GetPushMessageListWidthoutToken + $"?machine_code={machineId}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}", "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            // productId is sent as a header value here, whereas GetPushMessage sends its int
            // productID in the query.
            request.AddHead("Client-Id", productId);
            request.AddHead("Client-Name", productName);
            request.UserAgentSet(URLManager.UserAgent); ;
            request.AddHead("Accept-Language", Language);
            return request.GetHttpResponse("");
        }


        /// <summary>
        /// 获取历史推送消息列表
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="productID"></param>
        /// <param name="productVersion"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public HttpResponse GetHistoryPushMessage(string userToken, int productID, string productVersion, int page)
        {
            // Same split as GetPushMessage, with page appended. Unlike GetPushMessage,
            // machine_code is never sent here. For example, productID 7, version "2.1" and page 2
            // give "?client_id=7&client_version_id=2.1&zone=...&page=2".
            string url = URLManager.URL_GetHistoryPushMessageList;
            if (!string.IsNullOrEmpty(productVersion))
            {
                url += $"?client_id={productID}&client_version_id={productVersion}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            else
            {
                url += $"?client_id={productID}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&page={page}";
            }
            HttpReqNetClient request = new HttpReqNetClient(url, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取历史推送消息列表，未登录情况下
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="productName"></param>
        /// <param name="machineCode"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public HttpResponse GetHistoryPushMessageWidthToken(string productID, string productName, string machineCode, int page)
        {
            // The logged-out history query always carries machine_code, page and zone, in that
            // order. The product is named through headers, as in GetPushMessageWidthToken.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_GetHistoryPushMessageListWidthoutToken + $"?machine_code={machineCode}&page={page}&zone={Uri.EscapeDataString(GetSystemTimeZoneName())}", "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Client-Id", productID);
            request.AddHead("Client-Name", productName);
            request.AddHead("Accept-Language", Language);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取消息详情
        /// </summary> 
        public HttpResponse GetPushMessageDetails(string userToken, string messageId, string theme)
        {
            // messageId is appended directly to the base URL with no separator added here, and
            // theme goes into the query unescaped. The call is a POST with an empty body.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_GetPushMessageDetails + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&theme={theme}", "POST", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取消息详情，未登录情况
        /// </summary>
        public HttpResponse GetPushMessageDetailsWidthoutToken(string messageId, string productId, string productName, string machineCode, string theme)
        {
            // The logged-out details request carries machine_code in the query and no Client or
            // Authorization header.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_GetPushMessageDetailsWidthoutToken + $"{messageId}?zone={Uri.EscapeDataString(GetSystemTimeZoneName())}&machine_code={machineCode}&theme={theme}", "POST", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client-Id", productId);
            request.AddHead("Client-Name", productName);
            request.UserAgentSet(URLManager.UserAgent);
            // The only request built here that uses NewLanguage, for example "en", rather than the
            // quality-weighted Language value.
            request.AddHead("Accept-Language", NewLanguage);
            return request.GetHttpResponse("");
        }

        #endregion

        #region 老接口 准备放弃掉
        /// <summary>
        /// 获得云盘列表
        /// </summary>
        /// <returns></returns>
        public HttpResponse GetCategoryCloudList(string userToken)
        {
            // GET on URL_Category with the Bearer token. The request is built the same way as
            // GetCloudList.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_Category, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 刷新网盘token
        /// </summary>
        /// <param name="cloudId"></param>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse RefreToken(string cloudId, string userToken)
        {
            // Builds URL_Drive + "/" + cloudId + "/refresh" and uses GET, so the refresh needs no
            // body.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}/refresh", URLManager.URL_Drive, cloudId), "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userToken">用户Token</param>
        /// <returns></returns>
        public HttpResponse GetUserInfo(string userToken)
        {
            // Two-argument constructor, with Accept and Content-Type then set to JSON even though
            // the body is empty. This overload takes a token, unlike the dictionary overload that
            // logs in.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_UserInfo, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获得网盘列表
        /// </summary>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse GetUserServiceInfo(string userToken)
        {
            // Uses a literal absolute URL instead of a URLManager entry, so changing URLManager
            // does not redirect this call.
            HttpReqNetClient request = new HttpReqNetClient("https://service.example/api/list", "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取免费的流量信息
        /// </summary>
        /// <param name="userToken">用户Token</param>
        /// <returns></returns>
        public HttpResponse GetUserFreeTraffic(string userToken)
        {
            // GET with JSON Accept and Content-Type and the Bearer token. Only the endpoint
            // differs from GetUserVIPLimit.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_UserFreeTraffic, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取用户Vip权益信息
        /// </summary>
        /// <param name="userToken">用户Token</param>
        /// <returns></returns>
        public HttpResponse GetUserVIPLimit(string userToken)
        {
            // Same request shape as GetUserFreeTraffic, aimed at URL_VIPLimit.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_VIPLimit, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }


        /// <summary>
        /// 获取邀请注册列表
        /// </summary>
        /// <param name="userToken">用户Token</param>
        /// <param name="type">类型</param>
        /// <param name="limit">数量上限</param>
        /// <returns></returns>
        public HttpResponse GetInviteRegisterList(string userToken, string type, int limit = 200)
        {
            // Builds the query by hand. For example, type "email" with the default limit gives
            // "?type=email&limit=200". type is inserted without escaping.
            StringBuilder sbBuilder = new StringBuilder();
            sbBuilder.Append(URLManager.URL_InviteRegister);
            sbBuilder.Append(string.Format("?type={0}&limit={1}", type, limit));
            HttpReqNetClient request = new HttpReqNetClient(sbBuilder.ToString(), "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        #endregion 老接口 准备放弃掉

        #region  文件上传下载
        /// <summary>
        ///  置顶菜单栏的顺序
        /// </summary>
        /// <returns></returns>
        public HttpResponse SetTopMenu(string cloudId, string userToken)
        {
            // GET on URL_TopMenu + "/" + cloudId + "/top". The cloud to move to the top is named
            // only by the path.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}/top", URLManager.URL_TopMenu, cloudId), "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 获取传输历史列表
        /// </summary>
        /// <returns></returns>
        public HttpResponse GetHistoryList(string userToken, int limit = 100)
        {
            // The limit goes into the query and defaults to 100. For example, "?limit=100".
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}?limit={1}", URLManager.URL_History, limit), "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 删除一个历史记录对象
        /// </summary>
        /// <param name="collection_id"></param>
        /// <param name="userToken"></param>
        /// <returns></returns> 
        public HttpResponse DeleteHistoryItem(string collection_id, string userToken)
        {
            // URL_History is shared by listing, adding and deleting. This call selects one record
            // by appending collection_id and using DELETE.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_History, collection_id), "DELETE", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 增加历史记录
        /// </summary>
        /// <returns></returns> 
        public HttpResponse AddHistoryItem(string cloudId, string userToken, string postJson)
        {
            // Posts the caller's JSON to URL_History + "/" + cloudId. The content type is set to
            // JSON last, after the headers.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_History, cloudId), "POST", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            request.ContentType("application/json");
            return request.GetHttpResponse(postJson);
        }

        /// <summary>
        /// 分享
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public HttpResponse ShareCreate(string userToken, string drive_id, string postData)
        {
            // drive_id picks the drive in the path, and postData is the JSON share description
            // sent unchanged.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_Share, drive_id), "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Authorization", "Bearer " + userToken);
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.UserAgentSet(URLManager.UserAgent);
            return request.GetHttpResponse(postData);
        }

        /// <summary>
        /// 删除分享
        /// </summary>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse ShareDeleteItem(string userToken, string collection_id)
        {
            // Same URL pattern as ShareCreate and ShareModify. DELETE selects removal of
            // collection_id.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_Share, collection_id), "DELETE");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 分享邮件
        /// </summary>
        /// <param name="userToken"></param>
        /// <returns></returns>
        public HttpResponse ShareSendEmail(string userToken, string collection_id, string emails)
        {
            // Posts to the "email" sub-path of URL_Share for the given collection. emails is sent
            // as the JSON body exactly as passed.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/email/{1}", URLManager.URL_Share, collection_id), "POST");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(emails);
        }

        /// <summary>
        /// 修改一个分享的权限
        /// </summary>
        /// <returns></returns>
        public HttpResponse ShareModify(string userToken, string collection_id, string postdata)
        {
            // PATCH on the same address ShareDeleteItem deletes. The JSON body carries the changed
            // permission settings.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_Share, collection_id), "PATCH");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postdata);
        }

        public HttpResponse ShareTwitterModify(string url)
        {
            // Uses the full URL the caller passes, with the method text "Get" as written. It sends
            // no token and no user agent.
            HttpReqNetClient request = new HttpReqNetClient(url, "Get");
            request.TimeOutSet(TIMEOUT);
            // Sends the fixed value "twitter" as the Client header instead of
            // URLManager.ServiceClient.
            request.AddHead("Client", "twitter");
            request.AddHead("Accept-Language", Language);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 添加共享收藏
        /// </summary>
        /// <returns>服务器回复包</returns> 
        public HttpResponse FavoriteShareAdd(string userToken, string collection_id)
        {
            // POST and FavoriteShareDelete's DELETE target the same URL_FavoriteShare + "/" +
            // collection_id. Only the method tells the server to add or remove.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_FavoriteShare, collection_id), "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 删除共享收藏
        /// </summary>
        /// <returns>服务器回复包</returns> 
        public HttpResponse FavoriteShareDelete(string userToken, string collection_id)
        {
            // The DELETE counterpart of FavoriteShareAdd, with identical headers.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_FavoriteShare, collection_id), "DELETE");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 检测文件损坏
        /// </summary>
        /// <param name="cloudId"></param>
        /// <param name="userToken"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public HttpResponse CheckFiles(string cloudId, string userToken, string postData)
        {
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_Check, cloudId), "PATCH");
            // A fixed 10000 is used here instead of TIMEOUT, so this call gives up sooner than
            // most others.
            request.TimeOutSet(10000);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            // Interpolation builds the same "Bearer <token>" text that the other methods build by
            // concatenation.
            request.AddHead("Authorization", $"Bearer {userToken}");
            request.ContentType("application/json");
            return request.GetHttpResponse(postData);
        }

        /// <summary>
        /// 文件的增量同步
        /// </summary>
        /// <param name="cloudId"></param>
        /// <param name="userToken"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public HttpResponse AasyncFiles(string cloudId, string userToken, string postData)
        {
            // Same as CheckFiles apart from URL_Synchronize. It is a blocking call that returns
            // HttpResponse, not a Task.
            HttpReqNetClient request = new HttpReqNetClient(string.Format("{0}/{1}", URLManager.URL_Synchronize, cloudId), "PATCH");
            // Uses the same shortened timeout as CheckFiles.
            request.TimeOutSet(10000);
            request.AcceptSet("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", $"Bearer {userToken}");
            request.ContentType("application/json");
            return request.GetHttpResponse(postData);
        }
        #endregion

        #region 用户信息
        /// <summary>
        /// 刷新用户信息token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public HttpResponse RefreshUserInfo(string token)
        {
            // Reads URL_User with GET. It sets no Accept-Language header, unlike most requests
            // here.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_User, "GET", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.AddHead("Client", URLManager.ServiceClient);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Authorization", "Bearer " + token);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 反馈意见
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="postdata"></param>
        /// <returns></returns>
        public HttpResponse FeedbackMethod(string userToken, string postdata)
        {
            // Posts the caller's JSON feedback to URL_Feedback, with JSON Accept and Content-Type
            // headers.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_Feedback, "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postdata);
        }

        /// <summary>
        /// 发送日志以便于在后台跟踪
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="postdata"></param>
        /// <returns></returns>
        public HttpResponse SendLog(string userToken, string postdata)
        {
            // Posts the caller's JSON log text to URL_SendLog with the user's token.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_SendLog, "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postdata);
        }

        /// <summary>
        /// 邀请好友发送邮件
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public HttpResponse InviteFriendsSendEmail(string userToken, string postData)
        {
            // Posts the caller's JSON invitation data to URL_InviteFriendsEmail.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_InviteFriendsEmail, "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postData);
        }

        /// <summary>
        /// 做活动推广 激活邮箱
        /// </summary>
        public HttpResponse PromotionActivateEmail(string userToken)
        {
            // PromotionActivateEmail, PromotionInstallSoftware and PromotionAddCloud build
            // identical GETs and differ only in their URLManager address.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_PromotionActivateEmail, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 做活动推广 安装软件
        /// </summary>
        public HttpResponse PromotionInstallSoftware(string userToken)
        {
            // Same request shape as PromotionActivateEmail, aimed at URL_PromotionInstallSoftware.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_PromotionInstallSoftware, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 做活动推广 添加云盘
        /// </summary>
        public HttpResponse PromotionAddCloud(string userToken)
        {
            // Same request shape again, aimed at URL_PromotionAddCloud.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_PromotionAddCloud, "GET");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse("");
        }

        /// <summary>
        /// 检查是否可以自动登录
        /// </summary>
        /// <param name="userToken"></param>
        /// <param name="postdata"></param>
        /// <returns></returns>
        public HttpResponse AutoLoginService(string userToken, string postdata)
        {
            // Posts the caller's JSON to URL_AutoLogin with the stored token. The server's reply
            // is returned unexamined.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_AutoLogin, "POST");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.ContentType("application/json");
            request.AddHead("Client", URLManager.ServiceClient);
            request.AddHead("Accept-Language", Language);
            request.AddHead("Authorization", "Bearer " + userToken);
            return request.GetHttpResponse(postdata);
        }
        #endregion

        #region  通过连接更新用户信息
        /// <summary>
        /// GET用于带有字符串
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="method">方法类型</param>
        /// <param name="postData">请求的内容Json的key,value 不可为空</param>
        /// <param name="token">请求Token</param>
        /// <returns></returns>
        internal HttpResponse UpdateUserInfo(string url, HttpMethod method, string host, Dictionary<string, string> postData = null, string token = "")
        {
            // An empty or null host falls back to URLManager.Host, so callers may pass only a URL
            // and method.
            if (string.IsNullOrEmpty(host))
            {
                host = URLManager.Host;
            }
            string content = "";
            // A null dictionary leaves the body as "". Otherwise SubmitForm builds the url-encoded
            // pair text.
            if (postData != null)
            {
                content = SubmitForm(postData, "");
            }
            // method is converted to its string form with ToString and passed as the request
            // method.
            HttpReqNetClient request = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/x-www-form-urlencoded");
            request.AddHead("Accept-Language", Language);
            request.AddHead("X-CSRF-TOKEN", "");
            // The Authorization header is added only when a token is given. With the default empty
            // token, the request goes out anonymously.
            if (!string.IsNullOrEmpty(token))
            {
                request.AddHead("Authorization", "Bearer " + token);
            }
            return request.GetHttpResponse(content);
        }


        /// <summary>
        /// Sends a PUT, not a POST, and returns the response text. A non-success status makes
        /// EnsureSuccessStatusCode throw, so callers need to catch the exception rather than test
        /// for null.
        /// </summary>
        public async Task<string> UpdateUserInfoByPost(string url, string token, string postData = "")
        {
            string content = null;
            // A new HttpClient is created per call and disposed when the call ends. The 60 s
            // TIMEOUT is not applied; HttpClient's default timeout is used.
            using (HttpClient httpClient = new HttpClient())
            {
            // The token header is added to this client's default headers. Each call creates its
            // own client, so the header does not carry over to other calls.
            if (!string.IsNullOrEmpty(token))
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            }
            // postData is sent as UTF-8 JSON. The default "" gives an empty JSON body.
            HttpContent data = new StringContent(postData, Encoding.UTF8, "application/json");
            using (HttpResponseMessage response = await httpClient.PutAsync(url, data))
            {
                // 确保HTTP成功状态值
                response.EnsureSuccessStatusCode();

                // 将字符串异步返回
                content = await response.Content.ReadAsStringAsync();
            }
            }
            return content;
        }
        #endregion


        #region 设置已读信息
        /// <summary>
        /// 设置消息为已读
        /// </summary>
        /// <param name="method">post</param>
        /// <param name="token">用户token</param>
        /// <returns></returns>
        internal HttpResponse SetMessageToReaded(string url, HttpMethod method, string host, string token, string data)
        {
            // The caller supplies url, method and host. Unlike UpdateUserInfo and ReportUseRecord,
            // an empty host is not replaced with URLManager.Host here.
            HttpReqNetClient request = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/json");
            request.AddHead("Accept-Language", Language);
            request.AddHead("X-CSRF-TOKEN", "");
            // The token is optional. Without it, the request carries only the language, user agent
            // and empty CSRF headers.
            if (!string.IsNullOrEmpty(token))
            {
                request.AddHead("Authorization", "Bearer " + token);
            }
            return request.GetHttpResponse(data);
        }

        /// <summary>
        /// 设置消息为已读，未登录情况
        /// </summary>
        internal HttpResponse SetMessageToReadedWidthToken(string url, HttpMethod method, string host, string data, string productId, string productName)
        {
            // The logged-out variant: the product is identified by the Client-Id and Client-Name
            // headers, and no Authorization header is sent.
            HttpReqNetClient request = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/json");
            request.AddHead("Accept-Language", Language);
            request.AcceptSet("application/json");
            request.AddHead("Client-Id", productId);
            request.AddHead("Client-Name", productName);
            request.AddHead("X-CSRF-TOKEN", "");
            return request.GetHttpResponse(data);
        }
        #endregion 设置已读信息

        #region 记录用户启动软件
        /// <summary>
        /// Reports a start-up of the application. The dictionary is sent as a url-encoded form, and
        /// a null dictionary sends an empty body.
        /// </summary>
        internal HttpResponse SetStartApplication(string token, Dictionary<string, string> postData)
        {
            string content = "";
            if (postData != null)
            {
                content = SubmitForm(postData, "");
            }
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_StartApplication, "POST", URLManager.Host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/x-www-form-urlencoded");
            request.AddHead("Accept-Language", Language);
            request.AddHead("X-CSRF-TOKEN", "");
            // Anonymous start-up reports are possible. The Bearer header is added only for a
            // non-empty token.
            if (!string.IsNullOrEmpty(token))
            {
                request.AddHead("Authorization", "Bearer " + token);
            }
            return request.GetHttpResponse(content);
        }
        #endregion

        #region 第三方登录

        /// <summary>
        /// 第三方  oauth2 生成token 【也就是登录】
        /// </summary>
        /// <param name="postData">请求的内容Json的key,value 不可为空</param>
        /// <returns></returns>
        internal HttpResponse ThirdOauth2(Dictionary<string, string> postData)
        {
            string content = "";
            // SubmitForm returns "" for a null dictionary, so this call then posts an empty form.
            content = SubmitForm(postData, "");
            // Accepts JSON and sends the body as the url-encoded form that SubmitForm builds.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_Oauth2, HttpMethod.POST.ToString(), URLManager.Host, "application/json", "application/x-www-form-urlencoded");
            // HttpMethod.POST is turned into its string form for the client constructor.
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.AddHead("Accept-Language", Language);
            return request.GetHttpResponse(content);
        }

        #endregion

        #region 上报信息
        /// <summary>
        /// 上报使用记录
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="method">方法类型</param>
        /// <param name="data">请求的内容Json</param>
        /// <param name="token">请求Token</param>
        /// <returns></returns>
        internal HttpResponse ReportUseRecord(string url, HttpMethod method, string host, string data = "", string token = "")
        {
            // Same host fallback as UpdateUserInfo. The body here is caller-supplied JSON instead
            // of a form.
            if (string.IsNullOrEmpty(host))
            {
                host = URLManager.Host;
            }
            HttpReqNetClient request = new HttpReqNetClient(url, method.ToString(), host, "application/json");
            request.TimeOutSet(TIMEOUT);
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/json");
            request.AddHead("Accept-Language", Language);
            request.AddHead("X-CSRF-TOKEN", "");
            // The Authorization header is added only when a token is present. The default "" sends
            // the report without one.
            if (!string.IsNullOrEmpty(token))
            {
                request.AddHead("Authorization", "Bearer " + token);
            }
            return request.GetHttpResponse(data);
        }

        /// <summary>
        /// Maps a Windows time-zone id to its IANA name (the form sent as "zone" in push-message
        /// queries). An empty id means the machine's local zone. When the lookup fails, the
        /// result stays "UTC".
        /// </summary>
        public static string GetSystemTimeZoneName(string id = "")
        {
            // Starts at "UTC" so that a failed conversion, in either branch, still yields a usable
            // zone name.
            string IanaId = "UTC";
            string converted;
            if (!string.IsNullOrEmpty(id))
            {
                // IanaId is replaced only when the lookup succeeds.
                if (TZConvert.TryWindowsToIana(id, out converted))
                {
                    // For example, "China Standard Time" maps to "Asia/Shanghai".
                    IanaId = converted;
                }
            }
            else
            {
                // With no id, the machine's local zone id is converted. Callers building query
                // strings get the zone in effect when the request is made.
                if (TZConvert.TryWindowsToIana(TimeZoneInfo.Local.Id, out converted))
                {
                    IanaId = converted;
                }
            }
            return IanaId;
        }
        #endregion 上报信息

        #region Beta报名
        internal HttpResponse SendBetaTester(Dictionary<string, string> postData)
        {
            // The request is built before the body. The order has no effect, because the body is
            // only used in the GetHttpResponse call.
            HttpReqNetClient request = new HttpReqNetClient(URLManager.URL_BetaTester, "POST", URLManager.Host, "application/json");
            // An empty boundary gives a url-encoded form, matching the content type set below.
            string content = SubmitForm(postData, "");
            request.TimeOutSet(TIMEOUT);
            request.AcceptSet("application/json");
            request.UserAgentSet(URLManager.UserAgent);
            request.ContentType("application/x-www-form-urlencoded");
            // Sends the form with no token and no Accept-Language header. Sign-up needs only the
            // dictionary contents.
            return request.GetHttpResponse(content);
        }
        #endregion
        #endregion
    }
}
