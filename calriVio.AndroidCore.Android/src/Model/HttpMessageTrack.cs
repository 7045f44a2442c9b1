/*
 * Shapes of the phone app's message requests: the paged thread list with its messages, a message
 * attachment, and the default SMS app answers; also the file record the upload answers with.
 * Property names are the JSON keys.
 */
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// One page of threads; start is where the next page begins, -1 after the last one.
    /// </summary>
    public class HttpThreadsRoot
    {
        public List<HttpThreadsEntity> list { get; set; }
        public int start { get; set; }
    }

    public class HttpThreadsEntity
    {
        public string threadsname { get; set; }
        public List<HttpSMSModel> smsList { get; set; }
    }

    public class HttpSMSModel
    {
        public long date { get; set; }
        public string address { get; set; }
        public string body { get; set; }
    }

    /// <summary>
    /// An MMS part: its id, its file (name) or its bytes (_data), and its content type (cl).
    /// </summary>
    public class HttpPartModel
    {
        public string id { get; set; }
        public string name { get; set; }
        public string cl { get; set; }
        public byte[] _data { get; set; }
    }

    public class HttpDefaultSMSAppTrack
    {
        public bool isDefaultSMSApp { get; set; }
    }

    public class HttpSetDefaultSMSAppTrack
    {
        public bool setDefaultSMSApp { get; set; }
    }

    /// <summary>
    /// A file on the phone as the app reports it; the callers only test that an answer came.
    /// </summary>
    public class HttpDocumentModel
    {
    }
}
