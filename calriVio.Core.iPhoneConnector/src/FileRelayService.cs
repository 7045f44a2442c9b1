using calriVio.Core.iTunesAPI;
using calriVio.Utilities;
using calriVio.Utilities.Plist;
using calriVio.Utilities.BitConverterUtil;
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneConnector
{
    public class FileRelayService
    {
        protected long socket_fd;
        private bool _fileRelayStatus = false;
        private bool _used = false;
        
        public bool FileRelayStatus
        {
            get { return _fileRelayStatus; }
            set { _fileRelayStatus = value; }
        }

        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }

        private IntPtr _service = IntPtr.Zero;

        private object sendReques = new Object();
        private object readReply = new Object();

        public FileRelayService(IPhone iphone)
        {
            IntPtr handle = iphone.DeviceHandle;
            if (iphone.AMDeviceConnectOrCheck() == 0)
            {
                if (iphone.AMDeviceStartSession() == 0)
                {
                    if (AppleMobileDeviceAPI.AMDeviceStartService(handle, "com.apple.mobile.file_relay", ref _service, IntPtr.Zero) == 0)
                    {
                        socket_fd = AppleMobileDeviceAPI.AMDServiceConnectionCreate(_service, IntPtr.Zero, IntPtr.Zero);
                        if (socket_fd != 0)
                        {
                            FileRelayStatus = true;
                        }
                        else
                        {
                            FileRelayStatus = false;
                        }
                    }
                    Used = false;
                }
                else
                {
                    FileRelayStatus = false;
                }
            }
            else
            {
                FileRelayStatus = false;
            }
        }

        public bool StopFileRelayService()
        {
            if (FileRelayStatus)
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

        public bool GetFiles(String name, string filePath)
        {
            List<Object> set = new List<Object>();
            set.Add(name);
            return GetFiles(set, filePath);
        }

        public bool GetFiles(List<Object> set, string filePath)
        {
            if (Used)
            {
                System.Diagnostics.Trace.TraceInformation(string.Format("Get file {0} failed.FileRelayStatus is false.",filePath));
                return false;
            }
            Used = true;

            string RequesString = PListReadWrite.writeXml(new Dictionary<string, object>() { { "Sources", set } });
            if (SendXMLReques(RequesString))
            {
                byte[] result = ReadXMLReply();
                if (result != null)
                {
                    object responseObj = null;
                    try
                    {
                        responseObj = PListReadWrite.readPlist(result);
                    }
                    catch
                    {
                        responseObj = null;
                    }

                    if (responseObj != null && responseObj is Dictionary<string,object>)
                    {
                        if ((responseObj as Dictionary<string, object>).ContainsKey("Error"))
                        {
                            System.Diagnostics.Trace.TraceInformation("ReadXMLReply method contains error sign.");
                            return false;
                        }

                        System.Diagnostics.Trace.TraceInformation("Start Time:"+System.DateTime.Now.ToString());
                        if (System.IO.File.Exists(filePath))
                        {
                            System.IO.File.Delete(filePath);
                        }
                        using (System.IO.Stream fs = System.IO.File.OpenWrite(filePath))
                        {
                            try
                            {
                                byte[] data = new byte[124288];
                                while (true)
                                {
                                    int rDataLen = AppleMobileDeviceAPI.AMDServiceConnectionReceive(socket_fd, data, 124288);
                                    if (rDataLen <= 0) { break; }
                                    fs.Write(data, 0, rDataLen);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                Console.WriteLine("FileRelay Get Files Error. Exception:" + ex.Message);
                                System.Diagnostics.Trace.TraceInformation("FileRelay Get Files Error. Exception:" + ex.Message);
                                return false;
                            }
                        }

                        System.Diagnostics.Trace.TraceInformation("End Time:"+System.DateTime.Now.ToString());
                        return true;
                    }
                    else
                    {
                        System.Diagnostics.Trace.TraceInformation("ReadXMLReply method return null.");
                        return false;
                    }
                }
            }

            return false;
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
            System.Diagnostics.Trace.TraceInformation("SendXMLRequest while get file from UserDatabases result:"+result.ToString());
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

        private Byte[] ReByte(byte[] SourceByte)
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
