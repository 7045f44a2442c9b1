using System.Collections.Generic;
using System.Linq;
using calriVio.AndroidCore.Android.Communicate.Backup;
using PhoneTrans.Enums.DeviceData;

namespace Core.Android.Message
{
    /// <summary>
    /// The phone's SMS and MMS conversations, fetched through the phone app's backup request for
    /// messages (HttpBackup with Message), which answers with a SELLEVEXDevice record whose
    /// SmsChat holds them. An empty list when the app does not answer.
    /// </summary>
    public class AndroidMessage
    {
        private readonly string _deviceIP;

        public AndroidMessage(string deviceIP)
        {
            _deviceIP = deviceIP;
        }

        public List<IMBSMSChat> GetMessage()
        {
            byte[] bytes = new HttpBackup(_deviceIP).Query(MenuItemCategory.Message);
            if (bytes == null)
            {
                return new List<IMBSMSChat>();
            }
            return SELLEVEXDevice.Parser.ParseFrom(bytes).SmsChat.ToList();
        }
    }
}
