/*
 * Holds one store account's sign-in details: name and password, the verification code, session
 * identifiers and tokens, and the raw cookies returned by the store. The constructor sets only the
 * name and password; everything else is filled in as the sign-in proceeds. The three cookie
 * methods turn the Cokies list into one header string. Each cuts every entry down to its first
 * name=value part, and they differ only in which entries they keep and in what order.
 */
using System.Collections.Generic;
using System.Text;

namespace calriVio.Business.AppToiPhone.Models
{
    /// <summary>
    /// 登陆请求参数
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// 登陆用户id
        /// </summary>
        string _myid;

        /// <summary>
        /// 登陆密码
        /// </summary>
        string _myPassword;

        /// <summary>
        /// uid值
        /// </summary>
        string _guid;

        /// <summary>
        /// x_dsid
        /// </summary>
        string _x_Dsid;

        /// <summary>
        ///Icloud_DSID
        /// </summary>
        string _iCloud_DSID;

        /// <summary>
        ///x_Token
        /// </summary>
        string _x_Token;
        /// <summary>
        /// SalableAdamId 表示appID
        /// </summary>
        string _salableAdamId;
        /// <summary>
        /// 序列号 表示唯一性
        /// </summary>
        private string _serialNumber;
        /// <summary>
        /// 是否登陆苹果商店的标志
        /// </summary>
        private string _storeFrontIdentify = "";

        string _securitCodeStr = "";
        /// <summary>
        /// 专用缓存Cookie
        /// </summary>
        string _securiteCookie = "";

        /// <summary>
        /// 当前登陆用户
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="usrPassword"></param>
        public LoginInfo(string userName, string usrPassword)
        {
            // Every other value stays null or at its initializer until set. Cokies in particular
            // is null, so the cookie methods throw NullReferenceException until it is assigned.
            UsrName = userName;
            UsrPassword = usrPassword;
        }

