/*
 * Keeps one process-wide account session. It logs in with an email and password or with a saved
 * token, holds the parsed server reply in accountInfo, and stores the token encrypted under the
 * app-data Login folder. Both login paths post a JSON body through RequestManager and pass the
 * reply to LoginResult. LoginResult parses the reply, flags a free trial from the last error code,
 * saves the token and clears IsLogining. DownloadHead and GetUrlWidthToken depend on accountInfo
 * from an earlier login, and LogOut clears the session and deletes the saved token and avatar
 * files.
 */
using calriVio.Account.UserCenter.Http;
using System;
using calriVio.Utilities.Win32;
using calriVio.Account.UserCenter.Model.Account;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.EncryptAndDecrypt;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.Extensions;
using calriVio.Downloader.Business;
using System.IO;
using Newtonsoft.Json;
using System.Text;
using System.Security.Cryptography;

namespace calriVio.Account.UserCenter.Account
{
    public class AccountManage
    {
        /// <summary>
        /// Created lazily by Instance; the lock makes concurrent first calls share a single object.
        /// </summary>
        private static AccountManage manage;
        private static readonly object _lockInit = new object();

        /// <summary>
        /// Sent as clientSideId in both login request bodies.
        /// </summary>
        protected readonly int _productId = 29;
        /// <summary>
        /// Folder under the app-data path that holds the token file and avatar file named by the
        /// next two fields.
        /// </summary>
        protected readonly string _saveFolder = "Login";
        protected readonly string _tokenName = "token";
        protected readonly string _headName = "head";
        private AccountInfoModel accountInfo;
        public AccountInfoModel AccountInfo
        {
            get
            {

                return accountInfo;
            }
        }

        /// <summary>
        /// Set to true just before each login request and back to false in LoginResult.
        /// </summary>
        public bool IsLogining { get; set; }

