/*
 * Opens the house_arrest service on a connected device so that one app's Documents container is
 * vended. It then opens an AFC connection over that service and hands the handle to the IPhone
 * object through AppAFCHandle and IsAppAFCHandle. One shared instance holds the device, the
 * service and the connection, so only one house arrest connection is tracked at a time. Init must
 * run before either open method, because both use the stored IPhone and device handle. The two
 * open methods differ only in how the service connection is made: a plain start plus
 * AMDServiceConnectionCreate, or a secure start whose IO context is attached to the AFC
 * connection. Both send a "VendDocuments" XML plist framed by a 4-byte length and read the framed
 * reply's Status. CloseHouseArrestService undoes everything either open path set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using calriVio.Core.iTunesAPI;
using calriVio.Core.iPhoneConnector;
using System.Diagnostics;
using calriVio.Utilities.Plist;
using calriVio.Utilities;

namespace calriVio.Core.iTunesSupport.Application
{
    public class AppDocumentTools
    {
        //Singleton instance.
        private static readonly Object syncLock = new Object();
        /// <summary>
        /// Lazily created shared instance; the private constructor means Instance is the only way
        /// to get one.
        /// </summary>
        private static AppDocumentTools _instance = null;

        /// <summary>
        /// Device set by Init; both open methods dereference it, so calling them before Init
        /// throws.
        /// </summary>
        private IPhone _iphone = null;
        /// <summary>
        /// Service connection reference, with 0 meaning none. The plain path sets it from
        /// AMDServiceConnectionCreate and the secure path from AMDeviceSecureStartService; send,
        /// receive and close all use it.
        /// </summary>
        private long _socket_fd = 0;
        /// <summary>
        /// Copied from the device in Init; CloseHouseArrestService stops the session only when it
        /// is non-zero.
        /// </summary>
        private IntPtr deviceHanlde = IntPtr.Zero;
        /// <summary>
        /// Service handle filled only by the plain path's AMDeviceStartService; the secure path
        /// leaves it zero.
        /// </summary>
        private IntPtr _service = IntPtr.Zero;

        private AppDocumentTools()
        { }

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static AppDocumentTools Instance()
        {
            if (_instance == null)
            {
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new AppDocumentTools();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Must be called before opening a service; it also captures the device handle that the
        /// start and close calls use.
        /// </summary>
        public void Init(IPhone iphone)
        {
            _iphone = iphone;
            deviceHanlde = iphone.DeviceHandle;
        }

        #region House Arrest Service
        /// <summary>
        /// Returns true only when the device answers Status "Complete" and AFCConnectionOpen
        /// returns 0. Any other status, a missing reply or a framing failure closes everything and
        /// returns false.
        /// </summary>
        public bool OpenHouseArrestService(string appKey)
        {
            bool result = false;
            int ret = 0;

            // A failed connect check disconnects and returns before any session is started.
            ret = _iphone.AMDeviceConnectOrCheck();
            if (ret != 0)//AMDeviceCheckConnect Error
            {
                _iphone.DeviceDisconnect();
                return result;
            }
            // A failed session start stops the session and disconnects so the device is not left
            // half-open.
            ret = _iphone.AMDeviceStartSession();
            if (ret != 0)//AMDeviceStartSession Error
            {
                _iphone.DeviceStopSession();
                _iphone.DeviceDisconnect();
                return result;
            }
            ret = AppleMobileDeviceAPI.AMDeviceStartService(deviceHanlde, "com.apple.mobile.house_arrest", ref _service, System.IntPtr.Zero);
            if (ret != 0)// Not Support iOS 4.3
                return result;

            // A value of 0 or below means no connection, and the close call then releases whatever
            // was started.
            _socket_fd = AppleMobileDeviceAPI.AMDServiceConnectionCreate(_service, System.IntPtr.Zero, IntPtr.Zero);

            if (_socket_fd <= 0)//CreateConnection Error
            {
                CloseHouseArrestService();
                return result;
            }

            // The request asks the device to vend the container of the app whose identifier is
            // appKey.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("Command", "VendDocuments");
            data.Add("Identifier", appKey);
            string message = PListReadWrite.writeXml(data);

            // The request and reply share one framing: a 4-byte length followed by XML plist
            // bytes.
            if (SendXMLReques(message))
            {
                object plist = null;
                byte[] buffer = ReadXMLReply();
                if (buffer != null)
                {
                    try
                    {
                        plist = PListReadWrite.readPlist(buffer);
                        if (plist is Dictionary<string, object>)
                        {
                            string Status = "";
                            Dictionary<string, object> dictPlist = plist as Dictionary<string, object>;
                            if (dictPlist.ContainsKey("Status"))
                            {
                                Status = dictPlist["Status"] != null? dictPlist["Status"].ToString():"";
                            }

                            // Any status other than these two leaves result false.
                            if (Status == "Complete")
                                result = true;
                            else if (Status == "Error")
                                result = false;
                        }
                    }
                    catch(Exception ex)
                    {
                        result = false;
                        Trace.TraceError("Analyse house arrest result exception:" + ex.Message);
                    }
                }
            }
            else
            {
                result = false;
            }
            if (!result)
            {
                CloseHouseArrestService();
            }
            else
            { 
                long returnValue = 0;
                try
                {
                    if (_iphone != null)
                    {
                        IntPtr _houseHandle = IntPtr.Zero;
                        // The AFC connection is opened over the service handle, and the resulting
                        // handle is published on the device object for code that reads the app's
                        // documents.
                        returnValue = AppleMobileDeviceAPI.AFCConnectionOpen(_service,0,ref _houseHandle);
                        _iphone.AppAFCHandle = _houseHandle;
                    }                    
                }
                catch (Exception exc)
                {
                    Trace.TraceInformation(string.Format("Read App Share Document AFC Close Exception, StackTrace:{0}" + "\r\n" + "Message:{1}", exc.StackTrace, exc.Message));
                }
                if (returnValue == 0)
                {
                    result = true;
                    _iphone.IsAppAFCHandle = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Same contract as OpenHouseArrestService, but for devices that need the secure service
        /// start. The connection comes straight from AMDeviceSecureStartService, and its secure IO
        /// context must be attached to the AFC connection before use.
        /// </summary>
        public bool OpeniOS13HouseArrestService(string appKey)
        {
            bool result = false;
            int ret = 0;

            ret = _iphone.AMDeviceConnectOrCheck();
            if (ret != 0)//AMDeviceCheckConnect Error
            {
                _iphone.DeviceDisconnect();
                return result;
            }
            ret = _iphone.AMDeviceStartSession();
            if (ret != 0)//AMDeviceStartSession Error
            {
                _iphone.DeviceStopSession();
                _iphone.DeviceDisconnect();
                return result;
            }
            // The secure start writes the connection reference directly into _socket_fd, so there
            // is no separate create step.
            ret = AppleMobileDeviceAPI.AMDeviceSecureStartService(deviceHanlde, "com.apple.mobile.house_arrest", IntPtr.Zero, ref _socket_fd);
            if (ret != 0)  //建立连接失败
            {
                _iphone.DeviceStopSession();
                _iphone.DeviceDisconnect();
                return result;
            }
            // A negative context means the secure channel is unusable; the connection is
            // invalidated, released and zeroed, and the session is closed before returning false.
            Int64 iosContext = AppleMobileDeviceAPI.AMDServiceConnectionGetSecureIOContext(_socket_fd);
            if (iosContext < 0)
            {
                Trace.TraceInformation("AMDServiceConnectionGetSecureIOContext Ref:" + iosContext.ToString());
                AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(_socket_fd);
                AppleMobileDeviceAPI.CFRelease(_socket_fd);
                // The reference is zeroed after release so a later CloseHouseArrestService does
                // not release it a second time.
                _socket_fd = 0;
                _iphone.DeviceStopSession();
                _iphone.DeviceDisconnect();
                return false;
            }
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("Command", "VendDocuments");
            data.Add("Identifier", appKey);
            string message = PListReadWrite.writeXml(data);

            if (SendXMLReques(message))
            {
                object plist = null;
                byte[] buffer = ReadXMLReply();
                if (buffer != null)
                {
                    try
                    {
                        plist = PListReadWrite.readPlist(buffer);
                        if (plist is Dictionary<string, object>)
                        {
                            string Status = "";
                            Dictionary<string, object> dictPlist = plist as Dictionary<string, object>;
                            if (dictPlist.ContainsKey("Status"))
                            {
                                Status = dictPlist["Status"] != null ? dictPlist["Status"].ToString() : "";
                            }

                            if (Status == "Complete")
                                result = true;
                            else if (Status == "Error")
                                result = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        Trace.TraceInformation("Analyse house arrest result exception:" + ex.Message);
                    }
                }
            }
            else
            {
                result = false;
            }

            if (!result)
            {
                CloseHouseArrestService();
            }
            else
            {
                long returnValue = 0;
                try
                {
                    if (_iphone != null)
                    {
                        IntPtr _houseHandle = IntPtr.Zero;
                        // AFC is opened over the service connection itself, wrapped as an IntPtr,
                        // rather than over _service, which this path never sets.
                        returnValue = AppleMobileDeviceAPI.AFCConnectionOpen(new IntPtr(_socket_fd), 0, ref _houseHandle);
                        _iphone.AppAFCHandle = _houseHandle;
                        // The secure context is attached only when the AFC open succeeded.
                        if (returnValue == 0)
                            returnValue = AppleMobileDeviceAPI.AFCConnectionSetSecureContext(_houseHandle, iosContext);
                        // On either AFC failure the connection is released and zeroed before the
                        // full close, so the close does not release it again, and false is
                        // returned at once.
                        if (returnValue != 0)
                        {
                            if (_socket_fd > 0)
                            {
                                AppleMobileDeviceAPI.CFRelease(_socket_fd);
                                _socket_fd = 0;
                            }
                            CloseHouseArrestService();
                            return false;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Trace.TraceInformation(string.Format("Read App Share Document AFC Close Exception, StackTrace:{0}" + "\r\n" + "Message:{1}", exc.StackTrace, exc.Message));
                }
                if (returnValue == 0)
                {
                    result = true;
                    _iphone.IsAppAFCHandle = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Tears down in order: the service connection, then the AFC handle on the device object,
        /// then the session and the device connection. Exceptions are only logged.
        /// </summary>
        public void CloseHouseArrestService()
        {
            try
            {
                // Invalidate and release run only for a live reference, since 0 means nothing is
                // open.
                if (_socket_fd > 0)
                {
                    // The connection is invalidated and then released.
                    AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(_socket_fd);
                    if(_socket_fd > 0)
                    {
                        AppleMobileDeviceAPI.CFRelease(_socket_fd);
                    }
                }

                // Clearing the handle and the flag stops other code from using an AFC connection
                // that has been closed.
                if (_iphone != null)
                {
                    IntPtr _houseHandle = _iphone.AppAFCHandle;
                    if (_houseHandle != IntPtr.Zero)
                    {
                        AppleMobileDeviceAPI.AFCConnectionClose(_houseHandle);
                        _iphone.AppAFCHandle = IntPtr.Zero;
                    }
                    _iphone.IsAppAFCHandle = false;
                }

                // Session stop and disconnect run only when Init supplied a device handle.
                if (deviceHanlde != IntPtr.Zero)
                {
                    _iphone.DeviceStopSession();
                    _iphone.DeviceDisconnect();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("Close house arrest exception:" + ex.Message);
            }
            finally
            {
                // Reset in finally so the next open starts from zero even when a teardown step
                // threw.
                _service = System.IntPtr.Zero;
                _socket_fd = 0;
            }
        }
        #endregion

        #region Socket
        /// <summary>
        /// Sends one framed message: first the UTF-8 byte count as 4 bytes, then the bytes. Returns
        /// true only when both sends report their full length. A null or empty message sends
        /// nothing and returns false.
        /// </summary>
        protected bool SendXMLReques(string message)
        {
            bool result = false;

            if (string.IsNullOrEmpty(message))
            {
                return false;
            }

            byte[] message_Bytes = System.Text.Encoding.UTF8.GetBytes(message);

            // The prefix counts UTF-8 bytes, not characters, so non-ASCII identifiers are measured
            // correctly.
            Int32 messge_Length = message_Bytes.Length;
            byte[] messge_Length_Bytes = BitConverter.GetBytes(messge_Length);
            // The 4 length bytes are reordered with ReverseBytes; ReadXMLReply undoes the same
            // order with ReByte. For example, 300 becomes 2C 01 00 00 from BitConverter on a
            // little-endian host and is sent as 00 00 01 2C.
            messge_Length_Bytes = calriVio.Utilities.BitConverterUtil.BigEndianBitConverter.ReverseBytes(messge_Length_Bytes,0,4);

            if (AppleMobileDeviceAPI.AMDServiceConnectionSend(_socket_fd, messge_Length_Bytes, 4) == 4)
            {

                if (AppleMobileDeviceAPI.AMDServiceConnectionSend(_socket_fd, message_Bytes, message_Bytes.Length) == messge_Length)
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

            return result;
        }

        /// <summary>
        /// Reads one framed reply: a 4-byte length, then that many bytes. Returns null when the
        /// prefix read is short or the decoded length is 0 or negative.
        /// </summary>
        protected byte[] ReadXMLReply()
        {
            byte[] result = null;
            byte[] receive = new byte[4];

            long ret = AppleMobileDeviceAPI.AMDServiceConnectionReceive(_socket_fd, receive, 4);
            if (ret != 4)
                return result;
            // The prefix is reversed to host order before decoding, so 00 00 01 2C becomes 2C 01
            // 00 00, which is 300.
            Int32 receivelength = System.BitConverter.ToInt32(this.ReByte(receive), 0);
            Int32 subLength = 0;
            if (receivelength > 0)
            {
                byte[] response_Bytes = new byte[receivelength];

                subLength = AppleMobileDeviceAPI.AMDServiceConnectionReceive(_socket_fd, response_Bytes, receivelength);
                // A full read, or a read that returns 0, hands back the buffer as it is; after a 0
                // read the buffer is all zeros.
                if (subLength == receivelength || subLength == 0)
                {
                    result = response_Bytes;
                }
                else
                {
                    // Partial reads are collected piece by piece. For a length of 300 and a first
                    // read of 200, the 200 bytes are kept and 100 remain. The next read of 100
                    // matches what remains, so the loop ends with 300 bytes. A negative count or a
                    // 0 read stops the loop with what has been gathered so far.
                    List<byte> readbytes = new List<byte>();
                    Int32 readTime = 0;
                    while (true)
                    {
                        for (int k = 0; k < subLength; k++)
                        {
                            if (k >= response_Bytes.Length)
                                break;
                            readbytes.Add(response_Bytes[k]);
                        }
                        response_Bytes = null;
                        if (subLength == receivelength)
                            break;
                        else
                        {
                            if (subLength < 0)
                                break;
                            // The target shrinks to the bytes still missing, and each new buffer
                            // is sized to that remainder.
                            receivelength = receivelength - subLength;
                            if (receivelength <= 0)
                                break;
                            response_Bytes = new byte[receivelength];
                            subLength = AppleMobileDeviceAPI.AMDServiceConnectionReceive(_socket_fd, response_Bytes, receivelength);
                            if (subLength == 0 && subLength < receivelength)
                                break;
                        }
                        readTime++;
                    }

                    result = readbytes.ToArray();
                    readbytes.Clear();
                }
            }

            return result;
        }
        /// <summary>
        /// Returns a reversed copy of the input, for example {1,2,3,4} becomes {4,3,2,1}; the
        /// result has the same length as the source.
        /// </summary>
        private byte[] ReByte(byte[] SourceByte)
        {
            byte[] b = new byte[SourceByte.Length];
            if (SourceByte != null && SourceByte.Length > 0)
            {
                int k = SourceByte.Length - 1;
                for (int i = 0; i < SourceByte.Length; ++i)
                {
                    b[i] = SourceByte[k];
                    k--;
                }
                
            }
            return b;
        }
        #endregion
    }
}
