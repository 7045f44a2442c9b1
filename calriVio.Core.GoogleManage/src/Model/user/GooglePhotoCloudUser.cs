/*
 * Fetches the signed-in user's profile from the OAuth2 userinfo endpoint with a bearer token and
 * deserializes the JSON straight into CloudUserData, so that type's property names must match the
 * response keys. A new HTTP client is made per call. A status other than 200 yields null, and
 * exceptions from the token or the HTTP call are not caught here.
 */
using Core.Google;
using calriVio.Core.GoogleManage.DriveApi.ICommon;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using System.Net;
using System.Threading.Tasks;

namespace calriVio.Core.GoogleManage.Model.user
{
    public class GooglePhotoCloudUser : ICloudUser
    {
        public async Task<CloudUserData> CloudUser(CloudUserAuth auth)
        {
            string api = GoogleApiAddress.Get("oauth2/v1/userinfo?alt=json");
            IHttpCURD httpCURD = new calriVio.Internet.NetworkToolkit.HttpBase.imp.calriVioHttpCURD();
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = api;
            var headers = new System.Collections.Generic.Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;
            var resp = await httpCURD.Get(httpReqData);

            if (resp.HttpStatusCode != HttpStatusCode.OK)
            {
                return null;
            }

            return Newtonsoft.Json.JsonConvert.DeserializeObject<CloudUserData>(resp.Body);
        }
    }
}
