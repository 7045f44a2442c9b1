/*
 * Moves text-message threads between the desktop and the phone helper over HTTP. It builds on
 * BaseHttpCommunicate for the client, the phone address, the events and the skip and disconnect
 * checks. Query pages through the thread list with QueryList and stores the merged result in Data.
 * Import then uses Data to drop messages already on the phone before posting each thread. Delete
 * sorts keys of the form id:KIND into thread, SMS and MMS id lists, posts them and counts what the
 * phone reports as removed. Attachments are fetched or uploaded by part id, and three calls query,
 * set or reset the default messaging app.
 */
using Newtonsoft.Json;
using calriVio.AndroidCore.Android.Log;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Model.RequestModel;
using calriVio.AndroidCore.Android.Utility;
using calriVio.HttpLib;
using System;
using System.Collections.Generic;
using System.IO;

namespace calriVio.AndroidCore.Android.Communicate.SMS
{
    public class HttpSMS:BaseHttpCommunicate
    {
        public HttpSMS(string requestIP):base(requestIP)
        {
        }

        
        /// <summary>
        /// Expects a Dictionary&lt;string,int&gt; keyed like "12:SMS", "5:THREAD" or "7:MMS" with
        /// message counts as values; any other object, or an empty one, returns "" without a
        /// request.
        /// </summary>
        public override string Delete(object deleteObject)
        {
            string result = "";
            try
            {
                Dictionary<string, int> dic = deleteObject as Dictionary<string, int>;
                if (dic == null || dic.Count == 0)
                {
                    return result;
                }
                HttpDeleteSMSTrack track = new HttpDeleteSMSTrack();
                track.mms_ids = new List<string>();
                track.sms_ids = new List<string>();
                track.threads_ids = new List<string>();
                // Summed over every pair, so after the loop it holds the count of all keys,
                // and that sum is reported as the total.
                int totoalCount = 0;
                foreach(var pair in dic)
                {
                    totoalCount += pair.Value;
                    // Keys with more than one colon split into over two parts and are skipped,
                    // e.g. "a:b:SMS"; keys with any other suffix are ignored.
                    string[] arr = pair.Key.Split(':');

                    if (pair.Key.EndsWith(":THREAD"))
                    {
                        if(arr.Length==2)
                            track.threads_ids.Add(arr[0]);
                    }
                    else if (pair.Key.EndsWith(":SMS"))
                    {
                        if (arr.Length == 2)
                            track.sms_ids.Add(arr[0]);
                    }
                    else if (pair.Key.EndsWith(":MMS"))
                    {
                        if (arr.Length == 2)
                            track.mms_ids.Add(arr[0]);
                    }
                
                }
                string requestData = JsonConvert.SerializeObject(track);
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSDelURL, this._requestIP);

                // The reply body is both parsed below and returned to the caller.
                result = RequestHttpData(url,20000, "POST", requestData, true);

                // The phone replies in the same shape, listing the ids it actually deleted; any
                // exception from here on lands in the catch, so no event is raised and the raw
                // reply is still returned.
                HttpDeleteSMSTrack deletedSMSTrack
                    = JsonConvert.DeserializeObject< HttpDeleteSMSTrack>(result);

                // Sums the counts of keys whose id is in the reply, e.g. {"3:SMS":1, "9:THREAD":4}
                // with sms_ids ["3"] and empty threads_ids gives 1.
                int deletedCount=0;
                foreach (var pair in dic)
                {
                    string[] arr = pair.Key.Split(':');

                    if (pair.Key.EndsWith(":THREAD"))
                    {
                        if (arr.Length == 2 && !string.IsNullOrEmpty(deletedSMSTrack.threads_ids.Find(p => p == arr[0])))
                        {
                            deletedCount += pair.Value;
                        }
                    }
                    else if (pair.Key.EndsWith(":SMS"))
                    {
                        if (arr.Length == 2 && !string.IsNullOrEmpty(deletedSMSTrack.sms_ids.Find(p => p == arr[0])))
                        {
                            deletedCount += pair.Value;
                        }
                    }
                    else if (pair.Key.EndsWith(":MMS"))
                    {
                        if (arr.Length == 2 && !string.IsNullOrEmpty(deletedSMSTrack.mms_ids.Find(p => p == arr[0])))
                        {
                            deletedCount += pair.Value;
                        }
                    }

                }

                // One success event carries both the deleted count and the total.
                OnSingleTransferSuccessEvent(true, deletedCount, totoalCount);
            }
            catch (Exception e1)
            {
            }
            return result;
        }

