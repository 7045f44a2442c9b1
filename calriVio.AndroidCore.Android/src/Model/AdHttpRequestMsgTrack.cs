/*
 * Holds a message and a numeric code behind a lazily created shared instance; the default
 * constructor is still public, so separate instances can exist.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public class AdHttpRequestMsgTrack
    {
        private static AdHttpRequestMsgTrack _instence;
        public static AdHttpRequestMsgTrack getInstence()
        {
            if (_instence == null)
            {
                _instence = new AdHttpRequestMsgTrack();
                return _instence;
            }
            return _instence;
        }


        public string msg { get; set; }

        public int code { get; set; }
    }
}
