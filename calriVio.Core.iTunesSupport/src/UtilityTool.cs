/*
 * Runs a length-prefixed request and reply over an Apple mobile device service connection. A plist
 * object is serialized to binary and sent after its 4-byte length, then the reply is read the same
 * way. ReByte reverses the length bytes in both directions, and one static lock covers the whole
 * exchange. A short send, a bad length header, an empty first read or an exception from that read
 * gives null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;
using calriVio.Utilities;

namespace calriVio.Core.iTunesSupport
{
    public static class UtilityTool
    {
        #region private property

        /// <summary>
        /// Shared by every call whatever the socket, so one exchange's header, body and reply never
        /// interleave with another's; calls on different sockets also wait for each other.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Upper bound for each receive buffer; longer replies are read in several chunks by the
        /// loop below.
        /// </summary>
        private const int ReceiveBufferSize = 64 * 1024;

        #endregion

        #region public method

        /// <summary>
        /// Sends a message wait receive data.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static byte[] SendMsgWaitReceiveData(Int64 socket, Object data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] msg = null;
            lock (lockObj)
            {
                Int64 h = socket;
                byte[] theData = PListReadWrite.writeBinary(data);
                Int32 MsgLen = theData.Length;
                // ReByte reverses BitConverter's host-order bytes; on a little-endian host a
                // 300-byte payload gives the header 00 00 01 2C.
                byte[] dataLen = ReByte(BitConverter.GetBytes(MsgLen));

                //发送数据包长度
                if (AppleMobileDeviceAPI.AMDServiceConnectionSend(h, dataLen, 4) != 4)
                {
                    return null;
                }
                //发送数据给iphone
                if (AppleMobileDeviceAPI.AMDServiceConnectionSend(h, theData, MsgLen) != MsgLen)
                {
                    return null;
                }
                byte[] temp = new byte[4];
                //接收返回数据包长度
                MsgLen = AppleMobileDeviceAPI.AMDServiceConnectionReceive(h, temp, 4);
                if (MsgLen != 4)
                {
                    return null;
                }
                // Reverse the header back to host order before decoding it; a length of zero or
                // less means there is no reply body.
                MsgLen = BitConverter.ToInt32(ReByte(temp), 0);
                if (MsgLen <= 0)
                {
                    return null;
                }
                int Received = 0;
                try
                {
                    // The first read asks for at most 64 KiB, and the code allows it to return
                    // fewer bytes than requested.
                    msg = new byte[Math.Min(MsgLen, ReceiveBufferSize)];
                    //接收返回数据
                    Received = AppleMobileDeviceAPI.AMDServiceConnectionReceive(h, msg, msg.Length);
                }
                catch
                {
                    msg = null;
                }

                if (msg == null || msg.Length == 0 || Received <= 0)
                {
                    return null;
                }
                // Example: MsgLen 150000 and a first read of 65536. The loop copies 65536 bytes,
                // asks for 65536 more, then for 18928, and stops once intReceived reaches 150000.
                // Only the first Received bytes of each buffer are copied. If a later read returns
                // zero or less, the bytes gathered so far are returned.
                if (Received != MsgLen)
                {
                    List<byte> lstBy = new List<byte>();
                    int intReceived = Received;
                    int intNeedRecieves = 0;
                    while (true)
                    {
                        int copyCount = Math.Min(Received, msg.Length);
                        for (int i = 0; i < copyCount; i++)
                        {
                            lstBy.Add(msg[i]);
                        }
                        if (intReceived >= MsgLen)
                        {
                            break;
                        }
                        intNeedRecieves = MsgLen - intReceived;
                        msg = null;
                        msg = new byte[Math.Min(intNeedRecieves, ReceiveBufferSize)];
                        Received = AppleMobileDeviceAPI.AMDServiceConnectionReceive(h, msg, msg.Length);
                        if (Received <= 0)
                        {
                            break;
                        }
                        intReceived = intReceived + Received;
                    }
                    msg = lstBy.ToArray();
                    lstBy.Clear();
                    lstBy = null;
                }
            }
            return msg;
        }

        /// <summary>
        /// Res the byte.
        /// </summary>
        /// <param name="SourceByte">The source byte.</param>
        /// <returns></returns>
        public static byte[] ReByte(byte[] SourceByte)
        {
            // Returns a new array with the elements in reverse order and leaves the input
            // untouched; an empty input gives an empty array.
            byte[] b = new byte[SourceByte.Length];
            if (SourceByte != null && SourceByte.Length > 0)
            {
                int j = SourceByte.Length - 1;
                for (int i = 0; i < SourceByte.Length; i++)
                {
                    b[i] = SourceByte[j];
                    j--;
                }
            }
            return b;
        }

        /// <summary>
        /// Gets the XML file data.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static byte[] GetXmlFileData(string path)
        {
            // Passes the path straight to AppleMobileDeviceAPI; nothing is checked or converted
            // here.
            return AppleMobileDeviceAPI.GetXmlFileData(path);
        }
        #endregion
    }
}
