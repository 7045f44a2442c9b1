/*
 * Enumerates four HTTP request verbs: GET, POST, PATCH and DELETE.
 */
namespace calriVio.Core.iCloudManage.Connec2Server
{
    /// <summary>
    /// http请求方法
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        PATCH,
        DELETE
    }

}