        public static AccountManage Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (manage == null)
                        manage = new AccountManage();
                    return manage;
                }
            }
        }

        AccountManage()
        {
        }

        public AccountInfoModel LoginWidthAccount(string email,string pwd)
        {
            IsLogining = true;
            // Whatever the server returns, including an error body, goes to LoginResult; a failed
            // request can give null or "" here.
            var result = RequestManager.RequestWidthPost(JsonConvert.SerializeObject(CreateLoginModel(email,pwd)), RequestUrl.Login);
            return LoginResult(result);
        }

        public AccountInfoModel LoginWidthToken()
        {
            // The token comes from the in-memory session first, then from the encrypted token
            // file; with neither, no request is made and the current accountInfo, possibly null,
            // is returned.
            var token = accountInfo?.user?.token;
            if (token.IsNullOrEmpty())
            {
                string path = ApplicationTool.GetAPPDATAPath().Combine(_saveFolder, _tokenName);
                if (path.IsExistsFile())
                {
                    
                    byte[] data = FileTool.ReadFile(path);
                    if(data != null)
                    {
                        string tokenJiami = Encoding.UTF8.GetString(data);
                        token = AESManage.AESDecrypt(tokenJiami, false);
                    }
                }
            }            
            if (!token.IsNullOrEmpty())
            {
                IsLogining = true;
                var result = RequestManager.RequestWidthPost(JsonConvert.SerializeObject(CreateLoginWidthTokenModel()), RequestUrl.Check, token);
                // The token is passed on so LoginResult can put it back on the user when the check
                // reply carries none.
                return LoginResult(result, token);
            }
            return accountInfo;
        }

        /// <summary>
        /// 设置请求头中的语言参数
        /// </summary>
        /// <param name="lan">语言</param>
        public void SetAcceptLanguage(string lan)
        {
            // A null or empty value falls back to "en", which goes into the Accept-Language header
            // of every later request.
            if (lan.IsNullOrEmpty()) lan = "en";
            RequestManager._acceptLanguage = lan;
        }

        public void LogOut()
        {
            // Clearing memory and deleting the token file means a later LoginWidthToken finds no
            // token and sends no request.
            accountInfo = null;
            FileTool.DeleteFile(GetHeadImagPath());
            FileTool.DeleteFile(ApplicationTool.GetAPPDATAPath().Combine(_saveFolder, _tokenName));
        }

        public string DownloadHead()
        {
            // The path is returned even when there is no avatar or the download fails, so callers
            // must check that the file exists.
            var path = GetHeadImagPath();
            try
            {
                // Any exception here, including one from a missing user object, is caught and only
                // traced.
                if (!string.IsNullOrEmpty(accountInfo?.user.avatar)) {
                        (new calriVio.Downloader.Business.Downloader()).Download(accountInfo?.user.avatar, path);
                }
            }catch( Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("download account head failed: " + ex.Message);
            }
            return path;
        }

        public string GetHeadImagPath()
        {
            var path = ApplicationTool.GetAPPDATAPath().Combine(_saveFolder);
            // Creates the Login folder as a side effect, so the downloader can write the file into
            // it.
            System.IO.Directory.CreateDirectory(path);
            return path.Combine(_headName);
        }

        public string GetUrlWidthToken(string url)
        {
            string autoUrl = url;
            // Without a session token the URL comes back unchanged; the server's url replaces it
            // only when the reply parses and holds a non-empty url.
            if (!string.IsNullOrEmpty(accountInfo?.user?.token))
            {
                var autoLoginUrl = RequestManager.RequestWidthPost(JsonConvert.SerializeObject(new AutoLoginModel { url = url }), RequestUrl.AutoLogin, accountInfo.user.token);
                AutoLoginModel tmp = JsonConvert.DeserializeObject<AutoLoginModel>(autoLoginUrl);
                if(!string.IsNullOrEmpty(tmp?.url))
                    autoUrl = tmp.url;
            }
            return autoUrl;
        }

        public static string GetLastErrorMessage()
        {
            // Empty after a request that got a response, since each request clears it first; only
            // failures without an HTTP response set it.
            return RequestManager._lastErrorMessage;
        }

        #region privite
        private AccountInfoModel LoginResult(string data,string token="")
        {
            // Error bodies are parsed as well, so accountInfo may hold only message and errors;
            // the previous session is replaced either way.
            accountInfo = JsonConvert.DeserializeObject<AccountInfoModel>(data ?? "");
            // _lastErrorCode holds the status text of the latest request, so a reply recorded as
            // "422" marks the account as a free trial.
            if(accountInfo != null) accountInfo.IsFreeTrial = (RequestManager._lastErrorCode == "422");
            // Saving runs before the fallback token is copied in, so the file is rewritten only
            // when the reply carries its own token.
            SaveConfig(accountInfo);
            IsLogining = false;
            if (accountInfo?.user !=null && string.IsNullOrEmpty(accountInfo.user.token))
                accountInfo.user.token = token;
            return accountInfo;
        }

        private LoginModel CreateLoginModel(string email, string pwd)
        {
            return new LoginModel
            {
                clientSideId = _productId,
                email = email,
                machineCode = WindowsTool.GetComputerCpuID(false),
                machineName = Environment.UserName,
                password = pwd,
            };
        }

        private LoginTokenModel CreateLoginWidthTokenModel()
        {
            return new LoginTokenModel
            {
                clientSideId = _productId,
                machineCode = WindowsTool.GetComputerCpuID(false),
                machineName = Environment.UserName,
            };
        }

        private string SHA1(string source)
        {
            var bytes = System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(source));

            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var item in bytes)
            {
                sb.AppendFormat("{0:x2}", item);
            }
            return sb.ToString().ToLower();
        }

        private void SaveConfig(AccountInfoModel account)
        {
            // With no token in the reply nothing is written, and any existing token file is left
            // as it is.
            if (string.IsNullOrEmpty(account?.user?.token)) return;

            string savePath = ApplicationTool.GetAPPDATAPath().Combine(_saveFolder);
            System.IO.Directory.CreateDirectory(savePath);
            string tokenJiami = AESManage.AESEncrypt(account.user.token, false);
            // An empty encryption result leaves the old file in place.
            if (!tokenJiami.IsNullOrEmpty())
            {
                FileTool.SaveFile(savePath.Combine(_tokenName), tokenJiami);
            }
        }
        #endregion
    }
}
