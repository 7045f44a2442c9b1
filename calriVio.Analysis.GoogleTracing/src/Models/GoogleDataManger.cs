/*
 * Queues analytics hits as complete GET URLs and sends them on background threads, keeping unsent
 * hits in a file between runs. CreateInstance builds the single instance: it creates the shared
 * static queue, then LoadDataFromFile moves hits saved by an earlier run into it and deletes the
 * file. SendMessageToGoogleAnalytics builds a URL on a new thread with WrapGoogleMessage and
 * enqueues it under lockQueue. It then either writes the queue to the data file (ukase) or starts
 * a sender thread that dequeues and requests each URL through SendMsgToGoogle until the queue is
 * empty. The AtomControl flag, checked and set under lockQueue, allows one sender at a time.
 */
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace calriVio.Analysis.GoogleTracing.Models
{
    public class GoogleDataManger
    {

        #region queue and threading
        private string _debugTestPath = "";
        private const int msgLimit = 10;
        private const double durationSecond = 10;

        private static volatile GoogleDataManger _instance = null;
        private static readonly object lockHelper = new object();
        private static readonly object lockQueue = new object();
        /// <summary>
        /// Ticks count 100 ns units, so dividing by 10,000 × 1,000 = 10,000,000 gives seconds;
        /// 25,000,000 ticks, for example, become 2.5.
        /// </summary>
        private double lastTime = DateTime.Now.Ticks / (10000 * 1000.0);
        private double currentTime;
        /// <summary>
        /// A plain Queue shared by threads. Enqueueing, the sender loop and the drain before
        /// serialising take lockQueue.
        /// </summary>
        private static Queue<string> _googleMsgQueue;

        /// <summary>
        /// A hit the sender has already dequeued but is still requesting is no longer counted, so
        /// this can report true before the last request finishes.
        /// </summary>
        public bool IsUpdateComplete
        {
            get
            {
                if (_googleMsgQueue == null || _googleMsgQueue.Count == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 0 means no sender thread is running and 1 means one is; SendMessageToGoogleAnalytics
        /// reads and changes it only while holding lockQueue.
        /// </summary>
        AtomControl atomControl = new AtomControl();
        /// <summary>
        /// Starts with an empty handler, so raising the event never meets a null delegate.
        /// </summary>
        public event Action<string> TestAction = new Action<string>(new Action<string>(delegate(string s) { }));

        private GoogleDataManger()
        {
            CreateFilePath();
        }

        /// <summary>
        /// Empty until LoadDataFromFile sets it to "data" under the application data folder.
        /// CreateInstance runs that before the instance exists, so SerializeMsgToFile finds it set.
        /// </summary>
        private static string seriPath = "";
        /// <summary>
        /// Must run after _googleMsgQueue is created, because it enqueues into it. If the file
        /// cannot be read, the error is logged and the file is still deleted below, so its contents
        /// are discarded.
        /// </summary>
        private static void LoadDataFromFile()
        {
            seriPath = Path.Combine(ApplicationTool.GetAPPDATAPath(), "data");
            BinarySerialize<List<string>> serial = new BinarySerialize<List<string>>();
            if (File.Exists(seriPath))
            {
                Queue<string> queue = null;
                try
                {
                    queue = new Queue<string>(serial.DeSerialize(seriPath));
                }
                catch (Exception ex)
                {
                    queue = null;
                    Trace.TraceWarning("google data serialize exception:" + ex.Message);
                }
                try
                {
                    if (queue != null)
                    {
                        if (queue.Count > 0)
                        {
                            // Hits keep the order they had in the file and are placed behind
                            // anything already queued.
                            while (queue.Count >= 1)
                            {
                                string msg = queue.Dequeue();
                                _googleMsgQueue.Enqueue(msg);
                            }
                        }
                    }
                    if (File.Exists(seriPath))
                        File.Delete(seriPath);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("google data dequeue exception:" + ex.Message);
                }
            }
        }
        public static GoogleDataManger CreateInstance()
        {
            // Order inside the lock: the queue is created, saved hits are loaded, and only then is
            // the volatile _instance assigned. A thread that sees a non-null instance therefore
            // finds the queue ready.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _googleMsgQueue = new Queue<string>();
                        LoadDataFromFile();
                        _instance = new GoogleDataManger();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Drains the whole queue. If a data file already exists, the drained hits are added to
        /// the hits already saved in it.
        /// </summary>
        private void SerializeMsgToFile()
        {
            // Hits are moved to a local queue under the lock, and the file work below runs outside
            // it, so threads that enqueue are not blocked by disk I/O.
            Queue<string> queue = new Queue<string>();
            lock (lockQueue)
            {
            while (true)
            {
                if (_googleMsgQueue == null || _googleMsgQueue.Count < 1)
                {
                    break;
                }
                string msg = _googleMsgQueue.Dequeue();
                queue.Enqueue(msg);
            }
            }
            BinarySerialize<List<string>> serial = new BinarySerialize<List<string>>();
            List<string> saved = new List<string>();
            // If reading the existing file fails, the error is logged and saved keeps only the
            // hits drained above.
            try
            {
                if (File.Exists(seriPath))
                    saved.AddRange(serial.DeSerialize(seriPath));
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("google data serialize exception:" + ex.Message);
            }
            // Saved hits come first and newly drained ones after, keeping the oldest first.
            saved.AddRange(queue);
            try
            {
                serial.Serialize(saved, seriPath);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Serialize google analyse exception:" + ex.Message);
            }
        }
        /// <summary>
        /// Returns at once, because all work runs on a new thread for each call. Hits from calls
        /// made close together can therefore enter the queue in either order. With ukase set, every
        /// queued hit goes to the data file instead of the network.
        /// </summary>
        public void SendMessageToGoogleAnalytics(Dictionary<string, string> parameters, bool ukase = false, bool isEvent = true)
        {
            new Thread(new ThreadStart(()=> {
                string msg = WrapGoogleMessage(parameters);
                if (string.IsNullOrEmpty(msg))
                {
                    return;
                }
                lock (lockQueue)
                {
                    _googleMsgQueue.Enqueue(msg);
                }
                currentTime = DateTime.Now.Ticks / (10000 * 1000.0);

                if (ukase)
                {
                    SerializeMsgToFile();
                }
                else
                {
                    // Lets only one sender thread run at a time. The check and the set are
                    // made together under lockQueue.
                    bool startSender;
                    lock (lockQueue)
                    {
                        startSender = atomControl.Control == 0;
                        atomControl.Control = 1;
                    }
                    // Example: two calls arrive together. The first sees 0, sets 1 and starts the
                    // sender; the second sees 1 and leaves its hit in the queue for that sender.
                    if (startSender)
                    {
                        new Thread(new ThreadStart(() =>
                        {
                            while (true)
                            {
                                string googleMsg;
                                lock (lockQueue)
                                {
                                    if (_googleMsgQueue.Count < 1)
                                    {
                                        // Reset under the same lock as the empty check, so a
                                        // hit enqueued later starts a new sender.
                                        atomControl.Control = 0;
                                        break;
                                    }
                                    googleMsg = _googleMsgQueue.Dequeue();
                                }
                                // The request runs outside the lock so new hits can be enqueued
                                // meanwhile. A failed request is logged by SendMsgToGoogle and the
                                // hit is not put back.
                                SendMsgToGoogle(googleMsg);
                            }
                        }))
                        { Name = "google-send-tracker" }.Start();
                    }
                }
            }))
            { Name = "SendMessageToGoogleAnalyticsThread" }.Start();
        }

        /// <summary>
        /// Where hits are sent: the "GoogleAnalyticsAddress" application setting, this machine by
        /// default.
        /// </summary>
        public static string CollectAddress { get; set; } = ConfigurationManager.AppSettings["GoogleAnalyticsAddress"] ?? "http://localhost/collect";

        public event GAOutPutHandle GAOutPutEvent;
        public delegate void GAOutPutHandle(string output);
        /// <summary>
        /// Parameter values are URL encoded. Dimensions are appended without encoding, so
        /// characters such as '&amp;', '=' or spaces in them change the query string.
        /// </summary>
        private string WrapGoogleMessage(Dictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CollectAddress + "?");

            CommonInfo common = CommonInfo.GetInstance();
            string t = @"event";
            string v = "1";
            string av = "1.0.0";
            if (!string.IsNullOrEmpty(common.UA_APP_VERSION))
            {
                av = common.UA_APP_VERSION;
            }
            // The common fields are read from CommonInfo when the worker thread builds the hit,
            // not when SendMessageToGoogleAnalytics is called.
            string parm_url = string.Format(@"v={0}&an={1}&tid={2}&av={3}&cid={4}&t={5}&ua={6}&ul={7}", v, common.UA_APP_NAME,
                common.TID, av, common.UA_APP_ID, t, common.UserAgent, SoftwareInfo.CurrentLang);

            sb.Append(parm_url);

            // cd1 to cd3 are added only for a non-null dictionary. cd2 is always written and can
            // be "None", while cd1 and cd3 are skipped when their SoftwareInfo values are empty.
            if (parameters != null)
            {
                if (!String.IsNullOrEmpty(SoftwareInfo.ProductDetailName))
                {
                    sb.Append("&");
                    sb.Append("cd1");
                    sb.Append("=");
                    sb.Append(SoftwareInfo.ProductDetailName);
                }

                sb.Append("&");
                sb.Append("cd2");
                sb.Append("=");
                // A category other than None in WindowcurrCategoryEnum wins. Example:
                // Device_Connect there gives "cd2=Device Connect", whatever CurrCategoryEnum
                // holds.
                if(TracingUserAction.getInstence().WindowcurrCategoryEnum != CategoryEnum.None)
                {
                    sb.Append(TracingUserAction.getInstence().WindowcurrCategoryEnum.ToString().Replace("_", " "));
                }
                else
                {
                    sb.Append(TracingUserAction.getInstence().CurrCategoryEnum.ToString().Replace("_", " "));
                }

                if (!String.IsNullOrEmpty(SoftwareInfo.VersionGANumber))
                {
                    sb.Append("&");
                    sb.Append("cd3");
                    sb.Append("=");
                    sb.Append(SoftwareInfo.VersionGANumber);
                }

            }

            // Runs outside the null check above, so it checks for null itself.
            if (parameters != null)
            foreach (string key in parameters.Keys)
            {
                sb.Append("&");
                sb.Append(key);
                sb.Append("=");
                // Uri.EscapeDataString turns "Device Connect" into "Device%20Connect", and a null
                // value becomes an empty one.
                sb.Append(Uri.EscapeDataString(parameters[key] ?? ""));
            }

            return sb.ToString();
        }
        /// <summary>
        /// Builds a URL from the given pairs alone, with none of the common fields
        /// WrapGoogleMessage adds; a null dictionary throws.
        /// </summary>
        private string WrapGoogleExceptionMessage(Dictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CollectAddress + "?");
            foreach (string key in parameters.Keys)
            {
                sb.Append("&");
                sb.Append(key);
                sb.Append("=");
                sb.Append(parameters[key]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Passes the URL to NetClient.DownloadString and ignores the response. Exceptions are
        /// logged as warnings and never leave this method, so the sender loop keeps running. The
        /// client is disposed in every case.
        /// </summary>
        public void SendMsgToGoogle(string googleMsgCell)
        {
            if (string.IsNullOrEmpty(googleMsgCell))
            {
                return;
            }
            NetClient client = null;
            try
            {
                client = new NetClient();
                client.DownloadString(googleMsgCell);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Request google analyse exception:" + ex.Message);
            }
            finally
            {
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }
        #endregion

        #region trace
        private void CreateFilePath()
        {
        }
        private void DebugTest(string s)
        {
        }

        /// <summary>
        /// 1048576 bytes is 1 MiB; a larger file at _debugTestPath triggers CreateFilePath.
        /// </summary>
        private void TestFileSize()
        {
            if (File.Exists(_debugTestPath) && new FileInfo(_debugTestPath).Length > 1048576)
            {
                CreateFilePath();
            }
        }
        /// <summary>
        /// Keys and values are written as they appear in the URL, without decoding.
        /// </summary>
        private string GetWriteLineData(string url)
        {
            string head = "params\n{\nurl = " + url;
            string tail = "\n}\n";
            string rows = "";
            Dictionary<string, string> pairs = GetQueryString(url);
            rows += head;
            foreach (KeyValuePair<string, string> p in pairs)
            {
                rows += p.Key + " = " + p.Value + "\n";
            }
            rows += tail;
            return rows;
        }
        #endregion
        /// <summary>
        /// convert url-encoded query string to dictionary
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns>dictionary value</returns>
        public Dictionary<string, string> GetQueryString(string queryString)
        {
            Dictionary<string, string> retValue = new Dictionary<string, string>();
            // Characters before the first '?' are skipped; a string with no '?' gives an empty
            // dictionary, and so does an empty string.
            bool inQuery = false;
            string key = "";
            string value = "";
            bool isKey = true;
            for (int i = 0; i < queryString.Length; i++)
            {
                char c = queryString[i];

                if (inQuery)
                {
                    if (c == '=')
                    {
                        isKey = false;
                        // An '=' as the last character still stores its key, with an empty value.
                        // While a value is being read, further '=' characters are dropped rather
                        // than kept.
                        if (i == queryString.Length - 1 && !retValue.ContainsKey(key))
                            retValue.Add(key, value);
                    }
                    else if (c == '&')
                    {
                        // The first occurrence of a key wins. Example: "u?a=1&b=&a=2&c" gives a =
                        // "1", b = "" and c = "". Values are not percent-decoded, so "%20" stays
                        // "%20".
                        if (!retValue.ContainsKey(key))
                            retValue.Add(key, value);
                        key = "";
                        value = "";
                        isKey = true;
                    }
                    else
                    {
                        if (isKey)
                        {
                            key += c;
                        }
                        else
                        {
                            value += c;
                        }
                        // The last pair has no '&' after it, so it is stored here when its final
                        // character is read.
                        if (i == queryString.Length - 1)
                        {
                            if (!retValue.ContainsKey(key))
                                retValue.Add(key, value);
                            key = "";
                            value = "";
                        }
                    }
                }
                else if (c == '?')
                {
                    inQuery = true;
                }
            }

            return retValue;
        }
    }
}
