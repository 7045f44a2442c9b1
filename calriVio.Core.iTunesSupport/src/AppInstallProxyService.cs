/*
 * Queries an iOS device's installation proxy service for installed apps and returns the
 * user-installed ones, keyed by bundle identifier. The constructor opens the device connection, a
 * session and the service connection, and records whether all of them succeeded in
 * AppInstallProxyStatus. GetAppDetailInfo builds a Browse command as an XML plist and sends it
 * through SendXMLReques. It then calls ReadXMLReply repeatedly until the device reports completion
 * or a read fails, passing each batch of apps to FilterSystemAppsInfo. Requests and replies use
 * the same framing: a four-byte big-endian length followed by the XML body. The Used flag makes
 * GetAppDetailInfo a single-use call, and StopAppInstallProxyService invalidates the connection
 * afterwards.
 */
using System;
using System.Collections.Generic;
using calriVio.Utilities.Plist;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.BitConverterUtil;
using System.Diagnostics;


namespace calriVio.Core.iTunesSupport
{
    /// <summary>
    /// Service for install proxy, which can used to get the installation information of apps.
    /// </summary>
    public class AppInstallProxyService
    {

        /// <summary>
        /// Constructor, initialize the service.
        /// </summary>
        /// <param name="iphone">IPhone object, which contains the service connection.</param>
        public AppInstallProxyService(IPhone iphone)
        {
            _iphone = iphone;
            // The raw device handle goes to AMDeviceStartService below, while the connect and
            // session calls go through the IPhone wrapper.
            IntPtr device = iphone.DeviceHandle;

            // Each step treats 0 as success and must succeed before the next can run: connect,
            // then session, then service start, then connection creation. Any failure leaves
            // AppInstallProxyStatus false.
            if (iphone.AMDeviceConnectOrCheck() == 0)
            {
                if (iphone.AMDeviceStartSession() == 0)
                {
                    // On success _service receives the service handle, which
                    // AMDServiceConnectionCreate wraps into the connection stored in socket_fd.
                    if (AppleMobileDeviceAPI.AMDeviceStartService(device, "com.apple.mobile.installation_proxy", ref _service, System.IntPtr.Zero) == 0)
                    {
                        socket_fd = AppleMobileDeviceAPI.AMDServiceConnectionCreate(_service, System.IntPtr.Zero, System.IntPtr.Zero);
                        // A positive socket_fd is the only sign of a usable connection, and every
                        // later send and receive uses it.
                        if (socket_fd > 0)
                            AppInstallProxyStatus = true;
                        else
                            AppInstallProxyStatus = false;
                    }
                    // Clears the one-shot guard that GetAppDetailInfo checks.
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

        /// <summary>
        /// Stop install proxy service.
        /// </summary>
        /// <returns>Result.</returns>
        public bool StopAppInstallProxyService()
        {
            // Without a connection there is nothing to invalidate, so false is returned.
            if (AppInstallProxyStatus)
            {
                int ret = AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(socket_fd);
                // The connection is released only after invalidation succeeds; a failed invalidate
                // keeps the reference and reports false.
                if (ret == 0 && socket_fd > 0)
                {
                    AppleMobileDeviceAPI.CFRelease(socket_fd);
                }
                if (ret == 0)
                    return true;
                else
                    return false;
            }
            return false;
        }


        /// <summary>
        /// Get all detail app information.
        /// </summary>
        /// <returns>List all detail app informations.</returns>
        public Dictionary<string, object> GetAppDetailInfo()
        {
            Dictionary<string, object> retdic = new Dictionary<string, object>();
            // A second call returns null rather than an empty dictionary, because nothing in this
            // class sets Used back to false; a caller can reset it through the public setter.
            if (Used)
                return null;
            Used = true;
            // message is a shared field, so keys left from an earlier request are removed first;
            // otherwise the Add calls below would throw on duplicate keys.
            if (message.Count > 0)
                message.Clear();
            // These attribute names limit which fields the device returns for each app.
            // ApplicationType and CFBundleIdentifier must stay in the list because
            // FilterSystemAppsInfo relies on them.
            List<object> ReturnAttributesList = new List<object>();
            ReturnAttributesList.Add("CFBundleIdentifier");
            ReturnAttributesList.Add("ApplicationType");
            ReturnAttributesList.Add("CFPurchaseDate");
            ReturnAttributesList.Add("DisplayName");
            ReturnAttributesList.Add("CFBundleVersion");
            ReturnAttributesList.Add("CFBundleShortVersionString");
            ReturnAttributesList.Add("MinimumOSVersion");
            ReturnAttributesList.Add("UIDeviceFamily");
            ReturnAttributesList.Add("DynamicDiskUsage");
            ReturnAttributesList.Add("StaticDiskUsage");
            Dictionary<string, object> ClientOptions = new Dictionary<string, object>();
            ClientOptions.Add("ReturnAttributes", ReturnAttributesList);
            // The request plist is a dictionary with Command set to Browse and ClientOptions
            // holding ReturnAttributes.
            message.Add("ClientOptions", ClientOptions);
            message.Add("Command", "Browse");
            string messageStr = "";
            try
            {
                messageStr = PListReadWrite.writeXml(message);
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                // An empty string skips the send, so a serialization error yields an empty result
                // dictionary.
                messageStr = "";
            }
            if (!string.IsNullOrEmpty(messageStr))
            {
                if (SendXMLReques(messageStr))
                {
                    // The device answers with several framed replies. Each may carry a CurrentList
                    // batch, and the last has Status Complete. The loop also ends when
                    // ReadXMLReply returns null after a failed or short read.
                    while (true)
                    {
                        byte[] data = ReadXMLReply();
                        if (data == null)
                            break;
                        Dictionary<string, object> dict = (Dictionary<string, object>)PListReadWrite.readPlist(data);
                        if (dict != null)
                        {
                            if (dict.Count > 0)
                            {
                                string Status = "";
                                if (dict.ContainsKey("Status"))
                                {
                                    Status = dict["Status"] != null ? dict["Status"].ToString() : "";
                                }
                                // The comparison ignores case, so Complete and complete both end
                                // the loop. Any other status, or none, means the reply may hold a
                                // batch.
                                if (!string.IsNullOrEmpty(Status) && Status.ToLower() == "complete")
                                {
                                    break;
                                }
                                else
                                {
                                    if (dict.ContainsKey("CurrentList"))
                                    {
                                        List<object> apps = (List<object>)dict["CurrentList"];
                                        // Batches accumulate into the same retdic, so apps spread
                                        // across several replies end up in one result.
                                        FilterSystemAppsInfo(apps, retdic);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns an empty dictionary, not null, when sending fails or no user apps were
            // listed.
            return retdic;
        }


        /// <summary>
        /// Filter the system app informations.
        /// </summary>
        /// <param name="AppList"></param>
        /// <param name="appsInfoDict"></param>
        private void FilterSystemAppsInfo(List<object> AppList, Dictionary<string, object> appsInfoDict)
        {
            // Keeps only entries whose ApplicationType equals User in any case, which drops System
            // and other types. Entries lacking a non-empty CFBundleIdentifier are skipped.
            if (AppList != null && AppList.Count > 0)
            {
                foreach (object o in AppList)
                {
                    Dictionary<string, object> appDict = o as Dictionary<string, object>;
                    if (appDict != null && appDict.Count > 0 && appDict.ContainsKey("ApplicationType"))
                    {
                        string appType = appDict["ApplicationType"] != null ? appDict["ApplicationType"].ToString() : "";
                        if (!string.IsNullOrEmpty(appType) && appType.ToLower() == "user")
                        {
                            string bundleId = "";
                            if (appDict.ContainsKey("CFBundleIdentifier"))
                            {
                                bundleId = appDict["CFBundleIdentifier"] != null ? appDict["CFBundleIdentifier"].ToString() : "";
                            }
                            // The first dictionary for a bundle identifier wins; a later duplicate
                            // is ignored instead of making Add throw.
                            if (!string.IsNullOrEmpty(bundleId) && !appsInfoDict.ContainsKey(bundleId))
                            {
                                appsInfoDict.Add(bundleId, appDict);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Frames one request as a four-byte length prefix followed by the UTF-8 body; for a
        /// 300-byte body the prefix encodes 300 as 00 00 01 2C. The lock keeps concurrent senders
        /// from interleaving prefix and body on the connection.
        /// </summary>
        protected bool SendXMLReques(string message)
        {
            bool retval = false;
            lock (sendReques)
            {
                //得到待发送的XML数据包字节数组
                Byte[] sendByte = System.Text.Encoding.UTF8.GetBytes(message);
                //得到需要发送的字节数组长度
                int messagelen = sendByte.Length;
                //转化为字节流
                Byte[] bytes = System.BitConverter.GetBytes(messagelen);
                //大端对齐
                bytes = BigEndianBitConverter.ReverseBytes(bytes, 0, 4);
                try
                {
                    // Only complete sends count as success. A short write of either part returns
                    // false with no retry, and the body is not sent when the prefix fails.
                    if (AppleMobileDeviceAPI.AMDServiceConnectionSend(socket_fd, bytes, 4) == 4)//发送XML长度
                    {
                        if (AppleMobileDeviceAPI.AMDServiceConnectionSend(socket_fd, sendByte, sendByte.Length) == messagelen)//发送XML实体
                        {
                            retval = true;
                        }
                        else
                        {
                            retval = false;
                        }
                    }
                    else
                    {
                        retval = false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                    retval = false;
                }
            }

            return retval;
        }

        /// <summary>
        /// Reads one framed reply and returns its body. It returns null when the prefix read is not
        /// exactly four bytes, the declared length is not positive, or a receive returns nothing.
        /// </summary>
        protected byte[] ReadXMLReply()
        {
            byte[] messagebytearray = null;
            lock (readReply)
            {
                //Means:read the length of XML String which is four byte.
                Byte[] messageLenByte = new Byte[4];
                long messageLen = AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, messageLenByte, 4);

                if (messageLen != 4)
                {
                    return messagebytearray;
                }
                else
                {
                    //return the report xml context
                    int messageLenInteger = BitConverter.ToInt32(ReByte(messageLenByte), 0);
                    int recieveNum = 0;
                    // ReByte turns the big-endian prefix into BitConverter's order on a
                    // little-endian host: 00 00 01 2C becomes 2C 01 00 00, giving 300. A length of
                    // zero or less returns null.
                    if (messageLenInteger > 0)
                    {
                        List<byte> messagebytelist = new List<byte>();
                        byte[] messagecontextbytes = null;
                        try
                        {
                            messagecontextbytes = new Byte[messageLenInteger];
                            recieveNum = (int)AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, messagecontextbytes, messageLenInteger);
                        }
                        catch
                        {
                            messagecontextbytes = null;
                        }
                        if (messagecontextbytes == null)
                            return null;
                        // A single receive that fills the whole buffer is returned directly
                        // without copying into the list.
                        if (recieveNum == messageLenInteger)
                        {
                            messagebytearray = messagecontextbytes;
                        }
                        else
                        {
                            //当发送的数据流的长度大于设备发送的数据流的长度时，
                            //设备会将多余的数据流发送到下一次的通讯过程
                            while (true)
                            {
                                // Short reads are collected chunk by chunk. With a declared 1000
                                // bytes and a first receive of 600, those 600 are appended, 400
                                // remain, and a second receive of 400 completes the body. A
                                // receive of zero or less discards the partial data and returns
                                // null.
                                if (recieveNum <= 0)
                                    return null;
                                for (int ri = 0; ri < recieveNum; ri++)
                                {
                                    messagebytelist.Add(messagecontextbytes[ri]);
                                }
                                if (recieveNum == messageLenInteger)
                                {
                                    break;
                                }
                                else
                                {
                                    // messageLenInteger now means the bytes still missing, so the
                                    // check above compares each new chunk with the remainder, not
                                    // the full length.
                                    messageLenInteger -= recieveNum;
                                    messagecontextbytes = new byte[messageLenInteger];
                                    recieveNum = (int)AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, messagecontextbytes, messageLenInteger);
                                }
                            }
                            messagebytearray = messagebytelist.ToArray();
                        }
                    }
                }
            }

            return messagebytearray;
        }

        /// <summary>
        /// Returns a copy of the array in reverse order; an empty array gives an empty array.
        /// </summary>
        private byte[] ReByte(byte[] SourceByte)
        {
            byte[] temp = new byte[SourceByte.Length];
            if (SourceByte != null && SourceByte.Length > 0)
            {
                int tempInt = SourceByte.Length - 1;
                for (int i = 0; i < SourceByte.Length; i++)
                {
                    temp[i] = SourceByte[tempInt];
                    tempInt--;
                }
            }
            return temp;
        }


        /// <summary>
        /// Service connection handle from AMDServiceConnectionCreate, stored as a number; zero or
        /// less means no connection was created.
        /// </summary>
        protected long socket_fd;


        private IPhone _iphone;
        /// <summary>
        /// Request dictionary reused by GetAppDetailInfo and cleared at the start of each call.
        /// </summary>
        private Dictionary<string, object> message = new Dictionary<string, object>();
        /// <summary>
        /// Filled by AMDeviceStartService through its ref argument.
        /// </summary>
        private IntPtr _service = IntPtr.Zero;
        private bool _appInstallProxyStatus;
        /// <summary>
        /// True only when the constructor created a connection; StopAppInstallProxyService checks
        /// it before invalidating.
        /// </summary>
        public bool AppInstallProxyStatus
        {
            get { return _appInstallProxyStatus; }
            set { _appInstallProxyStatus = value; }
        }
        private bool _used;
        /// <summary>
        /// Guard that lets GetAppDetailInfo run once; the first call sets it to true.
        /// </summary>
        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }
        /// <summary>
        /// Separate locks let one thread send while another reads, but senders wait for each other
        /// and readers wait for each other.
        /// </summary>
        private object sendReques = new Object();
        private object readReply = new Object();
    }

}
