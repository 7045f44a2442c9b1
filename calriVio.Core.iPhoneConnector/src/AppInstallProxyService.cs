using calriVio.Core.iTunesAPI;
using calriVio.Utilities;
using calriVio.Utilities.Plist;
using calriVio.Utilities.BitConverterUtil;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace calriVio.Core.iPhoneConnector
{
    public class AppInstallProxyService
    {
        protected long socket_fd;
        private IPhone _iphone;
        private bool _appInstallProxyStatus = false;
        private bool _used = false;

        public bool AppInstallProxyStatus
        {
            get { return _appInstallProxyStatus; }
            set { _appInstallProxyStatus = value; }
        }

        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }

        private IntPtr _service = IntPtr.Zero;

        public AppInstallProxyService(IPhone iphone)
        {
            _iphone = iphone;
            IntPtr handle = iphone.DeviceHandle;
            if (iphone.AMDeviceConnectOrCheck() == 0)
            {
                if (iphone.AMDeviceStartSession() == 0)
                {
                    if (AppleMobileDeviceAPI.AMDeviceStartService(handle, "com.apple.mobile.installation_proxy", ref _service, IntPtr.Zero) == 0)
                    {
                        socket_fd = AppleMobileDeviceAPI.AMDServiceConnectionCreate(_service, IntPtr.Zero, IntPtr.Zero);
                        if (socket_fd > 0)
                        {
                            AppInstallProxyStatus = true;
                        }
                        else
                        {
                            AppInstallProxyStatus = false;
                        }
                    }
                    Used = false;
                }
                else
                {
                    AppInstallProxyStatus = false;
                }
            }
            else
            {
                AppInstallProxyStatus = false;
            }
        }

        public bool StopAppInstallProxyService()
        {
            if (AppInstallProxyStatus)
            {
                int result = AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(socket_fd);

                if (result == 0 && socket_fd > 0)
                {
                    AppleMobileDeviceAPI.CFRelease(socket_fd);
                }
                if (result == 0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        readonly Dictionary<String, object> message = new Dictionary<String, object>();

        private object sendReques = new Object();
        private object readReply = new Object();

        /// <summary>
        /// 获得app信息
        /// </summary>
        public Dictionary<string, object> GetAppDetailInfo()
        {
            Dictionary<string, object> appsInfoDict = new Dictionary<string, object>();
            
            if (Used)
            {
                return null;
            }
            Used = true;
            if (message.Count > 0)
            {
                message.Clear();
            }

            List<object> array = new List<object>();
            array.Add("CFBundleIdentifier");
            array.Add("ApplicationType");
            array.Add("CFPurchaseDate");
            array.Add("DisplayName");
            array.Add("CFBundleVersion");
            array.Add("CFBundleShortVersionString");
            array.Add("MinimumOSVersion");
            array.Add("UIDeviceFamily");
            array.Add("DynamicDiskUsage");
            array.Add("StaticDiskUsage");
            Dictionary<string, object> returnDic = new Dictionary<string, object>();
            returnDic.Add("ReturnAttributes", array);
            message.Add("ClientOptions", returnDic);
            message.Add("Command", "Browse");
            string RequesString = "";
            try
            {
                RequesString = PListReadWrite.writeXml(message);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}",ex.StackTrace,ex.Message));
                RequesString = "";
            }
            if (!String.IsNullOrEmpty(RequesString) && SendXMLReques(RequesString))
            {
                while (true)
                {
                    byte[] result = ReadXMLReply();
                    if (result == null)
                    {
                        break;
                    }
                    Dictionary<string, object> resultDictionary = (Dictionary<string, object>)PListReadWrite.readPlist(result);
                    if (resultDictionary != null)
                    {
                        if (resultDictionary.Count > 0)
                        {
                            string status = "";
                            if (resultDictionary.ContainsKey("Status"))
                            {
                                status = resultDictionary["Status"] != null ? resultDictionary["Status"].ToString() : "";
                            }
                            if (!String.IsNullOrEmpty(status) && status.ToLower() == "complete")
                            {
                                break;
                            }
                            else if (resultDictionary.ContainsKey("CurrentList"))
                            {
                                var appList = (List<object>)resultDictionary["CurrentList"];
                                FilterSystemAppsInfo(appList, appsInfoDict);
                            }
                        }
                    }
                    else
                        continue;
                }
            }
            return appsInfoDict;
        }

        private void FilterSystemAppsInfo(List<object> AppList, Dictionary<string, object> appsInfoDict)
        {
            if (AppList != null && AppList.Count > 0)
            {
                foreach (var item in AppList)
                {
                    var eachApp = item as Dictionary<string, object>;
                    if (eachApp != null && eachApp.Count > 0 && eachApp.ContainsKey("ApplicationType"))
                    {
                        string AppType = eachApp["ApplicationType"] != null ? eachApp["ApplicationType"].ToString() : "";
                        if (!String.IsNullOrEmpty(AppType))
                        {
                            if (AppType.ToLower() == "user")
                            {
                                string key = "";
                                if (eachApp.ContainsKey("CFBundleIdentifier"))
                                {
                                    key = eachApp["CFBundleIdentifier"]!=null? eachApp["CFBundleIdentifier"].ToString():"";
                                }
                                if (!String.IsNullOrEmpty(key)&&!appsInfoDict.ContainsKey(key))
                                {
                                    appsInfoDict.Add(key, eachApp);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected bool SendXMLReques(String message)
        {
            bool result = false;
            lock (sendReques)
            {
                byte[] messageHex = System.Text.Encoding.UTF8.GetBytes(message);
                int DataLen = messageHex.Length;
                byte[] HeaderHex = System.BitConverter.GetBytes(DataLen);
                HeaderHex = BigEndianBitConverter.ReverseBytes(HeaderHex, 0, 4);
                try
                {
                    if (AppleMobileDeviceAPI.AMDServiceConnectionSend(socket_fd, HeaderHex, 4) == 4)
                    {
                        if (AppleMobileDeviceAPI.AMDServiceConnectionSend(socket_fd, messageHex, messageHex.Length) == DataLen)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                    result = false;
                }

            }
            return result;
        }

        protected byte[] ReadXMLReply()
        {
            byte[] rezult = null;
            lock (readReply)
            {
                byte[] bheader = new byte[4];
                if (AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, bheader, 4) != 4)
                {
                    return rezult;
                }
                int datalen = BitConverter.ToInt32(ReByte(bheader), 0);

                int rDataLen = 0;
                if (datalen > 0)
                {
                    List<byte> b = new List<byte>();
                    byte[] data = null;
                    try
                    {
                        data = new byte[datalen];
                        rDataLen = AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, data, datalen);
                    }
                    catch
                    {
                        data = null;
                    }

                    if (data == null)
                    {
                        return null;
                    }
                    if (rDataLen == datalen)
                    {
                        rezult = data;
                    }
                    else
                    {
                        do
                        {
                            for (int K = 0; K < rDataLen; K++)
                            {
                                b.Add(data[K]);
                            }
                            if (rDataLen == datalen)
                            {
                                break;
                            }
                            else
                            {
                                datalen = datalen - rDataLen;
                                data = new byte[datalen];
                                rDataLen = AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, data, datalen);
                            }
                        }
                        while (rDataLen > 0);
                        rezult = b.ToArray();
                    }
                }
            }
            return rezult;
        }

        private byte[] ReByte(byte[] SourceByte)
        {
            byte[] destinationByte = new byte[SourceByte.Length];
            if (SourceByte != null && SourceByte.Length > 0)
            {
                int i = SourceByte.Length - 1;
                for (int k = 0; k < SourceByte.Length; k++)
                {
                    destinationByte[k] = SourceByte[i];
                    i--;
                }
            }
            return destinationByte;
        }
    }
}
