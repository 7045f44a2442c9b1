/*
 * Describes one media item as it arrives in the phone's media list, and as GetJavaMediaDataBean
 * posts it back one item at a time. The key, IV and HMAC fields are byte arrays, so the JSON
 * library in use decides their wire encoding. The property names keep the lower-case and
 * underscore style of the phone's JSON because fields bind by name.
 */
namespace calriVio.AndroidCore.Android.Communicate.WhatsApp.entity
{
    public class MediaData
    {
        public bool autodownloadRetryEnabled { get; set; }

        public byte[] cipherKeyBase64 { get; set; }

        public string directPath { get; set; }

        public string filePath { get; set; }

        public string androidToAndroidPath { get; set; }

        public long fileSize { get; set; }

        public int gifAttribution { get; set; }

        public bool hasStreamingSidecar { get; set; }

        public int height { get; set; }

        public byte[] hmacKeyBase64 { get; set; }

        public byte[] ivBase64 { get; set; }

        public string mediaJobUuid { get; set; }

        public byte[] mediaKeyBase64 { get; set; }

        public long mediaKeyTimestampMs { get; set; }

        public long progress { get; set; }

        public bool showDownloadedBytes { get; set; }

        public float thumbnailHeightWidthRatio { get; set; }

        public bool transcoded { get; set; }

        public bool transferred { get; set; }

        public int width { get; set; }

        public string key_remote_jid { get; set; }
        public long _id { get; set; }



    }
}
