using calriVio.Utilities.PTApplication;
using LicenceServer;
using System;
using System.Configuration;

namespace PhoneTrans.Shell.Utilities.Update
{
    /// <summary>
    /// The copy's registration (licence) state. A copy starts unregistered and becomes registered
    /// only when the licence server accepts an e-mail and code; until then the trial limits of
    /// ApplicationTool stay on. The server's address is the "LicenceServerAddress" application
    /// setting, this machine when it is not set.
    /// </summary>
    public class RegisterTool
    {
        private const string LicenceServerAddressKey = "LicenceServerAddress";
        private const string DefaultLicenceServerAddress = "http://localhost/";
        private static readonly object _lock = new object();
        private static RegisterTool _instance;

        private readonly LicenceServerClient _server;

        /// <summary>
        /// True when the registration was checked through the user's account.
        /// </summary>
        public static bool isVerifyWidthAccount;

        private RegisterTool()
        {
            _server = new LicenceServerClient(ConfigurationManager.AppSettings[LicenceServerAddressKey] ?? DefaultLicenceServerAddress);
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
        /// Activates with the licence server; isSave keeps email and code for the next try and
        /// for VerifyCode. Returns whether the copy is registered now.
        /// </summary>
        public bool Login(string email, string code, bool isSave)
        {
            if (isSave)
            {
                Email = email;
                Code = code;
            }
            return Activate(email, code);
        }

        /// <summary>
        /// Checks the kept registration with the licence server again; without a kept code the
        /// copy is unregistered.
        /// </summary>
        public void VerifyCode()
        {
            if (string.IsNullOrEmpty(Code))
            {
                SetRegisted(false);
                return;
            }
            Activate(Email, Code);
        }

        /// <summary>
        /// Forgets the registration: the copy is unregistered and the kept e-mail and code are
        /// dropped.
        /// </summary>
        public void CleanRegist()
        {
            Email = null;
            Code = null;
            SetRegisted(false);
        }

        private bool Activate(string email, string code)
        {
            string message;
            var accepted = _server.Activate(email, code, out message);
            Curtain = message;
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
