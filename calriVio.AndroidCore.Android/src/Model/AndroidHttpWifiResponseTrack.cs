/*
 * Maps the relay's reply to a poll for a scanned pairing code; MonitorData acts only when token,
 * ip and socketIp are all present, and treats ip as host:port.
 */
using System.Runtime.Serialization;

namespace calriVio.AndroidCore.Android.Model
{
    [DataContract]
    public class AndroidHttpWifiResponseTrack
    {
        [DataMember(Name = "deviceName")]
        public string deviceName { get; set; }

        [DataMember(Name = "ip")]
        public string ip { get; set; }

        /// <summary>
        /// Used as both the serial number and the service id of the new device.
        /// </summary>
        [DataMember(Name = "serviceId")]
        public string serviceId { get; set; }

        [DataMember(Name = "platform")]
        public string platform { get; set; }

        [DataMember(Name = "socketIp")]
        public string socketIp { get; set; }

        [DataMember(Name = "token")]
        public string token { get; set; }

        [DataMember(Name = "version")]
        public string version { get; set; }
    }
}