        public override bool EraseDevice()
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSEraseURL, this._requestIP);
            // Delegates to the inherited EraseDeviceData with the SMS erase URL.
            return EraseDeviceData(url);
        }

        public override string Import(object importObject)
        {
            // Returns "" for a wrong type or an empty list, "0100" when deduplication empties the
            // list, and otherwise the status of the last thread actually posted: "0000" if it was
            // accepted, else the raw reply.
            string result = "";
            List<HttpThreadsEntity> threads = importObject as List<HttpThreadsEntity>;
            if (threads == null || threads.Count == 0)
            {
                return result;
            }
            // Incremented before each thread is handled, so when thread i (zero-based) throws, the
            // catch reports failures starting with thread i.
            int index = 0;
            try
            {
                // Mutates the caller's list: messages already in Data are removed, and threads
                // left empty are dropped.
                DistinctData(threads);
                if (threads.Count == 0)
                {
                    result = "0100";
                    return result;
                }
                double current = 0;
                // The total counts messages, not threads; if every thread has a null smsList,
                // total stays 0 and each progress value is 0/0, which is NaN.
                double total = 0;
                foreach (HttpThreadsEntity thread in threads)
                {
                    if(thread.smsList!=null)
                        total += thread.smsList.Count;
                }
                foreach (HttpThreadsEntity thread in threads)
                {
                    index++;
                    // Skip and disconnect each report the thread as failed with code 10 and move
                    // on without posting, so every thread is still visited.
                    if (this.IsSkip)
                    {
                        OnImportFailedEvent(10, thread);
                        continue;
                    }
                    if (this.DeviceIsDisConned())
                    {
                        OnImportFailedEvent(10, thread);
                        continue;
                    }
                    OnSingleTransferItemEvent(thread.threadsname);
                    string requestData = JsonConvert.SerializeObject(thread);
                    string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSInsertURL, this._requestIP);
                    // Each thread, with its whole message list, goes as one JSON request.
                    result = RequestHttpData(url, 10000, "POST", requestData, true);
                    HttpInsertSMSResultTrack track = JsonConvert.DeserializeObject<HttpInsertSMSResultTrack>(result);
                    if (track != null && track.result == true)
                    {
                        result = "0000";
                        if(thread.smsList!=null)
                        {
                            current += thread.smsList.Count;
                            for(int ii=0;ii<thread.smsList.Count;ii++)
                            {
                                // One success event per message, e.g. an accepted thread of 3
                                // messages raises three (true, 1, 3) events.
                                OnSingleTransferSuccessEvent(true, 1, thread.smsList.Count);
                            }
                           
                        }
                        else
                        {
                            // An accepted thread without a message list raises a single (false, 0,
                            // 0) event.
                            OnSingleTransferSuccessEvent(false, 0, 0);
                        }
                    }
                    else
                    {
                        OnImportFailedEvent(10, thread);
                    }
                    // Raised after every thread as messages sent over the total in percent, e.g.
                    // 30 of 120 gives 25; failed threads leave current unchanged.
                    OnTransferProgressEvent(current / total * 100);
                }
            }
            catch (Exception e1)
            {
                for (int i = Math.Max(index - 1, 0); i < threads.Count; i++)
                {
                    OnImportFailedEvent(10, threads[i]);
                }
            }
            return result;
        }

        public override T Query<T>()
        {
            try
            {
                List<HttpThreadsEntity> httpthreadList = new List<HttpThreadsEntity>();
                int start = 0;
                // Requests 8 threads per page and follows the start value the phone returns until
                // it is -1.
                int count = 8;
                HttpThreadsRoot root;
                do
                {
                    int requestStart = start;
                    root = QueryList<HttpThreadsRoot>(null, requestStart, count);
                    // A null page or list ends paging early, and the threads gathered so far are
                    // still stored and returned.
                    if (root == null || root.list == null)
                    {
                        break;
                    }
                    // The next page starts where the phone says, not at start plus count.
                    start = root.start;
                    root.list.ForEach(p => httpthreadList.Add(p));
                } while (root.start != -1);
                // Data is assigned before the cast, so DistinctData can use it even if casting to
                // T fails; any exception yields default(T).
                this.Data = httpthreadList;
                return (T)Convert.ChangeType(httpthreadList, typeof(List<HttpThreadsEntity>));
            }
            catch (Exception e1)
            {
                return default(T);
            }
        }

        public override T QueryList<T>(string listId, int start, int count)
        {
            try
            {
                // A negative start or count returns default(T) without a request.
                if (start < 0 || count < 0)
                {
                    return default(T);
                }
                HttpPageRequestTrack track = new HttpPageRequestTrack() { start = start, count = count };
                string requestdata = JsonConvert.SerializeObject(track);
                if (string.IsNullOrEmpty(requestdata))
                {
                    return default(T);
                }
                string url;
                string result;
                // Tries the new list URL first; a reply of exactly "007" sets _isOldApp and
                // retries with the old URL, and the loop ends at the first reply that is not
                // "007". This method never clears _isOldApp, so later calls go straight to the old
                // URL.
                while (true)
                {
                    url = string.Format(_isOldApp ? AdHttpRequestURLManager.getInstance().requestSMSListURL : AdHttpRequestURLManager.getInstance().requestSMSListURL_New, this._requestIP);
                    // The timeout is 300,000 ms, five minutes, for each page.
                    result = RequestHttpData(url, 300000, "POST", requestdata, true);
                    if (!result.Equals("007"))
                    {
                        break;
                    }
                    else
                    {
                        _isOldApp = true;
                    }
                }

                // The old endpoint's reply is parsed directly, while the new endpoint's reply
                // first goes through GetJsonFile and the result is parsed as HttpThreadsRoot.
                return (T)Convert.ChangeType(JsonConvert.DeserializeObject<HttpThreadsRoot>(_isOldApp ? result : GetJsonFile(result)),
                    typeof(T));
            }
            catch (Exception e2)
            {
                return default(T);
            }
        }

        #region SMS attaMent

        public byte[] GetMsgAttachment(string partId)
        {
            byte[] data = null;
            try
            {
                // Downloads one attachment by part id with a 60-second timeout; any exception
                // leaves the result null.
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, this._requestIP, partId);
                data = RequestHttpByteData(url, 60000, "GET", "");
            }
            catch (Exception ex)
            {

            }
            return data;
        }

        public string UploadSMSAtta(object importSMSImg, out string fileName)
        {
            fileName = "";
            // Becomes "0000" only when the upload reply parses into an HttpDocumentModel; fileName
            // receives the part id once the file is ready.
            string result = "";
            try
            {
                HttpPartModel partModel = importSMSImg as HttpPartModel;
                if (partModel == null)
                    return "";
                // Needs either in-memory bytes or an existing local file at name.
                if (partModel._data == null && !File.Exists(partModel.name))
                    return "";
                List<ImportRequestEntity> requestEntitys = new List<ImportRequestEntity>();

                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestSMSUploadURL, this._requestIP);
                string id = "";

                // A missing id is generated and written back onto the model, so uploading the same
                // part again reuses it.
                if (string.IsNullOrEmpty(partModel.id))
                {
                    id = GenerateSessionIdCode(7);
                    partModel.id = id;
                }
                else
                {
                    id = partModel.id;
                }
                // The extension is derived from cl; if that gives nothing, the temp file has no
                // extension.
                string extensor = HttpTools.GetExtension(partModel.cl);
                string newPath = partModel.name;
                long fileSize = 0;
                if (!string.IsNullOrEmpty(extensor))
                {
                    extensor = "." + extensor;
                }

                // An existing file at name is uploaded in place and wins over _data; otherwise the
                // bytes go to a temp file named after the id, e.g. id abc1234 with extension jpg
                // becomes <temp>/abc1234.jpg.
                if (File.Exists(partModel.name))
                {
                    newPath = partModel.name;
                    FileInfo fileinfo = new FileInfo(newPath);
                    fileSize = fileinfo.Length;
                }
                else
                {
                    newPath = GetTempPath() + "/" + id + extensor;
                    fileSize = partModel._data.Length;
                    // FileMode.Create overwrites any earlier temp file with the same id.
                    using (FileStream fs = new FileStream(newPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        fs.Write(partModel._data, 0, (int)fileSize);
                    }

                }
                ImportRequestEntity entity = new ImportRequestEntity();
                entity.requestUrl = requestUrl;
                entity.ip = this._requestIP;
                entity.sourceUrl = newPath;
                fileName = id;
                string Isize = fileSize.ToString();
                entity.attributes.Add("fileType", "messageAttachMent");
                // The sessionId is a fresh code, separate from the id used as the file name.
                entity.attributes.Add("sessionId", GenerateSessionIdCode(7));
                entity.attributes.Add("fileName", RequestUrlEncode(id));
                entity.attributes.Add("size", Isize);
                requestEntitys.Add(entity);
                // ImportHttpData's reply is turned into a string and parsed; any non-null model
                // counts as success, and its contents are not checked further.
                if (JsonConvert.DeserializeObject<HttpDocumentModel>(
                    ImportHttpData(requestEntitys, 10).ToString()) != null)
                {
                    result = "0000";
                }
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion

        #region DefaultSMSApp

        public HttpDefaultSMSAppTrack IsDefaultSMSApp()
        {
            HttpDefaultSMSAppTrack result = null;
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSIsDefAppURL, this._requestIP);
                // Posts an empty body with a one-second timeout; returns null if the request or
                // parsing throws.
                result = JsonConvert.DeserializeObject<HttpDefaultSMSAppTrack>(RequestHttpData(url, 1000, "POST", "", true));
            }
            catch(Exception ex)
            {
            }
            return result;
        }

        public HttpSetDefaultSMSAppTrack SetDefaultSMSApp()
        {
            HttpSetDefaultSMSAppTrack result = null;
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSSetDefAppURL, this._requestIP);
                // Same pattern as IsDefaultSMSApp: empty body, one-second timeout, null on
                // exception.
                result = JsonConvert.DeserializeObject<HttpSetDefaultSMSAppTrack>(RequestHttpData(url, 1000, "POST", "", true));
            }
            catch(Exception ex)
            {
            }
            return result;
        }

        public HttpResetDefaultSMSAppTrack ResetDefaultSMSApp()
        {
            HttpResetDefaultSMSAppTrack result = null;
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSMSReDefAppURL, this._requestIP);
                // Same pattern with a two-second timeout; null on exception.
                result = JsonConvert.DeserializeObject<HttpResetDefaultSMSAppTrack>(RequestHttpData(url, 2000, "POST", "", true));
            }
            catch(Exception ex)
            {
            }
            return result;
        }

        private void DistinctData(List<HttpThreadsEntity> eventModel)
        {
            // Runs only while _isDistinct is set and clears it at once, so only one import is
            // deduplicated until the flag is set again.
            if (!_isDistinct) return;
            _isDistinct = false;
            if (this.Data is List<HttpThreadsEntity>)
            {
                List<HttpThreadsEntity> threadlist = this.Data as List<HttpThreadsEntity>;
                List<HttpThreadsEntity> list = null;
                foreach (HttpThreadsEntity item in threadlist)
                {
                    // Stops early once every incoming thread has been removed.
                    if (eventModel.Count == 0)
                    {
                        break;
                    }
                    // The predicate also mutates each candidate thread, removing duplicate
                    // messages and raising one success event per removal with the current thread
                    // count as the total. It then selects only threads whose list ended up empty.
                    list = eventModel.FindAll(a =>
                    {
                        bool isRemove = false;
                        if(item.smsList != null && a.smsList != null)
                        {
                            // The inner FindAll builds a separate list first, so removing from
                            // a.smsList inside this foreach does not disturb the loop.
                            foreach(HttpSMSModel m in a.smsList.FindAll(b =>
                            {
                                if(item.smsList.Find(c =>
                                {
                                    // A duplicate needs equal date and address and a non-null,
                                    // equal body, so messages with a null body are never removed.
                                    return c.date == b.date && c.address == b.address && ((c.body != null && b.body != null && c.body.Equals(b.body)));
                                })!=null)
                                {
                                    return true;
                                }
                                return false;
                            }))
                            {
                                a.smsList.Remove(m);
                                OnSingleTransferSuccessEvent(true, 1, eventModel.Count);
                            }
                            
                        }
                        if(a.smsList != null && a.smsList.Count==0)
                        {
                            return true;
                        }
                     
                        return isRemove;
                    });
                    // Selected threads are removed only after FindAll has finished scanning.
                    if (list != null)
                    {
                        foreach (HttpThreadsEntity item_d in list)
                        {
                            eventModel.Remove(item_d);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
