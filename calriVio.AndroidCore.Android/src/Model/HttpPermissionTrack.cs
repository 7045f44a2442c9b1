using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// The permissions the phone app is asked about; each id is a HttpPermissionEnum name.
    /// </summary>
    public class HttpRequestPermissionTrack
    {
        public List<HttpRequestPermissionItemTrack> permissions { get; set; }
    }

    public class HttpRequestPermissionItemTrack
    {
        public string id { get; set; }
    }

    /// <summary>
    /// The phone app's answer: whether the permissions asked about are granted.
    /// </summary>
    public class HttpRequestPermissionResultTrack
    {
        public bool available { get; set; }
    }
}
