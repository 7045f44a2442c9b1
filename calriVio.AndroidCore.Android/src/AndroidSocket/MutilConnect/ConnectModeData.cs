/*
 * Plain data holder pairing an endpoint string with a connection mode value.
 */
using calriVio.AndroidCore.Android.Utility;

namespace calriVio.AndroidCore.Android.AndroidSocket.MutilConnect
{
    public class ConnectModeData
    {
        public string IPEndPoint { get; set; }
        public ConnectModeEnum ConnectModeItem { get; set; }
    }
}
