/*
 * Connection record handed to RadarConnect, which reads only ip, deviceName, serviceId and
 * socketIp.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public class ConnectData
    {
        public long connected { get; set; }
        public string deviceId { get; set; }
        public string deviceName { get; set; }
        public string ip { get; set; }
        public string platform { get; set; }
        public string serviceId { get; set; }
        public string socketIp { get; set; }
        public string token { get; set; }
        public long updateTime { get; set; }
        public string version { get; set; }
    }
}
