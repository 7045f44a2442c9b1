/*
 * Singleton that builds purchase links. It picks a base store address by culture and appends a
 * query string of tracking values: OS token, product version, source, swid, sid and an optional
 * email. The constructor reads the version resource, subscribes to account changes, fills the swid
 * table and works out the OS token. SelectModuleChanged sets swid from the current module. Any
 * value that was never set is appended as an empty value.
 */
using calriVio.Account.UserCenter;
using calriVio.Account.UserCenter.Model;
using calriVio.MsgModel.Account;
using calriVio.MsgModel.Models;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.Win32;
using PhoneTrans.Module.Base.Enums;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using PhoneTrans.Module.Base.Models;
using PhoneTrans.Module.Base.Mvvm;

namespace PhoneTrans.Module.Base.Utilities
{
    public class URLManager
    {
        static object _lockInit = new object();

        static URLManager uRLManager;

        /// <summary>
        /// Maps each module to a swid code in which each level adds two digits. For example,
        /// PR_Home is "02", PR_CustomBackup is "0201" and PR_SignleCustomBackup is "020101".
        /// </summary>
        Dictionary<URLTrackingEnum, string> SwidDictionary;

        BuyUrlModel _serviceUrl;
        string URL_Buy_EN = "https://www.store.example/go/store.php";
        string URL_Buy_JP = "https://www.store-jp.example/go/store.php";
        string URL_Buy_DE = "https://www.store.example/de/go/store.php";
        string URL_Buy_FR = "https://www.store.example/fr/go/store.php";
        string URL_Buy_AR = "https://www.store.example/ar/go/store.php";

        /// <summary>
        /// Defaults to "win64" and is replaced by InitOS when the constructor runs.
        /// </summary>
        string url_SystemOS = "win64";
        string url_Version;

        string url_Source;

        string url_Swid;

        /// <summary>
        /// Defaults to "a" unless a caller sets URL_Sid.
        /// </summary>
        string url_Sid = "a";

        string url_UserEmail;

        URLTrackingEnum lastTracingType;

