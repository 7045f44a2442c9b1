/*
 * Sends beta-tester applications and feedback as form parameters to the vendor server through
 * ConnectServer.Instence().SendBetaTester, and both senders post through that same call. A send
 * counts as successful only when ResponseCode equals the text "OK". Any other code passes the code
 * and body to GetErrorMsg, which stores a readable message, key and code in public static fields.
 * Those fields are shared process-wide and keep their values across calls until another failure
 * overwrites them. A null response returns false and touches none of them, and any exception from
 * the request propagates unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using calriVio.Internet.NetworkToolkit;
using Newtonsoft.Json;
using System.Windows;

namespace calriVio.Core.iCloudManage.Connec2Server
{
    /// <summary>
    /// Manage Connect with Server
    /// </summary>
    public static class ServerManager
    {
        /// <summary>
        /// Send Apply Mail to Server
        /// </summary>
        public static bool SendApply2Server(string userName, string email)
        {
            // Stays false unless the response code is exactly "OK".
            bool sendResult = false;
            try
            {
                Dictionary<string, string> postParameters = new Dictionary<string, string>();
                postParameters.Add("email", email);
                postParameters.Add("name", userName);
                // Source and product come from the static fields declared below, so every request
                // carries the same values.
                postParameters.Add("source", platform);
                postParameters.Add("product", ProductName);//default name

                HttpResponse result = ConnectServer.Instence().SendBetaTester(postParameters);
                if (result != null)
                {
                    if (result.ResponseCode == "OK")
                    {
                        sendResult = true;
                    }
                    else
                    {
                        // Both branches make the same GetErrorMsg call, so the listed codes are
                        // handled exactly like any other failure.
                        if (result.ResponseCode == "PaymentRequired" || result.ResponseCode == "401" || result.ResponseCode == "462" || result.ResponseCode == "402")
                        {
                            GetErrorMsg(result.ResponseCode ,result.ResponseBody);
                        }
                        else
                        {
                            GetErrorMsg(result.ResponseCode ,result.ResponseBody);
                        }
                    }
                }
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack intact, so callers
                // see network or parse failures directly.
                throw;
            }

            // A null response reaches this return as false while leaving LastErrors, LastErrorKey
            // and LastErrorCode as an earlier failure set them.
            return sendResult;
        }

         /// <summary>
        /// Send Suggestion to Server
        /// </summary>
        public static bool SendSuggestion2Server(string userName, string email, string message)
        {
            bool sendResult = false;
            try
            {
                Dictionary<string, string> postParameters = new Dictionary<string, string>();
                postParameters.Add("email", email);
                postParameters.Add("name", userName);
                postParameters.Add("source", platform);
                postParameters.Add("product", ProductName);//default name
                // The message is the only extra parameter compared with an application, and it is
                // posted through the same SendBetaTester call.
                postParameters.Add("message", message);

                HttpResponse result = ConnectServer.Instence().SendBetaTester(postParameters);
                if (result != null)
                {
                    if (result.ResponseCode == "OK")
                    {
                        sendResult = true;
                    }
                    else
                    {
                        if (result.ResponseCode == "PaymentRequired" || result.ResponseCode == "401" || result.ResponseCode == "462" || result.ResponseCode == "402")
                        {
                            GetErrorMsg(result.ResponseCode ,result.ResponseBody);
                        }
                        else
                        {
                            GetErrorMsg(result.ResponseCode, result.ResponseBody);
                            sendResult = false;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return sendResult;
        }

        #region Error msg

        /// <summary>
        /// Sent as "product" and "source" by both senders.
        /// </summary>
        public static readonly string ProductName = "PhoneTrans";
        public static readonly string platform = "Windows";
        /// <summary>
        /// Public and static, so any caller reads the result of the most recent failure in the
        /// process, and concurrent sends overwrite one another's values.
        /// </summary>
        public static string LastErrors = "";
        public static string LastErrorKey = "";
        public static string LastErrorCode = "";

        /// <summary>
        /// Builds the error state in order: record the code, parse the body as a JSON dictionary,
        /// pick the text under "errors" or else "message", then pull bracketed fragments out of
        /// that text and keep the last one as LastErrors.
        /// </summary>
        private static void GetErrorMsg(string statusCode ,string responseBody)
        {
            // When both inputs are empty, the method returns without changing any of the Last*
            // fields.
            if (string.IsNullOrEmpty(responseBody) && string.IsNullOrEmpty(statusCode))
            {
                return;
            }
            // An empty status code with a non-empty body is recorded as "-1".
            LastErrorCode = !string.IsNullOrEmpty(statusCode) ? statusCode : "-1";
            string strMsg = "";
            Dictionary<string, object> dic = null;
            try
            {
                if (!string.IsNullOrEmpty(responseBody))
                {
                    // Malformed JSON is caught and leaves dic null, so the raw body becomes the
                    // message below. An empty object such as {} also takes that path, leaving
                    // strMsg as "{}".
                    dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody);
                }
            }
            catch
            {
                dic = null;
            }
            if (dic != null && dic.Count > 0)
            {
                if (dic.ContainsKey("errors"))
                {
                    // The value is turned back into text and parsed again, which relies on
                    // ToString yielding JSON for a nested object. LastErrorKey becomes the key of
                    // the last entry enumerated, for example "name" from
                    // {"email":[...],"name":[...]}.
                    strMsg = dic["errors"] != null ? dic["errors"].ToString() : "";
                    try
                    {
                        Dictionary<string, object> dicMsg = JsonConvert.DeserializeObject<Dictionary<string, object>>(strMsg);
                        if (dicMsg != null && dicMsg.Count > 0)
                        {
                            LastErrorKey = dicMsg.Last().Key;
                        }
                    }
                    catch
                    {
                        // When the nested text does not parse, the key is cleared while the
                        // message text is still used below.
                        LastErrorKey = "";
                    }
                }
                else if (dic.ContainsKey("message"))
                {
                    // Used only when "errors" is absent. If neither key exists, strMsg stays empty
                    // and LastErrors keeps its previous value.
                    strMsg = dic["message"] != null ? dic["message"].ToString() : "";
                }
            }
            else
            {
                strMsg = responseBody;
            }

            if (!string.IsNullOrEmpty(strMsg))
            {
                // The pattern captures the text of each "[" ... "]" pair, one match per field. For
                // {"email":["The email is invalid."]} the group is "The email is invalid." with its
                // quotes, which the cleanup then reduces to The email is invalid.
                Regex reg = new Regex(@"\[([^\]]*)\]");
                MatchCollection mc = null;
                try
                {
                    mc = reg.Matches(strMsg);
                }
                catch
                {
                    mc = null;
                }
                List<string> lstResult = new List<string>();
                if (mc != null && mc.Count > 0)
                {
                    foreach (Match m in mc)
                    {
                        string str = m.Groups[1].Value;
                        if (!string.IsNullOrEmpty(str))
                        {
                            // Strips quotes, CRLF pairs and any inner brackets, so nested arrays
                            // collapse into one plain string. Fragments that end up empty are
                            // dropped.
                            str = str.Replace("\"", "").Replace("\r\n", "").Replace("[", "").Replace("]", "").Trim();
                        }
                        if (!string.IsNullOrEmpty(str))
                        {
                            lstResult.Add(str);
                        }
                    }
                }
                else
                {
                    // When there is no bracketed part, the same cleanup runs over the whole
                    // message instead.
                    strMsg = strMsg.Replace("\"", "").Replace("\r\n", "").Replace("[", "").Replace("]", "").Trim();
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        lstResult.Add(strMsg);
                    }
                }

                if (lstResult != null && lstResult.Count()>0)
                {
                    // Only the last collected fragment is kept, so earlier messages in a
                    // multi-error body are discarded.
                    LastErrors = lstResult.Last();
                }
            }
        }

        /// <summary>
        /// Resets only LastErrors, leaving LastErrorKey and LastErrorCode unchanged.
        /// </summary>
        private static void ClearErrorMsg()
        {
            LastErrors = "";
        }

        #endregion

    }
}
