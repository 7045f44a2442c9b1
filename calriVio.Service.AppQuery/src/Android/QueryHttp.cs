using calriVio.AndroidCore.Android.Model;
using calriVio.Core.AndroidSupport.Communicate.App;
using calriVio.Service.AppQuery.Models;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Service.AppQuery.Android
{
    /// <summary>
    /// The apps installed on an Android phone, as the phone app's server at its address lists them
    /// (HttpApp).
    /// </summary>
    public class QueryHttp
    {
        public static QueryHttp Instance { get; } = new QueryHttp();

        /// <summary>
        /// Empty when the phone doesn't answer.
        /// </summary>
        public List<DeviceAppModel> QueryApp(string ip)
        {
            return new HttpApp(ip).Query<List<HttpAppModel>>().Select(p => new DeviceAppModel()
            {
                IsAndroid = true,
                DisplayName = p.appname,
                BundleID = p.pname,
                DisplayVersion = p.versionName,
                Size = p.size,
                DownloadURL = p.downloadUrl,
                LocalPath = p.scrPath,
            }).ToList();
        }
    }
}
