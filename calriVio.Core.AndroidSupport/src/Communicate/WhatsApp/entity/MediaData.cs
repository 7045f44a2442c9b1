namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// A media record as the device returns it. The byte-array properties are base64 in the JSON
    /// and are sent back unchanged by GetJavaMediaDataBean.
    /// </summary>
    public class MediaData
    {
        public bool autodownloadRetryEnabled { get; set; }
        public byte[] cipherKeyBase64 { get; set; }
        public string directPath { set; get; }
        public string filePath { set; get; }

        public string androidToAndroidPath { set; get; }

        /// <summary>
        /// Counted in bytes.
        /// </summary>
        public long fileSize { get; set; }

 

        public int gifAttribution { set; get; }

        public bool hasStreamingSidecar { set; get; }

        public int height { set; get; }

        public byte[] hmacKeyBase64 { set; get; }

        public byte[] ivBase64 { set; get; }

        public string key_remote_jid { set; get; }

        public string mediaJobUuid { set; get; }

        public byte[] mediaKeyBase64 { set; get; }

        /// <summary>
        /// A timestamp in milliseconds.
        /// </summary>
        public long mediaKeyTimestampMs { set; get; }

        public long progress { set; get; }

        public bool showDownloadedBytes { set; get; }

        public float thumbnailHeightWidthRatio { set; get; }

        public bool transcoded { set; get; }

        public bool transferred { set; get; }

        public long _id { get; set; }

        public int width { get; set; }
    }
}
