/*
 * Uploads a local file to the photo library in three steps. A start request obtains a resumable
 * upload address, the file is sent there in fixed-size chunks tagged with byte offsets, and the
 * final chunk's response body, an upload token, is registered as a media item. MulUpload drives
 * the flow and reports ProgressData through the optional callback: waiting, then running after each
 * middle chunk, then succeed or failed. One HTTP client is shared by the chunk and
 * registration calls. Chunks must go in order, because each offset continues the last.
 */
using Core.Google;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using calriVio.Core.GoogleManage.DriveApi.ICommon;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace calriVio.Core.GoogleManage.Model.photo
{
    //https://developers.google.cn/photos/library/guides/upload-media?hl=en#upload-bytes
    public class GooglePhotoUpload : calriVio.Core.GoogleManage.DriveApi.ICommon.IUpload
    {
        /// <summary>
        /// 2048 × 128 = 262,144 bytes per chunk; every chunk except the last is exactly this size.
        /// </summary>
        const int ChunkSize = 2048 * 128;

        /// <summary>
        /// The upload address is requested first. waiting is reported after that, whether or not an
        /// address came back. A missing address then ends with failed and a null result.
        /// </summary>
        public async Task<ItemMetaData> MulUpload(CloudUserAuth auth, UploadRequest uploadRequest, Action<ProgressData> onProgress)
        {
            //Get upload URL
            string uploadUrl = await GetUploadUrl(auth, uploadRequest);

            ProgressData progressData = new ProgressData();
            progressData.TotalSize = uploadRequest.FileSize;
            progressData.TaskId = uploadRequest.TaskId;
            progressData.State = TaskState.waiting;
            if (onProgress != null)
            {
                onProgress(progressData);
            }

            if (string.IsNullOrEmpty(uploadUrl))
            {
                Trace.TraceInformation("Photo To Google Get Upload URL Fail.");
                progressData.State = TaskState.failed;
                if (onProgress != null)
                {
                    onProgress(progressData);
                }
                return null;
            }

            return await Upload(auth, uploadRequest, uploadUrl, progressData, onProgress);
        }

        /// <summary>
        /// Opens a resumable upload session by sending the start command with the file name and raw
        /// byte size. The session address comes back in the X-Goog-Upload-URL response header; a
        /// non-200 status or a missing header gives null.
        /// </summary>
        private async Task<string> GetUploadUrl(CloudUserAuth auth, UploadRequest uploadRequest)
        {
            //初始化一个HTTP客户端。
            IHttpCURD httpCURD = new calriVioHttpCURD();

            //准备请求数据。
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = GoogleApiAddress.Get("v1/uploads");

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("X-Goog-Upload-Command", "start");
            headers.Add("X-Goog-Upload-File-Name", uploadRequest.FileName);
            headers.Add("X-Goog-Upload-Protocol", "resumable");
            headers.Add("X-Goog-Upload-Raw-Size", uploadRequest.FileSize.ToString());

            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;

            HttpRespData httpRespData = await httpCURD.Post(httpReqData);
            if (httpRespData.HttpStatusCode == HttpStatusCode.OK && httpRespData.Headers != null && httpRespData.Headers.ContainsKey("X-Goog-Upload-URL"))
            {
                return (httpRespData.Headers["X-Goog-Upload-URL"]);
            }

            return null;
        }

        /// <summary>
        /// Reads the file at uploadRequest.Path and sends it chunk by chunk, awaiting each before
        /// reading the next. Only the final chunk yields a result: it is sent with finalize, its
        /// response body goes to CreateMediaItem as the upload token, and that item is returned. If
        /// numChunks is zero the loop never runs and null is returned. A middle chunk answered with
        /// any status but 200 ends the upload with failed and null, since later offsets would go
        /// to a broken session.
        /// </summary>
        private async Task<ItemMetaData> Upload(CloudUserAuth auth, UploadRequest uploadRequest, string uploadUrl, ProgressData progressData, Action<ProgressData> onProgress)
        {
            var numChunks = CalculateBlockNumbers.GetBlockNumber(uploadRequest.FileSize, ChunkSize);

            IHttpCURD httpCURD = new calriVioHttpCURD();

            // One buffer is reused for all middle chunks. It is allocated only when there are at
            // least two chunks, because a single chunk goes straight to the final branch.
            byte[] block = null;
            if (numChunks > 1)
            {
                block = new byte[ChunkSize];
            }

            // For a 600,000-byte file the remainder is 600,000 − 2 × 262,144 = 75,712 bytes. For
            // an exact multiple such as 524,288 the remainder is 0, so the last chunk is a full
            // 262,144 bytes.
            int remainder = (int)(uploadRequest.FileSize % ChunkSize);
            int lastBlockSize = remainder == 0 ? ChunkSize : remainder;
            long offset = 0;
            using (var fs = new FileStream(uploadRequest.Path, FileMode.Open, FileAccess.Read))
            {
                for (int blockIndex = 0; blockIndex < numChunks; blockIndex++)
                {
                    if (blockIndex == numChunks - 1)
                    {
                        // The last chunk gets its own array of exactly lastBlockSize bytes, so no
                        // leftover bytes from the shared buffer are sent past the end of the file.
                        byte[] lastBlock = new byte[lastBlockSize];
                        fs.Read(lastBlock, 0, lastBlockSize);
                        var httpRespData = await uploadBlock(httpCURD, uploadUrl, offset, lastBlock, true);
                        offset = offset + lastBlockSize;
                        // Registration needs the upload token, and only the finalize response
                        // carries it.
                        var itemMetaData = await CreateMediaItem(httpCURD, auth, httpRespData.Body);
                        progressData.Received = offset;
                        progressData.State = itemMetaData != null ? TaskState.succeed : TaskState.failed;
                        if (onProgress != null)
                        {
                            onProgress(progressData);
                        }

                        return itemMetaData;
                    }
                    else
                    {
                        // Middle chunks fill the shared buffer; the await below completes before
                        // the next Read overwrites it.
                        fs.Read(block, 0, ChunkSize);
                        var chunkRespData = await uploadBlock(httpCURD, uploadUrl, offset, block, false);
                        if (chunkRespData.HttpStatusCode != HttpStatusCode.OK)
                        {
                            progressData.State = TaskState.failed;
                            if (onProgress != null)
                            {
                                onProgress(progressData);
                            }
                            return null;
                        }
                        // Offsets advance 0, 262,144, 524,288 and so on, so each chunk's
                        // X-Goog-Upload-Offset starts where the previous chunk ended.
                        offset = offset + ChunkSize;
                        progressData.Received = offset;
                        progressData.State = TaskState.running;
                        if (onProgress != null)
                        {
                            onProgress(progressData);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sends one chunk to the session address. No Authorization header is added here; only the
        /// start and registration calls send the token. The final chunk uses the combined upload,
        /// finalize command.
        /// </summary>
        private async Task<HttpRespData> uploadBlock(IHttpCURD httpCURD, string uploadUrl, long offset, byte[] bytes, bool final)
        {
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = uploadUrl;

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (final)
            {
                headers.Add("X-Goog-Upload-Command", "upload, finalize");
            }
            else
            {
                headers.Add("X-Goog-Upload-Command", "upload");
            }
            headers.Add("X-Goog-Upload-Offset", offset.ToString());
            httpReqData.Headers = headers;
            httpReqData.Bytes = bytes;
            var httpRespData = await httpCURD.PostBytes(httpReqData);
            return httpRespData;
        }

        /// <summary>
        /// Registers the uploaded bytes as one media item with an empty description and builds
        /// ItemMetaData from the first result. DownloadUrl is the item's productUrl, and Size comes
        /// from a HEAD request to that address. A non-200 status is traced with its numeric code
        /// and gives null; so does an answer with no created item in its first result.
        /// </summary>
        private async Task<ItemMetaData> CreateMediaItem(IHttpCURD httpCURD, CloudUserAuth auth, string uploadToken)
        {
            //准备请求数据。
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = GoogleApiAddress.Get("v1/mediaItems:batchCreate");

            //设置请求头
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));
            httpReqData.Headers = headers;

            GooglePhotoCreateMediaReqData googlePhotoCreateMediaReqData = new GooglePhotoCreateMediaReqData();
            googlePhotoCreateMediaReqData.newMediaItems = new List<NewMediaItemsItem>();
            NewMediaItemsItem newMediaItemsItem = new NewMediaItemsItem();
            newMediaItemsItem.description = "";
            newMediaItemsItem.simpleMediaItem = new SimpleMediaItem();
            newMediaItemsItem.simpleMediaItem.uploadToken = uploadToken;
            googlePhotoCreateMediaReqData.newMediaItems.Add(newMediaItemsItem);
            httpReqData.Body = JsonConvert.SerializeObject(googlePhotoCreateMediaReqData);

            var httpRespData = await httpCURD.Post(httpReqData);
            if (httpRespData.HttpStatusCode == HttpStatusCode.OK)
            {
                GooglePhotoCreateMediaRespData googlePhotoCreateMediaRespData = JsonConvert.DeserializeObject<GooglePhotoCreateMediaRespData>(httpRespData.Body);
                if (googlePhotoCreateMediaRespData?.newMediaItemResults?.Count > 0 && googlePhotoCreateMediaRespData.newMediaItemResults[0].mediaItem != null)
                {
                    ItemMetaData itemMetaData = new ItemMetaData();
                    MediaItem mediaItem = googlePhotoCreateMediaRespData.newMediaItemResults[0].mediaItem;
                    itemMetaData.DownloadUrl = mediaItem.productUrl;
                    itemMetaData.Id = mediaItem.id;
                    itemMetaData.MimeType = mediaItem.mimeType;
                    itemMetaData.Name = mediaItem.filename;
                    itemMetaData.CreateTime = mediaItem.mediaMetadata.creationTime;
                    // This blocking HEAD request runs inside the async method. Any exception it
                    // raises passes out through Upload and MulUpload, because nothing on that path
                    // catches it.
                    itemMetaData.Size = UrlFileSize.GetSizeByHttpHeadRequest(itemMetaData.DownloadUrl);

                    return itemMetaData;
                }
            }
            else
            {
                Trace.TraceInformation("Photo To Google CreateMediaItem Fail. HttpCode: " + ((int)httpRespData.HttpStatusCode));
            }

            return null;
        }

        /// <summary>
        /// Only chunked uploads are offered; callers use MulUpload.
        /// </summary>
        public Task<ItemMetaData> SingleUpload(CloudUserAuth auth, UploadRequest uploadRequest, Action<ProgressData> onProgress)
        {
            throw new NotSupportedException();
        }
    }
}
