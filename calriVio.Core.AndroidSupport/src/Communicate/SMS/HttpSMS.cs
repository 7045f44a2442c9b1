using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Model.RequestModel;
using calriVio.AndroidCore.Android.Utility;
using calriVio.Internet.NetworkToolkit;
using Newtonsoft.Json;
using calriVio.Utilities.Log;
using calriVio.Utilities.ThreadOperation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.AndroidSupport.Communicate.SMS
{
    /// <summary>
    /// SMS and MMS client for the phone: it lists, imports and deletes messages and manages the
    /// default SMS app.
    /// </summary>
    public class HttpSMS : BaseHttpCommunicate
    {
        public HttpSMS(string requestIP)
            : base(requestIP)
        { }

        /// <summary>
        /// Expects a Dictionary whose keys have the form "id:THREAD", "id:SMS" or "id:MMS" and
        /// whose values are item counts. A key with more than one colon is skipped.
        /// </summary>
        public override string Delete(object deleteObject)
        {
            string strJson = "";
            try
            {
                Dictionary<string, int> dic = deleteObject as Dictionary<string, int>;
                //判空
                if (dic == null || dic.Count == 0)
                    return strJson;

                HttpDeleteSMSTrack tranferModel = new HttpDeleteSMSTrack();
                tranferModel.mms_ids = new List<string>();
                tranferModel.sms_ids = new List<string>();
                tranferModel.threads_ids = new List<string>();

                // The sum of every requested count, including keys that are skipped, so
                // count/totalCount can stay below 100% even when all valid items are deleted.
                int totalCount = 0;
                foreach (var item in dic)
                {
                    //获取详细数量
                    totalCount += item.Value;

                    //将每一个量装入一个列表
                    string[] strArray = item.Key.Split(':');

                    if (item.Key.EndsWith(":THREAD"))
                    {
                        if (strArray.Length == 2)
                            tranferModel.threads_ids.Add(strArray[0]);
                    }
                    else if (item.Key.EndsWith(":SMS"))
                    {
                        if (strArray.Length == 2)
                            tranferModel.sms_ids.Add(strArray[0]);
                    }
                    else if (item.Key.EndsWith(":MMS"))
                    {
                        if (strArray.Length == 2)
                            tranferModel.mms_ids.Add(strArray[0]);
                    }
                }

                //生成要发送数据的json格式
                string reqJson = JsonConvert.SerializeObject(tranferModel);

                //通信开始，传入Url,传入json数据
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSDelURL, _requestIP);
                // Returns the raw reply even when parsing it fails; the exception is swallowed and
                // no success event is raised.
                strJson = RequestHttpData(url, 20000, "POST", reqJson);

                //获得的json序列化成类
                HttpDeleteSMSTrack tranferModelrs = JsonConvert.DeserializeObject<HttpDeleteSMSTrack>(strJson);

                //对每一个量进行判断，判定是否删除成功
                int count = 0;
                foreach (var item in dic)
                {
                    string[] strArray = item.Key.Split(':');
                    if (item.Key.EndsWith(":THREAD"))
                    {
                        // A null reply list throws here and is caught below, so no event is
                        // raised.
                        if (strArray.Length == 2 && !string.IsNullOrEmpty(tranferModelrs.threads_ids.Find(p => p == strArray[0])))
                        {
                            //在删除成功列表中找到，则增加详细数量
                            count += item.Value;
                        }
                    }
                    else if (item.Key.EndsWith(":SMS"))
                    {
                        if (strArray.Length == 2 && !string.IsNullOrEmpty(tranferModelrs.sms_ids.Find(p => p == strArray[0])))
                        {
                            //在删除成功列表中找到，则增加详细数量
                            count += item.Value;
                        }
                    }
                    else if (item.Key.EndsWith(":MMS"))
                    {
                        if (strArray.Length == 2 && !string.IsNullOrEmpty(tranferModelrs.mms_ids.Find(p => p == strArray[0])))
                        {
                            //在删除成功列表中找到，则增加详细数量
                            count += item.Value;
                        }
                    }
                }


                //通知外面删除成功
                OnSingleTransferSuccessEvent(true, count, totalCount);
            }
            catch (Exception ex)
            {
                
            }
            return strJson;
        }

        public override bool EraseDevice()
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSEraseURL, _requestIP);
            return EraseDeviceData(url);
        }

        public override string Export(string targetPath, object exportObject)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Return codes: "" for empty input, "0100" when everything was already on the device,
        /// "0000" after at least one thread was imported, otherwise the last raw reply.
        /// </summary>
        public override string Import(object importObject)
        {
            string strJson = "";
            List<HttpThreadsEntity> importList = importObject as List<HttpThreadsEntity>;
            if (importList == null || importList.Count == 0)
                return strJson;

            int transferModelIndex = 0;
            try
            {
                // Removes messages already present on the device, and may remove whole threads
                // from importList.
                DistinctData(importList);
                if (importList.Count == 0)
                {
                    strJson = "0100";
                    return strJson;
                }

                double transferredCount = 0;
                double totalCount = 0;

                // The progress total counts messages, not threads.
                foreach (HttpThreadsEntity item in importList)
                {
                    if (item.smsList != null)
                        totalCount += item.smsList.Count;
                }

                foreach (HttpThreadsEntity tranferModel in importList)
                {
                    // Counted before the thread is sent, so after an exception the loop below starts
                    // one back and also reports the failing thread. For example, failing on the
                    // third thread reports importList[2] onward.
                    transferModelIndex++;

                    // A skipped or disconnected thread is reported as failed, but the loop goes on
                    // to report the rest the same way.
                    if (IsSkip)
                    {
                        OnImportFailedEvent(10, tranferModel);
                        continue;
                    }
                    else if (DeviceIsDisConned())
                    {
                        OnImportFailedEvent(10, tranferModel);
                        continue;
                    }

                    OnSingleTransferItemEvent(tranferModel.threadsname);

                    //生成要发送数据的json格式
                    string reqJson = JsonConvert.SerializeObject(tranferModel);

                    //通信开始，传入Url,传入json数据
                    string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSInsertURL, _requestIP);
                    string reply = RequestHttpData(url, 10000, "POST", reqJson);
                    // Once a thread is imported, "0000" stays the result.
                    if (strJson != "0000")
                        strJson = reply;

                    HttpInsertSMSResultTrack result = JsonConvert.DeserializeObject<HttpInsertSMSResultTrack>(reply);
                    if (result != null && result.result)
                    {
                        strJson = "0000";
                        if (tranferModel.smsList != null)
                        {
                            transferredCount += tranferModel.smsList.Count;
                            //通知外面导入成功
                            for (int j = 0; j < tranferModel.smsList.Count; j++)
                            {
                                // Raises one event per message, each with a count of 1.
                                OnSingleTransferSuccessEvent(true, 1, tranferModel.smsList.Count);
                            }
                        }
                        else
                        {
                            OnSingleTransferSuccessEvent(false, 0, 0);
                        }
                    }
                    else
                    {
                        OnImportFailedEvent(10, tranferModel);
                    }

                    // Raised only when there are messages to count, so no NaN reaches listeners.
                    if (totalCount > 0)
                        OnTransferProgressEvent((transferredCount / totalCount) * 100);
                }
            }
            catch (Exception ex)
            {
                for (int i = Math.Max(transferModelIndex - 1, 0); i < importList.Count; i++)
                    OnImportFailedEvent(10, importList[i]);
            }
            return strJson;

        }

        /// <summary>
        /// Pages through the threads 8 at a time until the device answers with start -1, then
        /// caches the result in Data for later duplicate checks.
        /// </summary>
        public override T Query<T>()
        {

            try
            {
                #region 分页获取
                List<HttpThreadsEntity> httpthreadList = new List<HttpThreadsEntity>();

                int start = 0;
                int count = 8;
                HttpThreadsRoot tranferModel;
                int iStart;
                do
                {
                    iStart = start;
                    tranferModel = QueryList<HttpThreadsRoot>(null, iStart, count);
                    if (tranferModel == null || tranferModel.list == null)
                        break;

                    // The device returns the next start offset; the loop does not add count
                    // itself.
                    start = tranferModel.start;

                    tranferModel.list.ForEach(p =>
                    {
                        httpthreadList.Add(p);
                    });

                } while (tranferModel.start != -1);


                Data = httpthreadList;
                #endregion


                // Succeeds only when T is List<HttpThreadsEntity>; any other T throws, is caught,
                // and gives default(T).
                return (T)Convert.ChangeType(httpthreadList, typeof(List<HttpThreadsEntity>));
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }

        public override T QueryList<T>(string listId, int start, int count)
        {
            try
            {
                // Negative arguments give default(T) with no request made; listId is not used.
                if (start < 0 || count < 0)
                    return default(T);

                HttpPageRequestTrack rm = new HttpPageRequestTrack();
                rm.start = start;
                rm.count = count;

                string reqData = JsonConvert.SerializeObject(rm);
                if (String.IsNullOrEmpty(reqData))
                    return default(T);

                string url;

                string reqResult;


                while (true)
                {
                    url = string.Format(_isOldApp ? AdHttpRequestURLManager.getInstance().requestSMSListURL : AdHttpRequestURLManager.getInstance().requestSMSListURL_New, _requestIP);

                    // The timeout is 300000 ms (five minutes) per page.
                    reqResult = RequestHttpData(url,
                                                                   300000, "POST", reqData);

                    // "007" means the newer endpoint is unsupported; the switch to the old
                    // endpoint sticks for later calls. Once _isOldApp is set, repeated "007"
                    // replies retry forever.
                    if (reqResult.Equals("007"))
                    {
                        _isOldApp = true;
                        continue;
                    }
                    break;
                }



                // The newer endpoint's reply is first passed through GetJsonFile; the old one is
                // parsed directly.
                HttpThreadsRoot eventModel = JsonConvert.DeserializeObject<HttpThreadsRoot>(_isOldApp ? reqResult : GetJsonFile(reqResult));

                return (T)Convert.ChangeType(eventModel, typeof(T));
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }

        public override void StopQuery()
        {
            throw new NotSupportedException();
        }

        public byte[] GetMsgAttachment(string partId)
        {
            byte[] reByte = null;

            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, _requestIP, partId);


                reByte = RequestHttpByteData(url,
                                                60000, "GET", "");
            }
            catch (Exception ex)
            {
            }

            return reByte;
        }

        public string UploadSMSAtta(object importSMSImg, out string fileName)
        {
            fileName = "";
            string jsonFront = "";
            try
            {
                HttpPartModel tranferModel = importSMSImg as HttpPartModel;
                // Needs either in-memory data or an existing file named by "name"; the file is
                // preferred when it exists.
                if (tranferModel == null || (tranferModel._data == null && !System.IO.File.Exists(tranferModel.name)))
                    return "";
                List<ImportRequestEntity> requestEntities = new List<ImportRequestEntity>();

                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSUploadURL, _requestIP);

                string seesionId = "";
                if (string.IsNullOrEmpty(tranferModel.id))
                {
                    // Writes the generated id back to the model, so a later upload of the same
                    // part reuses it.
                    seesionId = GenerateSessionIdCode(7);
                    tranferModel.id = seesionId;
                }
                else
                {
                    seesionId = tranferModel.id;
                }

                string extension = HttpTools.GetExtension(tranferModel.cl);
                string path = tranferModel.name;
                long totalLength = 0;

                if (!string.IsNullOrEmpty(extension))
                {
                    extension = "." + extension;
                }

                if (System.IO.File.Exists(tranferModel.name))
                {
                    path = tranferModel.name;
                    System.IO.FileInfo info = new System.IO.FileInfo(path);
                    totalLength = info.Length;
                }
                else
                {
                    // When there is no file, the bytes are first written to a temp file named by
                    // the session id and extension.
                    path = GetTempPath() + "/" + seesionId + extension;
                    totalLength = tranferModel._data.Length;
                    //将数据写入文件流
                    using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                    {
                        fs.Write(tranferModel._data, 0, (int)totalLength);
                    }
                }
                ImportRequestEntity reqEntity = new ImportRequestEntity();
                reqEntity.requestUrl = url;
                reqEntity.ip = _requestIP;
                reqEntity.sourceUrl = path;
                fileName = seesionId;

                string length = totalLength.ToString();
                reqEntity.attributes.Add("fileType", "messageAttachMent");
                // A separate, freshly generated session id from the one sent as the file name.
                reqEntity.attributes.Add("sessionId", GenerateSessionIdCode(7));
                reqEntity.attributes.Add("fileName", RequestUrlEncode(seesionId));
                reqEntity.attributes.Add("size", length);
                requestEntities.Add(reqEntity);
                // Any non-null parsed reply counts as success ("0000"); failures return "".
                HttpDocumentModel model = JsonConvert.DeserializeObject<HttpDocumentModel>(ImportHttpData(requestEntities, 10).ToString());
                if (model != null)
                {
                    jsonFront = "0000";
                }

                return jsonFront;
            }
            catch (Exception ex)
            {
            }

            return jsonFront;
        }

        public HttpDefaultSMSAppTrack IsDefaultSMSApp()
        {
            HttpDefaultSMSAppTrack tranferModel = null;
            try
            {

                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSIsDefAppURL, _requestIP);

                // A one-second timeout; a slow reply throws and null is returned.
                string responseData = RequestHttpData(url,
                                                                1000, "POST", "");
                tranferModel = JsonConvert.DeserializeObject<HttpDefaultSMSAppTrack>(responseData);

            }
            catch (Exception ex)
            { }
            return tranferModel;
        }

        public HttpSetDefaultSMSAppTrack SetDefaultSMSApp()
        {
            HttpSetDefaultSMSAppTrack tranferModel = null;
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSSetDefAppURL, _requestIP);
                string responseData = RequestHttpData(url,
                                                                1000, "POST", "");

                tranferModel = JsonConvert.DeserializeObject<HttpSetDefaultSMSAppTrack>(responseData);

            }
            catch (Exception ex)
            { }
            return tranferModel;
        }

        public HttpResetDefaultSMSAppTrack ResetDefaultSMSApp()
        {
            HttpResetDefaultSMSAppTrack tranferModel = null;
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSReDefAppURL, _requestIP);

                string responseData = RequestHttpData(url,
                                                                2000, "POST", "");

                tranferModel = JsonConvert.DeserializeObject<HttpResetDefaultSMSAppTrack>(responseData);

            }
            catch (Exception ex)
            { }
            return tranferModel;
        }

        /// <summary>
        /// 去重
        /// </summary>
        /// <param name="eventModel"></param>
        private void DistinctData(List<HttpThreadsEntity> eventModel)
        {
            // Runs only once per _isDistinct setting; the flag is cleared before any work.
            if (!_isDistinct)
                return;
            _isDistinct = false;

            // Compares against the threads cached by the last Query; if nothing is cached, nothing
            // is removed.
            if (Data is List<HttpThreadsEntity>)
            {
                List<HttpThreadsEntity> tempData = Data as List<HttpThreadsEntity>;
                List<HttpThreadsEntity> findList = null;
                foreach (var item in tempData)
                {
                    if (eventModel.Count == 0)
                        return;
                    findList = eventModel.FindAll(a =>
                    {
                        bool status = false;

                        if (item.smsList != null && a.smsList != null)
                        {
                            List<HttpSMSModel> findSMSList = a.smsList.FindAll(b =>
                                                                                   {
                                                                                       // A message is a duplicate when date, address and a
                                                                                       // non-null body are all equal; messages with a null
                                                                                       // body are never removed.
                                                                                       HttpSMSModel findResult = item.smsList.Find(c => c.date == b.date && c.address == b.address && c.body != null && b.body != null && c.body.Equals(b.body));

                                                                                       if (findResult != null)
                                                                                           return true;
                                                                                       return false;
                                                                                   });
                            foreach (var smsItem in findSMSList)
                            {
                                a.smsList.Remove(smsItem);
                                // Each duplicate is reported as already transferred, with the
                                // remaining thread count as the total.
                                OnSingleTransferSuccessEvent(true, 1, eventModel.Count);
                            }
                        }

                        if (a.smsList != null && a.smsList.Count == 0) //已经没有短信可导入，则将线程会话从导入列表去除，统一处理去除操作，避免混淆跳了的情况
                            return true;

                        return status;
                    });

                    if (findList != null)
                    {
                        foreach (var eventItem in findList)
                        {
                            // Threads are removed after FindAll returns, because changing the list
                            // during FindAll would break it.
                            eventModel.Remove(eventItem);
                        }
                    }


                }
            }
        }

        public override void OnThreadPaused()
        {
            throw new NotSupportedException();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            throw new NotSupportedException();
        }
    }
}
