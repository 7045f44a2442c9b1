using calriVio.Account.UserCenter.Account;
using calriVio.Account.UserCenter.Http;
using calriVio.Account.UserCenter.Model.Account;
using calriVio.Utilities.PTApplication;
using System;
using System.Linq;

namespace PhoneTrans.Shell.Utilities.Update
{
    /// <summary>
    /// The copy's registration (licence) state. A copy starts unregistered and becomes registered
    /// only when the licence server, the account centre (calriVio.Account.UserCenter, at its "AccountServerHost" setting),
    /// answers an e-mail and order number, or the kept token, with a valid licence; until then the
    /// trial limits of ApplicationTool stay on.
    /// </summary>
    public class RegisterTool
    {
        private static readonly object _lock = new object();
        private static RegisterTool _instance;

        /// <summary>
        /// True when the registration was checked through the user's account.
        /// </summary>
        public static bool isVerifyWidthAccount;

        private RegisterTool()
        {
        }

        public static RegisterTool Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new RegisterTool();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Raised after each activation or check, with the registration state it ended in.
        /// </summary>
        public event Action<bool> ActivateFinishedEvent;

        public bool IsRegisted { get; private set; }

        /// <summary>
        /// The e-mail and code of the last activation asked to be kept; the activation window
        /// starts with them.
        /// </summary>
        public string Email { get; private set; }

        public string Code { get; private set; }

        /// <summary>
        /// The licence server's last answer.
        /// </summary>
        public string Curtain { get; private set; } = "";

        public bool VerifyInternetConnected()
        {
            return SoftwareInfo.VerifyInternetConnected();
        }

        /// <summary>
        /// Signs in to the account centre with the e-mail and order number (code); isSave keeps
        /// both for the next try. Returns whether the copy is registered now.
        /// </summary>
        public bool Login(string email, string code, bool isSave)
        {
            if (isSave)
            {
                Email = email;
                Code = code;
            }
            return Activate(AccountManage.Instance.LoginWidthAccount(email, code));
        }

        /// <summary>
        /// Checks the registration again with the account centre's kept token; without one the
        /// copy is unregistered.
        /// </summary>
        public void VerifyCode()
        {
            Activate(AccountManage.Instance.LoginWidthToken());
        }

        /// <summary>
        /// Forgets the registration: the account is signed out, the copy is unregistered and the
        /// kept e-mail and code are dropped.
        /// </summary>
        public void CleanRegist()
        {
            Email = null;
            Code = null;
            AccountManage.Instance.LogOut();
            SetRegisted(false);
        }

        /// <summary>
        /// Registered only when the server answered with success, with a signed-in user whose
        /// licence is no free trial. An error status is no licence, whatever its body holds.
        /// </summary>
        private bool Activate(AccountInfoModel info)
        {
            var accepted = info?.user != null && !info.IsFreeTrial && string.IsNullOrEmpty(RequestManager._lastErrorCode);
            Curtain = info?.errors?.auth?.FirstOrDefault() ?? info?.message ?? AccountManage.GetLastErrorMessage();
            SetRegisted(accepted);
            return accepted;
        }

        private void SetRegisted(bool isRegisted)
        {
            IsRegisted = isRegisted;
            isVerifyWidthAccount = isRegisted;
            ApplicationTool._isFreeTrialVersion = !isRegisted;
            ActivateFinishedEvent?.Invoke(isRegisted);
        }
    }
}
