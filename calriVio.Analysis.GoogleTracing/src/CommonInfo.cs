/*
 * Holds the application and device values that go into every analytics hit, built once and shared
 * through GetInstance. The private constructor runs Init, which copies the product name, a client
 * id, the version number and a tracking id chosen by version kind from SoftwareInfo, then asks
 * UserAgent for a Windows-based user agent string. GoogleDataManger's message builder reads
 * UA_APP_NAME, TID, UA_APP_VERSION, UA_APP_ID and UserAgent from this instance when it formats
 * each hit URL. The other properties are plain holders that callers set and read.
 */
using calriVio.Utilities.PTApplication;
using calriVio.Analysis.GoogleTracing.Models;
using Microsoft.Win32;
using AppMainInfo = AppTrans.Interactive.Enums.AppMainInfo;

namespace calriVio.Analysis.GoogleTracing
{
    public class CommonInfo
    {
        private string _UA_APP_ID;
        private string _UA_APP_VERSION;
        /// <summary>
        /// Sent as the an= parameter of every hit; it stays "AppTrans" unless a caller assigns
        /// UA_APP_NAME.
        /// </summary>
        private string _UA_APP_NAME = "AppTrans";
        private string _TID;
        private string _userAgent = "";
        private string _deviceVersion;
        private string _isRoot;
        private string _deviceMod;
        private string _brand;
        private string _productDetailName = "";
        private string _screenName = "";
        private string _productVersion = "";
        private string _isExpired = "";
        private string _appIntallerIdStr = "UnRegister";
        private int _randomResultView = -1;

        /// <summary>
        /// Filled once by Init and sent as the cid= (client id) parameter of each hit.
        /// </summary>
        public string UA_APP_ID
        {
            get 
            {
                return _UA_APP_ID;
            }
            set 
            {
                _UA_APP_ID = value;
            }
        }

        /// <summary>
        /// Sent as av=; when it is null or empty the message builder falls back to "1.0.0".
        /// </summary>
        public string UA_APP_VERSION
        {
            get 
            {
                return _UA_APP_VERSION;
            }
            set 
            {
                _UA_APP_VERSION = value;
            }
        }

        public string UA_APP_NAME
        {
            get 
            {
                return _UA_APP_NAME;
            }
            set 
            {
                _UA_APP_NAME = value;
            }
        }

        public string TID
        {
            get 
            {
                return _TID;
            }
            set
            {
                _TID = value;
            }
        }

        /// <summary>
        /// Sent as ua=; holds whatever UserAgent.GetUserAgent returned during Init.
        /// </summary>
        public string UserAgent
        {
            get 
            {
                return _userAgent;
            }
            set 
            {
                _userAgent = value;
            }
        }

        public string DeviceVersion
        {
            get 
            {
                return _deviceVersion;
            }
            set 
            {
                _deviceVersion = value;
            }
        }

        public string IsRoot
        {
            get 
            {
                return _isRoot;
            }
            set 
            {
                _isRoot = value;
            }
        }

        public string DeviceMod
        {
            get 
            {
                return _deviceMod;
            }
            set 
            {
                _deviceMod = value;
            }
        }

        public string Brand
        {
            get 
            {
                return _brand;
            }
            set 
            {
                _brand = value;
            }
        }

        public string ProductDetailName
        {
            get 
            {
                return _productDetailName;
            }
            set 
            {
                _productDetailName = value;
            }
        }

        public string ScreenName
        {
            get 
            {
                return _screenName;
            }
            set 
            {
                _screenName = value;
            }
        }

        public string ProductVersion
        {
            get 
            {
                return _productVersion;
            }
            set
            {
                _productVersion = value;
            }
        }

        public string IsExpired
        {
            get 
            {
                return _isExpired;
            }
            set 
            {
                _isExpired = value;
            }
        }

        public string AppIntallerIdStr
        {
            get 
            {
                return _appIntallerIdStr;
            }
            set 
            {
                _appIntallerIdStr = value;
            }
        }

        public int RandomResultView
        {
            get 
            {
                return _randomResultView;
            }
            set 
            {
                _randomResultView = value;
            }
        }

        /// <summary>
        /// Reads SoftwareInfo once, at construction. A later change in SoftwareInfo is not seen
        /// here unless a caller assigns the property again.
        /// </summary>
        private void Init()
        {
            ProductDetailName = SoftwareInfo.ProductDetailName;
            UA_APP_ID = SoftwareInfo.GetComputerCpuID(true, true);
            UA_APP_VERSION = SoftwareInfo.VersionNumber;
            // Only Trial and Full set TID. For any other version kind TID stays null, and
            // string.Format writes null as an empty tid= value.
            switch (SoftwareInfo.VersionKind)
            {
                case AppMainInfo.VersionKinds.Trial:
                    TID = "UA-XXXXXXXX-1";
                    break;
                case AppMainInfo.VersionKinds.Full:
                    TID = "UA-XXXXXXXX-2";
                    break;
            }
            // GetUserAgent returns an empty string when the Windows version is missing from its
            // table, so ua= can be empty.
            UserAgent userAgent = new UserAgent();
            this.UserAgent = userAgent.GetUserAgent();
        }

        /// <summary>
        /// The null check is repeated inside the lock, so only one instance is built and Init
        /// runs once.
        /// </summary>
        public static CommonInfo GetInstance()
        {
            if (_instance == null)
            {
                lock (locker)
                {
                    if (_instance == null)
                    {
                        _instance = new CommonInfo();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so GetInstance is the only way to get an object. If Init throws, the exception
        /// leaves the first GetInstance call and _instance stays null, so the next call tries
        /// again.
        /// </summary>
        private CommonInfo()
        {
            Init();
        }

        private static CommonInfo _instance = null;
        private static object locker = new object();
    }
}
