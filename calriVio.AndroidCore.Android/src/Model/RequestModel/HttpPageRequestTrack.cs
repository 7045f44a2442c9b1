/*
 * Paging parameters sent to the phone with list requests.
 */
namespace calriVio.AndroidCore.Android.Model.RequestModel
{
    public class HttpPageRequestTrack
    {
        //开始页，从1开始
        public int start { get; set; }
        //每页记录数
        public int count { get; set; }
    }
}