        /// <summary>
        /// 是否付款的标记
        /// </summary>
        public string StoreFrontIdentify
        {
            get
            {
                return _storeFrontIdentify;
            }
            set
            {
                _storeFrontIdentify = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UsrName
        {
            get
            {
                return _myid;
            }
            set
            {
                _myid = value;
            }
        }


        /// <summary>
        /// 密码
        /// </summary>
        public string UsrPassword
        {
            get
            {
                return _myPassword;
            }
            set
            {
                _myPassword = value;
            }
        }


        /// <summary>
        /// 用户输入的验证码
        /// </summary>
        public string SecuritCodeStr
        {
            get
            {
                return _securitCodeStr;
            }
            set
            {
                _securitCodeStr = value;
            }
        }
        /// <summary>
        /// 页面标签1
        /// </summary>
        public string SCNT { set; get; }

        /// <summary>
        /// 页面标签2
        /// </summary>
        public string SessionId { set; get; }

        /// <summary>
        /// uid值
        /// </summary>
        public string Guid
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        /// <summary>
        /// x_dsid
        /// </summary>
        public string X_Dsid
        {
            get
            {
                return _x_Dsid;
            }
            set
            {
                _x_Dsid = value;
            }
        }

        /// <summary>
        /// iCloud_DSID
        /// </summary>
        public string ICloud_DSID
        {
            get
            {
                return _iCloud_DSID;
            }
            set
            {
                _iCloud_DSID = value;
            }
        }

        /// <summary>
        /// x_Token
        /// </summary>
        public string X_Token
        {
            get
            {
                return _x_Token;
            }
            set
            {
                _x_Token = value;
            }
        }

        /// <summary>
        /// SalableAdamId 表示appID
        /// </summary>
        public string SalableAdamId
        {
            get
            {
                return _salableAdamId;
            }
            set
            {
                _salableAdamId = value;
            }
        }

        /// <summary>
        /// 类型标示一台机器只有一个
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        /// <summary>
        /// 专用缓存Cookie
        /// </summary>
        public string SecuriteCookie
        {
            get
            {
                return _securiteCookie;
            }
            set
            {
                _securiteCookie = value;
            }
        }

        /// <summary>
        /// 防止大量应用下载的缓存
        /// </summary>
        string _downloadUrl;
        public string DownloadUrl
        {
            get
            {
                return _downloadUrl;
            }
            set
            {
                _downloadUrl = value;
            }
        }

        /// <summary>
        /// 显示的名称
        /// </summary>
        string _AppIDDisplayName = "";
        /// <summary>
        ///  显示的名称
        /// </summary>
        public string AppIDDisplayName
        {
            // Falls back to UsrName while no display name is set, so assigning null or "" restores
            // the fallback.
            get
            {
                if (string.IsNullOrEmpty(_AppIDDisplayName))
                {
                    return _myid;
                }
                else
                {
                    return _AppIDDisplayName;
                }
            }
            set
            {
                _AppIDDisplayName = value;
            }
        }

        /// <summary>
        /// 用户的名字
        /// </summary>
        public string FirstName { set; get; }
        public string LastName { set; get; }

        /// <summary>
        /// 登陆cookies
        /// </summary>
        List<string> _cokies;
        /// <summary>
        /// 登陆cookies
        /// </summary>
        public List<string> Cokies
        {
            // Each entry is expected to be a raw cookie line such as "a=1; path=/"; the methods
            // keep the text up to the first ';'.
            get
            {
                return _cokies;
            }
            set
            {
                _cokies = value;
            }
        }

        /// <summary>
        /// Joins every cookie's first part with spaces; e.g. ["a=1; path=/", "b=2; Secure"] gives
        /// "a=1; b=2;" once the trailing space is removed. An entry without ';' contributes only a
        /// space.
        /// </summary>
        public string GetCertificationCookie()
        {
            string reslutCookie = "";
            foreach (string content in _cokies)
            {
                reslutCookie += content.Substring(0,content.IndexOf(';') + 1) + " ";
            }
            // With an empty list the string is still empty and is returned as is.
            if (reslutCookie.Length > 0)
                reslutCookie = reslutCookie.Remove(reslutCookie.Length - 1);
            return reslutCookie;
        }

        /// <summary>
        /// 登陆失败的Cookie
        /// </summary>
        public string GetLoginFailCookie()
        {
            StringBuilder sbCookie = new StringBuilder();
            foreach (string content in Cokies)
            {
                // Entries containing "ns-mzf-inst" are inserted at the front with their ';' kept,
                // and entries containing "itspod" are appended at the end without it; an entry
                // containing both is used twice. E.g. ["ns-mzf-inst=7; path=/", "itspod=12;
                // path=/"] gives " ns-mzf-inst=7; itspod=12", with a leading space.
                if (content.Contains("ns-mzf-inst"))
                {
                    var relContent = content.Substring(0, content.IndexOf(';') + 1);
                    var addContent = " " + relContent;
                    sbCookie.Insert(0, addContent);
                }

                if (content.Contains("itspod"))
                {
                    sbCookie.Append(" ");
                    // IndexOf is not adjusted by one here; an "itspod" entry without ';' is
                    // appended whole.
                    int semicolonIndex = content.IndexOf(';');
                    sbCookie.Append(semicolonIndex < 0 ? content : content.Substring(0, semicolonIndex));
                }
            }
            // When no entry matches, the result is "".
            return sbCookie.ToString();
        }

        /// <summary>
        /// 登陆成功获取Cookie
        /// </summary>
        public string GetLoginSuccessCookie()
        {
            string reslutCookie = "";
            int cookieCount = Cokies.Count;
            foreach (string content in Cokies)
            {
                // Only when the list holds exactly 42 entries are those containing "GMT" left out;
                // any other count keeps every entry, trimmed as in GetCertificationCookie.
                if (cookieCount == 42)
                {
                    if (!content.Contains("GMT"))
                    {
                        reslutCookie += content.Substring(0, content.IndexOf(';') + 1) + " ";
                    }
                }
                else
                {
                    reslutCookie += content.Substring(0, content.IndexOf(';') + 1) + " ";
                }
            }
            // The trailing space is removed here too; an empty list, or a 42-entry list in
            // which every entry was skipped, gives "".
            if (reslutCookie.Length > 0)
                reslutCookie = reslutCookie.Remove(reslutCookie.Length - 1);
            return reslutCookie;
        }
    }
}