        public static URLManager Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (uRLManager == null)
                    {
                        uRLManager = new URLManager();
                    }
                    return uRLManager;
                }
            }
        }

        private URLManager()
        {
            url_Version = ResourceManager.GetResourceValue("Product_Version_GA");
            // Subscribed with a strong reference, so the singleton stays registered for account
            // change events.
            CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<AccountStateChangedEvent>().Subscribe(OnAccountChanged, true);

            InitTackingParameters();
        }

        /// <summary>
        /// 初始化统计参数
        /// </summary>
        private void InitTackingParameters()
        {
            InitSwid();

            InitOS();
        }


        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each module may appear only once in this
        /// table.
        /// </summary>
        private void InitSwid()
        {
            SwidDictionary = new Dictionary<URLTrackingEnum, string>();

            SwidDictionary.Add(URLTrackingEnum.PTP_Home, "01");
            SwidDictionary.Add(URLTrackingEnum.PTP_QuickTransfer, "0101");
            SwidDictionary.Add(URLTrackingEnum.PTP_Clone, "0102");
            SwidDictionary.Add(URLTrackingEnum.PTP_Merge, "0103");

            SwidDictionary.Add(URLTrackingEnum.PR_Home, "02");
            SwidDictionary.Add(URLTrackingEnum.PR_CustomBackup, "0201");
            SwidDictionary.Add(URLTrackingEnum.PR_SignleCustomBackup, "020101");
            SwidDictionary.Add(URLTrackingEnum.PR_FullCustomBackup, "020102");
            SwidDictionary.Add(URLTrackingEnum.PR_iTunesBackup, "0202");
            SwidDictionary.Add(URLTrackingEnum.PR_SignleiTunesBackup, "020201");
            SwidDictionary.Add(URLTrackingEnum.PR_FulliTunesBackup, "020202");
            SwidDictionary.Add(URLTrackingEnum.PR_iTunesLibrary, "0203");
            SwidDictionary.Add(URLTrackingEnum.PR_iCloud, "0204");
            SwidDictionary.Add(URLTrackingEnum.PR_Google, "0205");

            SwidDictionary.Add(URLTrackingEnum.PB_Home, "03");
            SwidDictionary.Add(URLTrackingEnum.PB_Signle, "0301");
            SwidDictionary.Add(URLTrackingEnum.PB_Full, "0302");

            SwidDictionary.Add(URLTrackingEnum.AT_Home, "04");
            SwidDictionary.Add(URLTrackingEnum.AT_WhatsApp_Transfer, "0401");
            SwidDictionary.Add(URLTrackingEnum.AT_WhatsApp_iOSToiOS, "040101");
            SwidDictionary.Add(URLTrackingEnum.AT_WhatsApp_AndroidToiOS, "040102");

            SwidDictionary.Add(URLTrackingEnum.AT_Line_iOSToiOS, "0402");

            SwidDictionary.Add(URLTrackingEnum.AT_Viber_iOSToiOS, "0403");

            SwidDictionary.Add(URLTrackingEnum.AT_App_iOSToiOS, "0404");

            SwidDictionary.Add(URLTrackingEnum.Account_Info, "05");
        }

        /// <summary>
        /// Builds the OS token from the bitness prefix plus a short version. Example: "6.1.7601"
        /// gives "win64.7", "6.3" gives "win64.8", "10.0.19045" gives "win64.10", "10.2" gives
        /// "win64.10.2" and "5.1" gives "win64.5". If the version string cannot be parsed, only
        /// "win64" or "win32" is used.
        /// </summary>
        private void InitOS()
        {
            string version = WindowsTool.GetOSInfo("Version");
            Version v;
            string osStr = Environment.Is64BitOperatingSystem ? "win64" : "win32";
            if (Version.TryParse(version, out v))
            {
                string vstr = "";
                switch (v.Major)
                {
                    case 6:
                        switch (v.Minor)
                        {
                            case 1: vstr = "7"; break;
                            case 2:
                            case 3: vstr = "8"; break;
                            default: vstr = $"{ v.Major}.{ v.Minor}"; break;
                        }
                        break;
                    case 10:
                        if (v.Minor <= 1)
                        {
                            vstr = "10";
                        }
                        else
                        {
                            vstr = $"{ v.Major}.{ v.Minor}";
                        }
                        break;
                    default: vstr = $"{v.Major}"; break;

                }
                osStr = osStr + "." + vstr;
            }
            url_SystemOS = osStr;
        }

        private void OnAccountChanged(AccountChangedModel account)
        {
        }

        public void RequestBuyUrlFromService()
        {
        }

        /// <summary>
        /// Culture must not be null. The first matching substring wins, in the order ja, fr, de,
        /// ar, and anything else gets the English address. Example: "fr-CA" gives the French
        /// address followed by the tracking query.
        /// </summary>
        public string GetBuyUrlFromService(string Culture)
        {
            string url = URL_Buy_EN;
            if (Culture.Contains("ja"))
            {
                url = URL_Buy_JP;
            }
            else if (Culture.Contains("fr"))
            {
                url = URL_Buy_FR;
            }
            else if (Culture.Contains("de"))
            {
                url = URL_Buy_DE;
            }
            else if (Culture.Contains("ar"))
            {
                url = URL_Buy_AR;
            }
            return url + GetTrackingParametersOfURl();
        }

        /// <summary>
        /// True only when a service URL model is present and its URLType is "web".
        /// </summary>
        public bool IsOpenBuyUrlInBrower()
        {
            return _serviceUrl != null && _serviceUrl.URLType == "web";
        }

        /// <summary>
        /// Remembers the module and looks up its swid. A module that is not in the table logs a
        /// warning and uses the enum's hash code as text instead.
        /// </summary>
        public void SelectModuleChanged(URLTrackingEnum module)
        {
            lastTracingType = module;
            if (SwidDictionary.ContainsKey(module))
            {
                url_Swid = SwidDictionary[module];
            }
            else
            {
                Trace.TraceWarning($"the <{module}> of url tracking is not supprt");
                url_Swid = module.GetHashCode().ToString();
            }
        }

        /// <summary>
        /// Example result:
        /// "?product=pht&amp;os=win64.10&amp;v=&lt;version&gt;&amp;source=&amp;swid=0101&amp;sid=a".
        /// The email parameter is appended only when an email is set.
        /// </summary>
        public string GetTrackingParametersOfURl()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("?product=pht");
            builder.Append("&os=" + url_SystemOS);


            builder.Append("&v=" + url_Version);
            builder.Append("&source=" + url_Source);
            builder.Append("&swid=" + url_Swid);
            builder.Append("&sid=" + url_Sid);
            if (!string.IsNullOrEmpty(url_UserEmail))
            {
                builder.Append("&email=" + url_UserEmail);
            }
            return builder.ToString();
        }


        public string URL_SystemOS
        {
            get { return url_SystemOS; }
            set { url_SystemOS = value; }
        }

        public string URL_Version => url_Version;

        public string URL_Source
        {
            get { return url_Source; }
            set { url_Source = value; }
        }

        public string URL_Swid
        {
            get { return url_Swid; }
            set { url_Swid = value; }
        }

        public string URL_Sid
        {
            get { return url_Sid; }
            set { url_Sid = value; }
        }

        public string Url_UserEmail => url_UserEmail;

        public URLTrackingEnum LastTracingType => lastTracingType;
    }
}
