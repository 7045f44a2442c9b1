using System.Configuration;

namespace calriVio.Account.UserCenter.Http
{
    /// <summary>
    /// http请求URL
    /// </summary>
    static public class RequestUrl
    {
        /// <summary>
        /// 服务器主机路径: the "AccountServerHost" application setting, this machine by default. A
        /// value with a scheme ("http://127.0.0.1:8080") is used as it is.
        /// </summary>
        public static string Host { get; set; } = ConfigurationManager.AppSettings["AccountServerHost"] ?? "localhost";
        /// <summary>
        /// 第三方服务器主机路径
        /// </summary>
        public readonly static string HostThird = "account.vendor.example";

        /// <summary>
        /// 登录接口
        /// </summary>
        public static string Login = "/api/v1/bind";

        /// <summary>
        /// 认证登录接口
        /// </summary>
        public static string Check = "/api/v2/check";

        /// <summary>
        ///  购买网页token登录
        /// </summary>
        public static string AutoLogin = "/api/auth/auto_login";

        /// <summary>
        /// Format string: {0} is the language and {1} the product id.
        /// </summary>
        public static string GetBuyUrl = "/api/store/getlink?lang={0}&product={1}&os=win";
    }
}
