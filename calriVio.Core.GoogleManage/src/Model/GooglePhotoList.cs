/*
 * Turns the photo library's JSON into the program's own album and item records, sending a bearer
 * token with every request. AlbumList reads albums with a GET. AllMediaItemPageList pages through
 * the whole library with a GET and a query string, and PageList pages through one album by POSTing
 * a search body. Both paging calls hand the response to Parse, whose NextPage carries the token
 * for the following call. Each call builds a new HTTP client and fetches the access token again,
 * and any status other than 200 yields null.
 */
using Core.Google;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Core.GoogleManage.Model.photo;
using calriVio.Internet.NetworkToolkit.HttpBase;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using calriVio.Internet.NetworkToolkit.HttpBase.util;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Diagnostics;
using System;

using calriVio.Core.GoogleManage.DriveApi.ICommon;

namespace calriVio.Core.GoogleManage.Model
{
    public class GooglePhotoList : ICloudFileList
    {
        /// <summary>
        /// Sends no page token or size, so the result holds only the albums of the first response.
        /// Returns null on a non-200 status and also when the body has no albums field, so callers
        /// must tell null apart from an empty list.
        /// </summary>
        public async Task<List<AlbumData>> AlbumList(CloudUserAuth auth)
        {
            //初始化一个HTTP客户端。
            IHttpCURD httpCURD = new calriVioHttpCURD();

            //准备请求数据。
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = GoogleApiAddress.Get("v1/albums");

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;

            HttpRespData httpRespData = await httpCURD.Get(httpReqData);
            if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
            {
                return null;
            }

            List<AlbumData> result = null;
            Albums albums = JsonConvert.DeserializeObject<Albums>(httpRespData.Body);
            if (albums != null && albums.albums != null)
            {
                result = new List<AlbumData>();
                foreach (AlbumsItem album in albums.albums)
                {
                    AlbumData data = new AlbumData()
                    {
                        Id = album.id,
                        CoverUrl = album.coverPhotoBaseUrl,
                        Count = album.mediaItemsCount,
                        Name = album.title
                    };
                    result.Add(data);
                }
                // The deserialized list is emptied only after its items are copied. result holds
                // separate AlbumData objects, so clearing the list does not affect it.
                albums.albums.Clear();
                albums = null;
            }

            return result;
        }

        /// <summary>
        /// Lists every media item in the library, one page per call. To get the next page, pass the
        /// previous result's NextPage as pageQuery.NextPageToken; pageQuery.Limit becomes pageSize.
        /// pageQuery.FileId is not used here.
        /// </summary>
        public async Task<PageListData<ItemMetaData>> AllMediaItemPageList(CloudUserAuth auth, PageQuery pageQuery)
        {
            //初始化一个HTTP客户端。
            IHttpCURD httpCURD = new calriVioHttpCURD();

            //准备请求数据。
            HttpReqData httpReqData = new HttpReqData();
            Dictionary<string, string> querys = new Dictionary<string, string>();
            querys.Add("pageToken", pageQuery.NextPageToken);
            querys.Add("pageSize", pageQuery.Limit.ToString());
            // Both paging values travel in the query string, so this call is a GET with no body.
            httpReqData.Url = UrlUtil.WrapUlr(GoogleApiAddress.Get("v1/mediaItems"), querys);

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;

            HttpRespData httpRespData = await httpCURD.Get(httpReqData);
            if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
            {
                Trace.TraceWarning("Get google photo return state: " + httpRespData.HttpStatusCode.ToString());
                return null;
            }

            return Parse(httpRespData);
        }

        /// <summary>
        /// Shared by both paging calls, it turns one response page into PageListData, keeping the
        /// service's item order. It returns null when the body has no mediaItems field, so a page
        /// without items yields null rather than an empty list.
        /// </summary>
        private PageListData<ItemMetaData> Parse(HttpRespData httpRespData)
        {
            PhotoListData photoListData = JsonConvert.DeserializeObject<PhotoListData>(httpRespData.Body);
            if (photoListData == null || photoListData.mediaItems == null)
            {
                return null;
            }

            PageListData<ItemMetaData> result = new PageListData<ItemMetaData>();
            result.Datas = new List<ItemMetaData>();
            // NextPage is copied as given; if the body has no nextPageToken it stays null.
            result.NextPage = photoListData.nextPageToken;
            foreach (MediaItemsItem mediaItem in photoListData.mediaItems)
            {
                ItemMetaData itemMetaData = new ItemMetaData()
                {
                    Id = mediaItem.id,
                    Name = mediaItem.filename,
                    ThumbnailUrl = mediaItem.baseUrl,
                    MimeType = mediaItem.mimeType,
                    CreateTime = mediaItem.mediaMetadata.creationTime,
                };

                // Picks the download suffix from the MIME type. For example, image/jpeg gives
                // baseUrl plus =d, and video/mp4 gives baseUrl plus =dv. An empty or missing MIME
                // type is treated as an image.
                if (string.IsNullOrEmpty(itemMetaData.MimeType) || itemMetaData.MimeType.Contains("image"))
                {
                    itemMetaData.DownloadUrl = mediaItem.baseUrl + "=d";
                }
                else
                {
                    itemMetaData.DownloadUrl = mediaItem.baseUrl + "=dv";
                }
                result.Datas.Add(itemMetaData);
            }

            return result;
        }

        /// <summary>
        /// Lists the items of one album, one page per call, by POSTing a search body.
        /// pageQuery.FileId is the album id, Limit is the page size and NextPageToken is the
        /// previous page's NextPage.
        /// </summary>
        public async Task<PageListData<ItemMetaData>> PageList(CloudUserAuth auth, PageQuery pageQuery)
        {
            //初始化一个HTTP客户端。
            IHttpCURD httpCURD = new calriVioHttpCURD();

            //准备请求数据。
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = GoogleApiAddress.Get("v1/mediaItems:search");

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;

            GooglePhotoFileListReqData googleBackupAppReqData = new GooglePhotoFileListReqData();
            googleBackupAppReqData.albumId = pageQuery.FileId;
            googleBackupAppReqData.pageSize = pageQuery.Limit;
            googleBackupAppReqData.pageToken = pageQuery.NextPageToken;
            // Unlike AllMediaItemPageList, the paging values travel in the JSON body.
            httpReqData.Body = JsonConvert.SerializeObject(googleBackupAppReqData);


            HttpRespData httpRespData = await httpCURD.Post(httpReqData);
            if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
            {
                return null;
            }

            // The search response has the same shape as the plain listing, so the same Parse
            // serves both.
            return Parse(httpRespData);
        }
    }
}
