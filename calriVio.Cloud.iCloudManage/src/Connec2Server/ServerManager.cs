/*
 * Sends beta-tester applications and user suggestions to a server as key/value dictionaries
 * through ConnectServer.Instence().SendBetaTester, tagging each with the fixed product and
 * platform values. Both send methods return true only when the response code is "OK". Any other
 * non-null response is handed to GetErrorMsg, which parses the body and stores the outcome in the
 * static LastErrorCode, LastErrorKey and LastErrors fields. Those fields are shared by every
 * caller in the process, so the caller should read them right after the failing call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Cloud.iCloudManage.Connec2Server;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace calriVio.Cloud.iCloudManage.Connec2Server
{
    public static class ServerManager
    {
        public static readonly string ProductName = "PhoneTrans";
        public static readonly string platform = "Windows";

        /// <summary>
        /// Last error reason extracted from a response body; only overwritten when parsing yields
        /// at least one non-empty reason, so it can keep an earlier call's text.
        /// </summary>
        public static string LastErrors = "";

        /// <summary>
        /// Last key of the nested "errors" object in a response body, or "" when that object can't
        /// be parsed.
        /// </summary>
        public static string LastErrorKey = "";

        /// <summary>
        /// Status code string of the last failed response, or "-1" when the code was empty but a
        /// body was present.
        /// </summary>
        public static string LastErrorCode = "";

        /// <summary>
        /// 发送用户名和邮箱给服务器
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="email"></param>
        /// <returns>true, false</returns>
        public static bool SendApply2Server(string userName, string email)
        {
            // Stays false for a null response and for every code except "OK".
            bool bRet = false;
            try
            {
                // Source and product are always the constant platform ("Windows") and ProductName
                // values.
                var parameter = new Dictionary<string, string>()
                {
                    { "email", email },
                    { "name", userName },
                    { "source", platform},
                    { "product", ProductName}
                };

                calriVio.Internet.NetworkToolkit.HttpResponse response = ConnectServer.Instence().SendBetaTester(parameter);

                // A null response returns false without touching the error fields.
                if (response != null)
                {
                    // Codes are compared as strings, so both the enum-name form
                    // ("PaymentRequired") and the numeric form ("402") are checked.
                    if (response.ResponseCode == "OK")
                    {
                        bRet = true;
                    }
                    else if (response.ResponseCode == "401"
                        || response.ResponseCode == "462")
                    {
                        // For 401 and 462 bRet is not assigned here and keeps its initial false.
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                    }
                    else if (response.ResponseCode == "PaymentRequired"
                      || response.ResponseCode == "402")
                    {
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                        bRet = false;
                    }
                    else
                    {
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                        bRet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack, so failures inside SendBetaTester reach the
                // caller instead of returning false.
                throw;
            }

            return bRet;
        }

        /// <summary>
        /// Same flow as SendApply2Server, adding a "message" entry and sending through the same
        /// SendBetaTester call; returns true only on "OK".
        /// </summary>
        public static bool SendSuggestion2Server(string userName, string email, string message)
        {
            bool bRet = false;
            try
            {
                var parameter = new Dictionary<string, string>()
                {
                    { "email", email },
                    { "name", userName },
                    { "source", platform},
                    { "product", ProductName},
                    { "message", message}
                };

                calriVio.Internet.NetworkToolkit.HttpResponse response = ConnectServer.Instence().SendBetaTester(parameter);

                if (response != null)
                {
                    if (response.ResponseCode == "OK")
                    {
                        bRet = true;
                    }
                    else if (response.ResponseCode == "401"
                        || response.ResponseCode == "462")
                    {
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                    }
                    else if (response.ResponseCode == "PaymentRequired"
                      || response.ResponseCode == "402")
                    {
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                        bRet = false;
                    }
                    else
                    {
                        GetErrorMsg(response.ResponseCode, response.ResponseBody);
                        bRet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return bRet;
        }

        /// <summary>
        /// Example: code "422" with body {"errors":{"email":["has already been taken"]}} sets
        /// LastErrorCode "422", parses the nested object so LastErrorKey becomes "email", then
        /// takes the bracketed text, strips quotes and line breaks and stores "has already been
        /// taken" in LastErrors.
        /// </summary>
        private static void GetErrorMsg(string statusCode, string responseBody)
        {
            // With both inputs empty nothing is recorded and all three error fields keep their
            // earlier values.
            if (string.IsNullOrEmpty(responseBody) && string.IsNullOrEmpty(statusCode))
            {
                return;
            }
            LastErrorCode = !string.IsNullOrEmpty(statusCode) ? statusCode : "-1";//错误code
            string errorContent = "";//错误提示内容
            Dictionary<string, object> errorDic = null;
            // A body that is not a JSON object leaves errorDic null, so the raw body becomes
            // errorContent below.
            try
            {
                if (!string.IsNullOrEmpty(responseBody))
                {
                    errorDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody);
                }
            }
            catch
            {
                errorDic = null;
            }

            if (errorDic != null && errorDic.Count > 0)
            {
                if (errorDic.ContainsKey("errors"))
                {
                    errorContent = errorDic["errors"] != null ? errorDic["errors"].ToString() : "";
                    try
                    {
                        Dictionary<string, object> errorDic2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(errorContent);
                        if (errorDic2 != null && errorDic2.Count > 0)
                        {
                            // Takes the last key in the dictionary's enumeration order.
                            LastErrorKey = errorDic2.Last().Key;//error类型
                        }
                    }
                    catch
                    {
                        LastErrorKey = "";
                    }
                }
                else if (errorDic.ContainsKey("message"))
                {
                    // A "message" value is used as-is; LastErrorKey is not changed on this path.
                    errorContent = errorDic["message"] != null ? errorDic["message"].ToString() : "";
                }
            }
            else
            {
                errorContent = responseBody;
            }

            if (!string.IsNullOrEmpty(errorContent))
            {
                // Captures the text between a "[" and the next "]", which matches JSON arrays of
                // strings.
                Regex regex = new Regex(@"\[([^\]]*)\]");
                MatchCollection errCollection = null;
                try
                {
                    errCollection = regex.Matches(errorContent);
                }
                catch
                {
                    errCollection = null;
                }
                List<string> errorReasonS = new List<string>();
                if (errCollection != null && errCollection.Count > 0)
                {
                    foreach (Match errorMatch in errCollection)
                    {
                        string errorReason = errorMatch.Groups[1].Value;
                        if (!string.IsNullOrEmpty(errorReason))
                        {
                            // Removes quotes, CRLF pairs and any brackets left inside, then trims
                            // surrounding spaces.
                            errorReason = errorReason.Replace("\"", "").Replace("\r\n", "").Replace("[", "").Replace("]", "").Trim();
                        }
                        if (!string.IsNullOrEmpty(errorReason))
                        {
                            errorReasonS.Add(errorReason);
                        }
                    }
                }
                else
                {
                    // With no bracketed group, the whole content is cleaned the same way and kept
                    // as one reason.
                    errorContent = errorContent.Replace("\"", "").Replace("\r\n", "").Replace("[", "").Replace("]", "").Trim();
                    if (!string.IsNullOrEmpty(errorContent))
                    {
                        errorReasonS.Add(errorContent);
                    }
                }

                if (errorReasonS != null && errorReasonS.Count() > 0)
                {
                    // Only the last reason is kept; "[a] [b]" gives "b".
                    LastErrors = errorReasonS.Last();//错误原因内容
                }
            }
        }

        /// <summary>
        /// Resets only LastErrors; LastErrorCode and LastErrorKey keep their values.
        /// </summary>
        private static void ClearErrorMsg()
        {
            LastErrors = "";
        }
    }
}
