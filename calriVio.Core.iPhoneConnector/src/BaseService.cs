using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace calriVio.Core.iPhoneConnector
{
    using System;
    using System.Collections.Generic;

    using calriVio.Core.iTunesAPI;
    using calriVio.Utilities;
    using calriVio.Utilities.Plist;
    using calriVio.Utilities.BitConverterUtil;

    public class BaseService
    {
        protected int socket_fd;

        protected bool SendXMLReques(string message)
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
                            if (rDataLen == datalen || rDataLen < 0)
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
                        while (rDataLen != 0);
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

        private object sendReques = new object();
        private object readReply = new object();
    }
}
