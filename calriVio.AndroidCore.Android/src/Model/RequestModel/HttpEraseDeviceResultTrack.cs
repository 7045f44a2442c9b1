/*
 * Holds the phone's answer to an erase request as two strings.
 */
namespace calriVio.AndroidCore.Android.Model.RequestModel
{
    public class HttpEraseDeviceResultTrack
    {
        public string result { get; set; }
        public string type { get; set; }
    }
}
