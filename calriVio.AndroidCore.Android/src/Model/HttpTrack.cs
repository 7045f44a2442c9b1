/*
 * Shapes for app exchanges with the phone: a paged list of installed apps, a start and count
 * request, and the uninstall request and its result.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// The C# names differ from the JSON keys here: appname reads "name", pname reads "packageName"
    /// and scrPath reads "url". bytes has no DataMember, so DataContractSerializer skips it.
    /// </summary>
    [DataContract]
    public class HttpAppModel
    {
        [DataMember(Name = "flage")]
        public int flage { get; set; }

        [DataMember(Name = "name")]
        public string appname { get; set; }

        [DataMember(Name = "packageName")]
        public string pname { get; set; }

        [DataMember(Name = "size")]
        public int size { get; set; }

        [DataMember(Name = "thumbnailUrl")]
        public string thumbnailUrl { get; set; }

        [DataMember(Name = "url")]
        public string scrPath { get; set; }

        [DataMember(Name = "versionCod")]
        public int versionCod { get; set; }

        [DataMember(Name = "versionName")]
        public string versionName { get; set; }

        [DataMember(Name = "downloadUrl")]
        public string downloadUrl { get; set; }

        public byte[] bytes { get; set; }

        /// <summary>
        /// Folder an export saves this app's package to; the export's target folder when null.
        /// </summary>
        public string SavePath { get; set; }
    }


    /// <summary>
    /// Has no DataContract, so DataContractSerializer includes all its public members.
    /// </summary>
    public class HttpAppRoot
    {
        public List<HttpAppModel> list { get; set; }
        public int start { get; set; }
    }

    //启动App参数
    public class HttpRequestApkTrack
    {
        public int start { get; set; }
        public int count { get; set; }
    }

    //卸载App请求参数
    public class HttpDeleteApkTrack
    {
        //为了兼容老的，基本上只用packageName
        public string packageName { get; set; }
    }

    //卸载App返回值
    public class HttpDeleteApkResultTrack
    {
        public string result { get; set; }
    }
}
