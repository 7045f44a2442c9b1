/*
 * Holds the relay's pairing reply: a polling token and the QR image bytes.
 */
using System.Runtime.Serialization;

namespace calriVio.AndroidCore.Android.Model
{
    [DataContract]
    public class AdWifiQuickMarkTrack
    {
        [DataMember(Name = "token")]
        public string Token { get; set; }

        [DataMember(Name = "qr_code")]
        public byte[] QR_Coder { get; set; }
    }
}
