/*
 * Carries a file's size and eigenvalue string under a sessionId, plus a batch of such entries with
 * a start value.
 */
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Model.RequestModel
{
    /// <summary>
    /// 文件特征
    /// </summary>
    public class HttpEiGenTrack
    {
        public long size { get; set; }
        public string eigenvalue { get; set; }
        public string sessionId { get; set; }
    }

    public class HttpEiGenItemRoot
    {
        public List<HttpEiGenTrack> list { get; set; }
        public int start { get; set; }
    }
}
