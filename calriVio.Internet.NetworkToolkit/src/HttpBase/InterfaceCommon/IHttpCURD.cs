using System.Collections.Generic;
using System.Threading.Tasks;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

namespace calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon
{
    /// <summary>
    /// Put and Delete in the shown implementation always throw NotSupportedException.
    /// </summary>
    public interface IHttpCURD
    {
        /// <summary>
        /// POST
        /// </summary>
        /// <param name="httpReqData"></param>
        /// <returns></returns>
        Task<HttpRespData> Post(HttpReqData httpReqData);

        /// <summary>
        /// GET
        /// </summary>
        /// <param name="httpReqData"></param>
        /// <returns></returns>
        Task<HttpRespData> Get(HttpReqData httpReqData);

        /// <summary>
        /// PUT
        /// </summary>
        /// <param name="httpReqData"></param>
        /// <returns></returns>
        Task<HttpRespData> Put(HttpReqData httpReqData);

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="httpReqData"></param>
        /// <returns></returns>
        Task<HttpRespData> Delete(HttpReqData httpReqData);

        Task<HttpRespData> PostBytes(HttpReqData httpReqData);

        /// <summary>
        /// method is any HTTP method name and defaults to POST; the cookie container is filled with
        /// response cookies.
        /// </summary>
        Task<HttpRespData> SendFormUlr(string url, IDictionary<string, string> attributes, IDictionary<string, string> headers = null, System.Net.CookieContainer cookieContainer = null, string method = "POST");
    }
}
