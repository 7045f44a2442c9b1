/*
 * Reads the phone's calendars and events through a MobieSyncBase sync session, turns the replies
 * into calendar, event, alarm and repeat-rule objects, and turns objects back into change
 * messages. Reads fill a shared cache, AllCalendarsDic. The first reply of a query session gives
 * one entry per calendar. GetEventData then drains the later replies, filing each event under
 * every calendar it names and copying each alarm or repeat record into every cached event.
 * ConvertDictionaryToEventCalenders flattens the cache into CalendarEvent objects. Writes open an
 * insert or delete session, build a five-element list with PrepareCalendarPlist, send it as plist
 * XML and end the session. devicePod must be set before reading, and the public isSkip flag
 * cancels one insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using calriVio.Utilities.Plist;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.CommonEnum;

namespace calriVio.Core.iPhoneData.Parsers.Information.Service
{
    /// <summary>
    /// Every query and change method works through the single sync helper created in the
    /// constructor and through the calendar cache, so an instance carries state from one call to
    /// the next.
    /// </summary>
    public class Service_Calendar : IServiceCalendar, ICalendarBase
    {
        /// <summary>
        /// Raised with an event's Summary as each event is converted for sending, which lets a
        /// caller follow insert progress.
        /// </summary>
        public delegate void AddCalendarHandler(string message);
        /// <summary>
        /// isFail is true when the device did not accept the batch or nothing could be prepared,
        /// and false when the item was dropped because isSkip was set.
        /// </summary>
        public delegate void FailOrSkipHandler(CalendarEvent item, bool isFail);

        #region 属性和字段定义

        /// <summary>
        /// Cancel flag set from outside. Whichever of InsertCalendars or
        /// ConvertCalendarEventToDictionary sees it first acts on it and resets it to false, so one
        /// set cancels one operation.
        /// </summary>
        public bool isSkip = false;

        //所有日历字典信息(可保存日历事件的大部分信息)
        private Dictionary<string, object> AllCalendarsDic = new Dictionary<string, object>();

        /// <summary>
        /// Device behind devicePod; its DeviceInfo supplies the time-zone offset added to event
        /// times when they are read.
        /// </summary>
        IPod _ipod;

        //所有日历值的key值列表
        private List<string> CalendarKeys = new List<string>();

        /// <summary>
        /// Created once in the constructor and given the device through devicePod or
        /// OpenCalendarService; every session, send and reply goes through it.
        /// </summary>
        MobieSyncBase mobieSyncInstence;

        #endregion

        #region 常量

        /// <summary>
        /// Record field whose value names the record's kind. GetEventData uses it to tell events
        /// from alarm and repeat records, and outgoing records carry it too.
        /// </summary>
        public const string CALENDARS_ENTITY_NAME = "com.apple.syncservices.RecordEntityName";
        public const string DOMAIN_CALENDAR = "com.apple.calendars.Calendar";
        public const string DOMAIN_CALENDARS_EVENT = "com.apple.calendars.Event";
        public const string DOMAIN_CALENDARS_DISPLAYALARM = "com.apple.calendars.DisplayAlarm";
        public const string DOMAIN_CALENDARS_RECURRENCE = "com.apple.calendars.Recurrence";
        /// <summary>
        /// Record field holding the list of calendar keys an event belongs to.
        /// </summary>
        public const string ITEM_CALENDAR_KEY = "calendar";
        /// <summary>
        /// Record field holding the list of event keys an alarm or repeat rule belongs to.
        /// </summary>
        public const string ITEM_OWNER_KEY = "owner";

        #endregion

        #region 构造函数

        /// <summary>
        /// Only creates the sync helper; no device is attached until devicePod is set or
        /// OpenCalendarService runs.
        /// </summary>
        public Service_Calendar()
        {
            mobieSyncInstence = new MobieSyncBase();
        }

        #endregion

        #region 事件处理

        //日历事件添加失败或跳过
        public event FailOrSkipHandler FailOrSkipEvent;
        //增加日历事件
        public event AddCalendarHandler AddCalendarEvent;

        #endregion

        #region ICalendarBase接口实现

        public object getCalendarObject()
        {
            // Returns this instance itself, so a caller holding only the interface can reach the
            // full object.
            return this;
        }

        public bool CheckCalendarValid()
        {
            // Returns the sync helper's IsICloudOpen result for the calendars service unchanged.
            return this.mobieSyncInstence.IsICloudOpen(ServiceType.Calendars);
        }

        public bool InsertCalendars(List<CalendarEvent> calendars)
        {
            // Null or empty input returns false without opening a session or raising any event.
            if (calendars == null || calendars.Count == 0)
            {
                return false;
            }

            //取消操作
            if (isSkip)
            {
                // A pending cancel consumes the flag and reports every item as skipped (isFail
                // false) before any session is opened.
                isSkip = false;

                foreach (CalendarEvent item in calendars)
                {
                    if (FailOrSkipEvent != null)
                    {
                        FailOrSkipEvent(item, false);
                    }
                }

                return false;
            }

            List<object> send = null, recv = null;
            string SendXml = "";

            // Every event is stamped as an event record and placed in the calendar of the first
            // item, so a batch lands in one calendar: three events with DomainKeys A, B and A all
            // get CalendarBelong = [A].
            for (int i = 0; i < calendars.Count; i++)
            {
                calendars[i].RecordEntityName = DOMAIN_CALENDARS_EVENT;
                calendars[i].CalendarBelong = new List<string>();
                calendars[i].CalendarBelong.Add(calendars[0].DomainKey);
            }

            // Opens an insert session for the calendars domain; EndSession below closes it once
            // the reply has been read.
            this.mobieSyncInstence.InsertSession(ServiceParameter.CalendarsDomain, ServiceParameter.CalendarsAnchor);

            // ConvertCalendarEventToDictionary keys the records "1", "2", and so on in list order
            // and overwrites each item's Key with that number.
            send = this.PrepareCalendarPlist(calendars, InformationOperationType.Insert);

            if (send == null || send.Count == 0)
            {
                foreach (var model in calendars)
                {
                    if (FailOrSkipEvent != null)
                    {
                        FailOrSkipEvent(model, true);
                    }
                }

                return false;
            }

            // InsertLineBreaks is a static writer setting, so the value set here stays in effect
            // for later writes as well.
            PListReadWrite.InsertLineBreaks = true;
            SendXml = PListReadWrite.writeXml(send);
            recv = mobieSyncInstence.SendMessageGetReply(SendXml, true);

            // The session is ended before the reply is inspected; the check below only reads the
            // returned list.
            mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);

            bool isSucceed = false;
            // Only the first dictionary in the reply is examined. The batch counts as accepted
            // when it holds key "1", the temporary key of the first inserted event, and every item
            // is judged by that one result.
            if (recv != null && recv.Count > 0)
            {
                foreach (var item in recv)
                {
                    if (item is Dictionary<string, object>)
                    {
                        var dict = item as Dictionary<string, object>;

                        //变通写法
                        if (!dict.ContainsKey("1"))
                        {
                            break;
                        }

                        isSucceed = true;
                        break; //循环只是一次
                    }
                }
            }

            // On failure every item of the batch is reported with isFail true; there is no
            // per-item result.
            if (!isSucceed)
            {
                foreach (var model in calendars)
                {
                    if (FailOrSkipEvent != null)
                    {
                        FailOrSkipEvent(model, true);
                    }
                }
            }

            return isSucceed;
        }

        public bool QueryCalendarKeys()
        {
            try
            {
                // The reply returned by StartQuerySession is replaced by the next message read,
                // and only the keys of that later reply are kept.
                List<object> recv = this.mobieSyncInstence.StartQuerySession(ServiceParameter.CalendarsDomain);

                recv = this.mobieSyncInstence.SendMessageGetReply(this.mobieSyncInstence.mobieSync.SendMsg, true);

                // A ready-to-receive marker means no record batch followed, so CalendarKeys keeps
                // its previous contents. An empty reply list makes recv[0] throw, and the catch
                // turns that into false.
                if (recv != null && recv[0].ToString().Trim() != "SDMessageDeviceReadyToReceiveChanges")
                {
                    Dictionary<string, object> r_dictionary = this.mobieSyncInstence.GetDictionaryFromReply(recv);
                    if (r_dictionary != null && r_dictionary.Any())
                    {
                        // CalendarKeys is replaced only when the reply has entries, so an empty
                        // reply leaves keys from an earlier call in place.
                        CalendarKeys = r_dictionary.Keys.ToList();
                    }
                }
            }
            catch
            {
                // Any exception yields false, and the finally still ends the session. True means
                // only that nothing threw, not that keys were found.
                return false;
            }
            finally
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
            }

            return true;
        }

        public bool DeleteAllCalendars()
        {
            // With no keys from QueryCalendarKeys, nothing is sent and the method still returns
            // true.
            if (CalendarKeys.Any())
            {
                try
                {
                    this.mobieSyncInstence.DeleteSession(ServiceParameter.CalendarsDomain, ServiceParameter.CalendarsAnchor);

                    // Builds the same message shape as a Delete in PrepareCalendarPlist: command,
                    // domain, key map, false, then the marker string.
                    List<object> send = new List<object>();
                    send.Add("SDMessageProcessChanges");
                    send.Add(ServiceParameter.CalendarsDomain);

                    object temp = null;
                    Dictionary<string, object> target = new Dictionary<string, object>();
                    foreach (var key in CalendarKeys)
                    {
                        // Each key maps to the marker string instead of a record. Duplicates
                        // cannot occur because the keys came from a dictionary.
                        target.Add(key, "___EmptyParameterString___");
                    }
                    temp = target;
                    send.Add(temp);
                    send.Add(false);
                    send.Add("___EmptyParameterString___");

                    string SendXml = PListReadWrite.writeXml(send);
                    // The reply is read but not checked, so only an exception makes the result
                    // false. CalendarKeys is not cleared afterwards.
                    List<object> recv = this.mobieSyncInstence.SendMessageGetReply(SendXml, true);
                }
                catch
                {
                    return false;
                }
                finally
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
                }
            }

            return true;
        }

        //编辑日历事件
        public bool ModifyCalendars(List<CalendarEvent> calendars, List<CalendarEvent> AllCalendars)
        {
            // Only calendars[0] is used. It must exist and its Key must match an entry of
            // AllCalendars, otherwise indexing editCalendarEvents[0] throws.
            if (AllCalendars == null)
            {
                return false;
            }

            string SendXml = "";
            List<CalendarEvent> editCalendarEvents = new List<CalendarEvent>();

            editCalendarEvents = AllCalendars.Where(ca => ca.Key == calendars[0].Key).ToList();
            // Copies the six editable fields onto the stored copy, so the record that is sent
            // keeps the stored calendar membership, alarms and repeat rule.
            editCalendarEvents[0].Summary = calendars[0].Summary;
            editCalendarEvents[0].Description = calendars[0].Description;
            editCalendarEvents[0].Url = calendars[0].Url;
            editCalendarEvents[0].Location = calendars[0].Location;
            editCalendarEvents[0].TimeStarted = calendars[0].TimeStarted;
            editCalendarEvents[0].TimeEnded = calendars[0].TimeEnded;

            mobieSyncInstence.InsertSession(ServiceParameter.CalendarsDomain, ServiceParameter.CalendarsAnchor);
            // Modify sends the events under their existing Keys instead of new numbered ones.
            List<object> send = this.PrepareCalendarPlist(editCalendarEvents, InformationOperationType.Modify);

            PListReadWrite.InsertLineBreaks = true;
            SendXml = PListReadWrite.writeXml(send);
            List<object> recv = mobieSyncInstence.SendMessageGetReply(SendXml, true);

            mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);

            // Returns true whatever the device replied.
            return true;
        }

        //删除日历事件
        public bool DeleteCalendars(List<CalendarEvent> calendars)
        {
            string SendXml = "";
            List<object> send = new List<object>();

            mobieSyncInstence.InsertSession(ServiceParameter.CalendarsDomain, ServiceParameter.CalendarsAnchor);

            try
            {
                // Each event Key maps to the marker string, and a Key that appears twice makes
                // Dictionary.Add throw. InsertLineBreaks is not set here, so the value last set
                // elsewhere is used.
                send = this.PrepareCalendarPlist(calendars, InformationOperationType.Delete);

                SendXml = PListReadWrite.writeXml(send);
                List<object> recv = mobieSyncInstence.SendMessageGetReply(SendXml, true);
            }
            finally
            {
                mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
            }

            // Returns true whatever the device replied.
            return true;
        }

        public int QueryCalendarsCount()
        {
            int count = 0;

            List<object> recv = this.mobieSyncInstence.StartQuerySession(ServiceParameter.CalendarsDomain);

            if (recv != null)
            {
                foreach (var item in recv)
                {
                    if (typeof(Dictionary<string, object>).IsAssignableFrom(item.GetType()))
                    {
                        Dictionary<string, object> dic = (Dictionary<string, object>)item;
                    }
                }
            }

            //read calendardomain
            recv = this.mobieSyncInstence.SendMessageGetReply(this.mobieSyncInstence.mobieSync.SendMsg, true);

            if (recv != null && recv[0].ToString().Trim() != "SDMessageDeviceReadyToReceiveChanges")
            {
                Dictionary<string, object> r_dictionary = this.mobieSyncInstence.GetDictionaryFromReply(recv);
                if (r_dictionary != null)
                {
                    // The count is the number of record entries in the single reply read after the
                    // session opened. For example, a reply dictionary with 12 keys gives 12, while
                    // a null reply or the ready-to-receive marker gives 0.
                    count = r_dictionary.Count;
                }
                else
                {
                    count = 0;
                }
            }
            else
            {
                count = 0;
            }

            this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);

            return count;
        }

        public List<CalendarDomainEvent> QueryCalendarTypes()
        {
            List<object> recv = null;

            if (AllCalendarsDic != null && AllCalendarsDic.Keys.Count > 0)
            {
                // Clears the cache first, so calendars and event records from an earlier read are
                // dropped before GetCalendarDomains refills it.
                AllCalendarsDic.Clear();
            }

            try
            {
                // The opening reply of a query session is what GetCalendarDomains parses into
                // calendar entries; no further message is read here.
                recv = this.mobieSyncInstence.StartQuerySession(ServiceParameter.CalendarsDomain);
            }
            catch (Exception ex)
            {
                recv = null;
                Trace.TraceInformation("start query session exception：" + ex.Message);
            }
            finally
            {
                // The session is ended at once, because parsing below works only on the reply
                // already received. After an exception recv stays null and the method returns
                // null.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
                }
            }

            return GetCalendarDomains(recv);
        }

        /// <summary>
        /// 内部ID转换为索引号
        /// 3/12002 的形式
        /// </summary>
        private int ConvertKeyIDToIndex(string key)
        {
            int result = 0;

            if (!string.IsNullOrEmpty(key))
            {
                //case： 3/12002
                if (key.Contains('/'))
                {
                    // Returns the number after the first slash: "3/12002" gives 12002. A key
                    // without a slash, or with a tail that is not an integer such as "3/12/5",
                    // gives 0 and only writes a trace line.
                    string resultStr = key.Substring(key.IndexOf('/') + 1);
                    try
                    {
                        result = Convert.ToInt32(resultStr);
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("CalenderKeyID To Int32 error ,KeyID:" + key + "ErrorMessage:" + ex.Message);
                    }
                }
                else
                {
                    Trace.TraceInformation("CalenderKeyID Not Contains \"/\",KeyID:" + key);
                }
            }

            return result;
        }

        public List<CalendarEvent> QueryCalendar()
        {
            List<CalendarEvent> calendars = null;
            List<object> recv = null;

            // Calendar entries must be cached before events are read, because GetEventData files
            // events only under calendar keys already in the cache. QueryCalendarTypes clears the
            // cache first, so event records from earlier calls are not returned again.
            this.QueryCalendarTypes();

            Trace.TraceInformation("Open calendar mobile sync service.");

            try
            {
                // A second query session is opened. Its opening reply is only checked for null,
                // since calendar entries come from the cache; GetEventData reads the messages that
                // follow.
                recv = this.mobieSyncInstence.StartQuerySession(ServiceParameter.CalendarsDomain);
            }
            catch (Exception ex)
            {
                recv = null;
                Trace.TraceInformation("start query session exception：" + ex.Message);
            }

            // When the session fails to start, it is ended, the mobile sync connection is closed,
            // and null is returned instead of an empty list.
            if (recv == null || AllCalendarsDic == null)
            {
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
                    this.mobieSyncInstence.CloseMobileSync();
                }

                Trace.TraceInformation("Caldner StartQuerySession method return null.");

                return null;
            }

            // Reads every remaining reply until the device sends the ready-to-receive marker or a
            // read returns null.
            GetEventData();

            Trace.TraceInformation("Read calendar messge end. close session!");

            if (mobieSyncInstence.mobieSync.MobileSyncStatus)
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
            }

            try
            {
                // A cast failure during conversion leaves calendars null, so callers get null
                // rather than a partial list.
                calendars = ConvertDictionaryToEventCalenders(this.AllCalendarsDic);
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Convert calendar dictionary exception:" + ex.Message);
            }

            return calendars;
        }

        #endregion


        public IPod devicePod
        {
            get
            {
                return _ipod;
            }
            set
            {
                _ipod = value;

                // Passes the device on to the sync helper so later sessions use it. It must be set
                // before events are converted, because their times take its offset.
                this.mobieSyncInstence.ipod = _ipod;
            }
        }



        public List<object> PrepareCalendarPlist(List<CalendarEvent> calendarEvents, InformationOperationType operationType)
        {
            // Always five elements: command name, calendars domain, the record map (null for
            // Query), false, and the marker string.
            List<object> send = new List<object>();

            send.Add("SDMessageProcessChanges");
            send.Add(ServiceParameter.CalendarsDomain);

            object temp = null;
            switch (operationType)
            {
                case InformationOperationType.Insert:
                    // Insert gives the records new numbered keys; Modify keeps each event's Key.
                    temp = this.ConvertCalendarEventToDictionary(calendarEvents, false);
                    break;
                case InformationOperationType.Modify:
                    temp = this.ConvertCalendarEventToDictionary(calendarEvents, true);
                    break;
                case InformationOperationType.Delete:
                    // Delete sends no fields: each event Key simply maps to the marker string.
                    Dictionary<string, object> target = new Dictionary<string, object>();
                    foreach (var calendar in calendarEvents)
                    {
                        target.Add(calendar.Key, "___EmptyParameterString___");
                    }
                    temp = target;
                    break;
                case InformationOperationType.Query:
                    break;
            }
            send.Add(temp);
            send.Add(false);
            send.Add("___EmptyParameterString___");

            return send;
        }



        #region 转换Dictionary至对象
        /// <summary>
        /// 将Dictionary转换为事件对象集合
        /// </summary>
        ///<param name="calendarConverted"></param>
        public List<CalendarEvent> ConvertDictionaryToEventCalenders(Dictionary<string, object> calendarConverted)
        {
            List<CalendarEvent> iCalenders = new List<CalendarEvent>();
            // A null source gives an empty list, never null.
            if (calendarConverted == null)
            {
                Trace.TraceInformation("Convert calendar failed,source is null.");
                return iCalenders;
            }
            CalendarEvent iCalendar;
            // Each cache entry is one calendar. Its key is the calendar's record key; its value
            // holds the calendar record under DOMAIN_CALENDAR and, once events are read, an event
            // map under DOMAIN_CALENDARS_EVENT.
            foreach (var domainCalendar in calendarConverted)
            {
                if (domainCalendar.Value == null)
                {
                    continue;
                }

                // Counts trace lines for event values that are not dictionaries. It is reset for
                // each calendar, so at most three are logged per calendar.
                int index = 0;

                //Domain名称
                string parentDomain = domainCalendar.Key;

                // Assumes every non-null cache value is a dictionary; GetCalendarDomains and
                // GetEventData store only dictionaries here.
                var dicyear = (Dictionary<string, object>)domainCalendar.Value;

                if (dicyear.ContainsKey(Service_Calendar.DOMAIN_CALENDARS_EVENT))
                {
                    Dictionary<string, object> dicEvent = (Dictionary<string, object>)dicyear[Service_Calendar.DOMAIN_CALENDARS_EVENT];
                    // A calendar with an empty or null event map yields no events. For a null map,
                    // the keys of that calendar entry are traced.
                    if (dicEvent == null || dicEvent.Count == 0)
                    {
                        //解析到不为事件域的数据时居然有个空的事件域
                        if (dicEvent == null)
                        {
                            foreach (var item in dicyear.Keys)
                            {
                                Trace.TraceInformation("Calendar event key:" + item);
                            }
                        }

                        continue;
                    }

                    foreach (var event_each in dicEvent)
                    {
                        iCalendar = new CalendarEvent();

                        // Key is the event's record key and DomainKey the calendar it was filed
                        // under. An event listed in two calendars becomes two objects with the
                        // same Key.
                        iCalendar.Key = event_each.Key;
                        iCalendar.DomainKey = parentDomain;

                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        // A value that is not a dictionary still yields an event holding only Key
                        // and DomainKey.
                        if (event_each.Value != null && event_each.Value is Dictionary<string, object>)
                        {
                            dic = (Dictionary<string, object>)event_each.Value;

                            // The casts below expect the device's types (string, DateTime, list,
                            // dictionary). A mismatch throws out of this method, and the callers
                            // catch and trace it.
                            foreach (var key in dic.Keys)
                            {
                                if (key == null)
                                {
                                    continue;
                                }

                                switch (key)
                                {
                                    case "description":
                                        iCalendar.Description = dic[key] != null ? (string)dic[key] : "";
                                        break;
                                    case "url":
                                        iCalendar.Url = dic[key] != null ? (string)dic[key] : "";
                                        break;
                                    case "start date":
                                        // TimeStarted_UTC keeps the device value and TimeStarted
                                        // gets the device offset in seconds added: with an offset
                                        // of 28800, 01:00 becomes 09:00. A null value becomes
                                        // DateTime.Now before the shift.
                                        iCalendar.TimeStarted = dic[key] != null ? (DateTime)dic[key] : DateTime.Now;
                                        iCalendar.TimeStarted_UTC = iCalendar.TimeStarted;
                                        //转换为时间本地时间
                                        iCalendar.TimeStarted = iCalendar.TimeStarted.AddSeconds(devicePod.DeviceInfo.TimeZoneOffsetFromUTC);
                                        break;
                                    case Service_Calendar.CALENDARS_ENTITY_NAME:
                                        iCalendar.RecordEntityName = dic[key] != null ? (string)dic[key] : "";
                                        break;
                                    case "summary":
                                        iCalendar.Summary = dic[key] != null ? (string)dic[key] : "";
                                        break;
                                    case "location":
                                        iCalendar.Location = dic[key] != null ? (string)dic[key] : "";
                                        break;
                                    case "end date":
                                        // Same handling as the start date: the raw value goes to
                                        // TimeEnded_UTC and the shifted value to TimeEnded.
                                        iCalendar.TimeEnded = dic[key] != null ? (DateTime)dic[key] : DateTime.Now;
                                        iCalendar.TimeEnded_UTC = iCalendar.TimeEnded;
                                        iCalendar.TimeEnded = iCalendar.TimeEnded.AddSeconds(devicePod.DeviceInfo.TimeZoneOffsetFromUTC);
                                        break;
                                    case ITEM_CALENDAR_KEY:
                                        List<object> calendarBelongs = dic[key] != null ? (List<object>)dic[key] : null;
                                        // Inside this switch, continue moves on to the event's
                                        // next field.
                                        if (calendarBelongs == null)
                                        {
                                            continue;
                                        }

                                        // Every calendar entry must be a string, or the foreach
                                        // cast throws.
                                        foreach (string calendarBelong in calendarBelongs)
                                        {
                                            iCalendar.CalendarBelong.Add(calendarBelong);
                                        }
                                        break;
                                    case Service_Calendar.DOMAIN_CALENDARS_DISPLAYALARM:
                                        Dictionary<string, object> dicalarm = dic[key] != null ? (Dictionary<string, object>)dic[key] : null;
                                        if (dicalarm == null)
                                        {
                                            continue;
                                        }

                                        List<DisplayAlarm> Alarms = ConvertDictionaryToAlarm(dicalarm);

                                        if (Alarms == null)
                                        {
                                            continue;
                                        }

                                        // GetEventData copies every alarm record into every cached
                                        // event, so only alarms whose owner list names this event
                                        // are kept.
                                        iCalendar.Alarms = Alarms.FindAll(p => p.Owner.Contains(event_each.Key));
                                        break;
                                    case Service_Calendar.DOMAIN_CALENDARS_RECURRENCE:
                                        // A Recurrent is assigned before the null check, so a null
                                        // value still leaves an empty rule instead of null.
                                        iCalendar.Recurrence = new Recurrent();
                                        Dictionary<string, object> dicure = dic[key] != null ? (Dictionary<string, object>)dic[key] : null;
                                        if (dicure == null)
                                        {
                                            continue;
                                        }

                                        // Only the repeat records whose owner list names this
                                        // event are merged by ConvertDictionaryToRecurrent.
                                        Dictionary<string, object> owned = dicure.Where(p => IsOwnedBy(p.Value, event_each.Key)).ToDictionary(p => p.Key, p => p.Value);
                                        iCalendar.Recurrence = owned.Count > 0 ? ConvertDictionaryToRecurrent(owned) : null;
                                        break;
                                    case "all day":
                                        bool temp;
                                        // Parses the value's text. A boxed true prints as "True"
                                        // and parses; anything else, or null, leaves AllDay false.
                                        Boolean.TryParse(dic[key]?.ToString(), out temp);
                                        iCalendar.AllDay = temp;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // The event is still added below, with only its keys set.
                            if (event_each.Value != null && index < 3)
                            {
                                Trace.TraceInformation("Convert calendar data error:" + event_each.Value.GetType().FullName);
                                index++;
                            }
                        }

                        iCalenders.Add(iCalendar);
                    }
                }
            }

            return iCalenders;
        }
        #endregion

        #region 转换对象至Dictionary
        /// <summary>
        /// 将Calender转换为Dictionary
        /// </summary>
        /// <param name="calendarEvents">Calender数组</param>
        public Dictionary<string, object> ConvertCalendarEventToDictionary(List<CalendarEvent> calendarEvents, bool isEdit)
        {
            // Maps each record key to its record, so keys must be unique within one call.
            Dictionary<string, object> dicEvent = new Dictionary<string, object>();

            int i = 0;
            foreach (var model in calendarEvents)
            {
                // i counts from 1 and is raised before the cancel check, so insert keys run "1",
                // "2", and so on, matching list position.
                i++;
                //取消操作
                if (isSkip)
                {
                    // A cancel stops the loop and returns the records built so far; the remaining
                    // events are left out of the message.
                    isSkip = false;

                    break;
                }

                if (this.AddCalendarEvent != null)
                {
                    this.AddCalendarEvent(model.Summary);
                }

                Dictionary<string, object> eventRecord = new Dictionary<string, object>();

                // Empty text fields are left out of the record. On insert both dates are written as
                // the model holds them; on edit the device offset added on read is taken off.
                if (!string.IsNullOrEmpty(model.Description))
                {
                    eventRecord.Add("description", model.Description);
                }

                if (!string.IsNullOrEmpty(model.Url))
                {
                    eventRecord.Add("url", model.Url);
                }

                eventRecord.Add("start date", isEdit ? model.TimeStarted.AddSeconds(-devicePod.DeviceInfo.TimeZoneOffsetFromUTC) : model.TimeStarted);

                if (!string.IsNullOrEmpty(model.RecordEntityName))
                {
                    eventRecord.Add(CALENDARS_ENTITY_NAME, model.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(model.Summary))
                {
                    eventRecord.Add("summary", model.Summary);
                }

                if (!string.IsNullOrEmpty(model.Location))
                {
                    eventRecord.Add("location", model.Location);
                }

                eventRecord.Add("end date", isEdit ? model.TimeEnded.AddSeconds(-devicePod.DeviceInfo.TimeZoneOffsetFromUTC) : model.TimeEnded);

                //存储日历  calendar
                if (model.CalendarBelong.Count > 0)
                {
                    // Only the first calendar is written, so after writing an event belongs to one
                    // calendar.
                    List<object> calendarKeys = new List<object>();
                    calendarKeys.Add(model.CalendarBelong[0]);
                    eventRecord.Add(ITEM_CALENDAR_KEY, calendarKeys);
                }

                if (model.Alarms.Count > 0)
                {
                    // Alarm records nest under the alarm domain name inside the event record, the
                    // same layout ConvertDictionaryToEventCalenders reads back.
                    Dictionary<string, object> alarm = ConvertAlarmsToDictionary(model.Alarms);
                    eventRecord.Add(DOMAIN_CALENDARS_DISPLAYALARM, alarm);
                }

                if (model.Recurrence != null)
                {
                    Dictionary<string, object> recurr = ConvertRecurrentToDictionary(model.Recurrence);
                    eventRecord.Add(DOMAIN_CALENDARS_RECURRENCE, recurr);
                }

                if (isEdit)
                {
                    // An edit keeps the event's Key. An insert overwrites model.Key with its
                    // numbered key, so after an insert the caller's objects hold "1", "2", and so
                    // on.
                    dicEvent.Add(model.Key, eventRecord);
                }
                else
                {
                    model.Key = i.ToString();
                    dicEvent.Add(model.Key, eventRecord);
                }
            }

            return dicEvent;
        }

        public List<DisplayAlarm> ConvertDictionaryToAlarm(Dictionary<string, object> dictConverted)
        {
            // Builds one DisplayAlarm per entry. The entry key becomes alarm.Key, and a value that
            // is not a dictionary gives an alarm holding only its key.
            List<DisplayAlarm> listAlarms = new List<DisplayAlarm>();
            foreach (var item in dictConverted)
            {
                DisplayAlarm alarm = new DisplayAlarm();
                alarm.Key = item.Key;

                Dictionary<string, object> dictAlarm = new Dictionary<string, object>();
                if (item.Value != null && item.Value is Dictionary<string, object>)
                {
                    dictAlarm = (Dictionary<string, object>)item.Value;

                    foreach (var key in dictAlarm.Keys)
                    {
                        if (key == null)
                        {
                            continue;
                        }

                        switch (key)
                        {
                            case Service_Calendar.CALENDARS_ENTITY_NAME:
                                alarm.RecordEntityName = dictAlarm[key] != null ? (string)dictAlarm[key] : "";
                                break;
                            case "description":
                                alarm.Description = dictAlarm[key] != null ? (string)dictAlarm[key] : "";
                                break;
                            case "triggerduration":
                                // Unboxing to long needs a boxed long; any other integer type
                                // throws InvalidCastException.
                                alarm.TriggerDuration = dictAlarm[key] != null ? (long)dictAlarm[key] : 0;
                                break;
                            case Service_Calendar.ITEM_OWNER_KEY:
                                List<object> owner = dictAlarm[key] != null ? (List<object>)dictAlarm[key] : null;
                                if (owner != null)
                                {
                                    // All owner entries are copied, and each must be a string.
                                    foreach (string oneowner in owner)
                                    {
                                        alarm.Owner.Add(oneowner);
                                    }
                                }
                                break;
                        }
                    }
                }

                listAlarms.Add(alarm);
            }

            return listAlarms;
        }

        public Dictionary<string, object> ConvertAlarmsToDictionary(List<DisplayAlarm> alarms)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            // alarm.Key becomes the record key, so two alarms with the same Key make
            // Dictionary.Add throw.
            foreach (var alarm in alarms)
            {
                Dictionary<string, object> record = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(alarm.RecordEntityName))
                {
                    record.Add(CALENDARS_ENTITY_NAME, alarm.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(alarm.Description))
                {
                    record.Add("description", alarm.Description);
                }

                // A zero trigger duration and empty text are left out, matching the read side's
                // defaults of 0 and the empty string.
                if (alarm.TriggerDuration != 0)
                {
                    record.Add("triggerduration", alarm.TriggerDuration);
                }

                // Only the first owner is written.
                if (alarm.Owner.Count > 0)
                {
                    List<object> ownerKeys = new List<object>();
                    ownerKeys.Add(alarm.Owner[0]);
                    record.Add(ITEM_OWNER_KEY, ownerKeys);
                }

                result.Add(alarm.Key, record);
            }

            return result;
        }

        public Recurrent ConvertDictionaryToRecurrent(Dictionary<string, object> dictConverted)
        {
            Recurrent recurr = new Recurrent();
            // All entries merge into one Recurrent. Key ends as the last entry's key, each field
            // takes the last value seen, and Owner gathers the owners of every entry: entries r1
            // (owner e1) and r2 (owner e2) give Key r2 and Owner [e1, e2].
            foreach (var item in dictConverted)
            {
                recurr.Key = item.Key;

                Dictionary<string, object> dictRecurr = new Dictionary<string, object>();
                if (item.Value != null && item.Value is Dictionary<string, object>)
                {
                    dictRecurr = (Dictionary<string, object>)item.Value;

                    foreach (var key in dictRecurr.Keys)
                    {
                        if (key == null)
                        {
                            continue;
                        }

                        switch (key)
                        {
                            case "frequency":
                                recurr.Frequency = dictRecurr[key] != null ? (string)dictRecurr[key] : "";
                                break;
                            case "interval":
                                recurr.Interval = dictRecurr[key] != null ? (long)dictRecurr[key] : 0;
                                break;
                            case Service_Calendar.CALENDARS_ENTITY_NAME:
                                recurr.RecordEntityName = dictRecurr[key] != null ? (string)dictRecurr[key] : "";
                                break;
                            case "until":
                                // A null until value becomes DateTime.Now.
                                recurr.Until = dictRecurr[key] != null ? (DateTime)dictRecurr[key] : DateTime.Now;
                                break;
                            case Service_Calendar.ITEM_OWNER_KEY:
                                List<object> owner = dictRecurr[key] != null ? (List<object>)dictRecurr[key] : null;
                                if (owner != null)
                                {
                                    foreach (string oneowner in owner)
                                    {
                                        recurr.Owner.Add(oneowner);
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            return recurr;
        }

        private static bool IsOwnedBy(object record, string eventKey)
        {
            Dictionary<string, object> rec = record as Dictionary<string, object>;
            List<object> owner = rec != null && rec.ContainsKey(ITEM_OWNER_KEY) ? rec[ITEM_OWNER_KEY] as List<object> : null;
            return owner != null && owner.Contains(eventKey);
        }

        public Dictionary<string, object> ConvertRecurrentToDictionary(Recurrent recurrent)
        {
            // Wraps one record under recurrent.Key. until is always written; the other fields only
            // when set.
            Dictionary<string, object> result = new Dictionary<string, object>();

            Dictionary<string, object> record = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(recurrent.Frequency))
            {
                record.Add("frequency", recurrent.Frequency);
            }

            if (recurrent.Interval != 0)
            {
                record.Add("interval", recurrent.Interval);
            }

            if (!string.IsNullOrEmpty(recurrent.RecordEntityName))
            {
                record.Add(CALENDARS_ENTITY_NAME, recurrent.RecordEntityName);
            }

            record.Add("until", recurrent.Until);

            //owner只包括所属的事件key
            List<object> ownerKeys = new List<object>();
            // Owner must hold at least one event key, or indexing throws; only the first key is
            // written.
            ownerKeys.Add(recurrent.Owner[0]);
            record.Add(ITEM_OWNER_KEY, ownerKeys);

            result.Add(recurrent.Key, record);
            return result;
        }
        #endregion

        #region 其他的方法

        public bool OpenCalendarService()
        {
            // Hands the device to the helper before opening, and returns the helper's open result.
            this.mobieSyncInstence.ipod = _ipod;

            return this.mobieSyncInstence.OpenMobileSync(ServiceType.Calendars);
        }

        public void CloseCalendarService()
        {
            this.mobieSyncInstence.CloseMobileSync();
        }

        /// <summary>
        /// 获取日历分类信息、详细日历信息
        /// </summary>
        public Dictionary<int, object> GetCalendarDetails()
        {
            // Key 0 holds the calendar list and key 1 the event list. An empty dictionary means
            // the opening reply could not be read.
            Dictionary<int, object> result = new Dictionary<int, object>();

            Trace.TraceInformation("GetCalendarDetails: Query calendar from service start.");

            // Clears the cache so this call rebuilds calendars and events from scratch.
            if (AllCalendarsDic != null && AllCalendarsDic.Keys.Count > 0)
            {
                AllCalendarsDic.Clear();
            }

            List<object> message = null;

            try
            {
                // Unlike QueryCalendar, calendars and events come from one session: its opening
                // reply fills the calendar entries and GetEventData reads the rest.
                message = mobieSyncInstence.StartQuerySession(ServiceParameter.CalendarsDomain);
            }
            catch (Exception ex)
            {
                message = null;
                Trace.TraceInformation("GetCalendarDetails: start query session exception: " + ex.Message);
            }

            List<CalendarDomainEvent> domainEvents = GetCalendarDomains(message);

            if (message != null && domainEvents != null && AllCalendarsDic != null)
            {
                result.Add(0, domainEvents);
                Trace.TraceInformation("GetCalendarDetails: Domains Count " + domainEvents.Count.ToString());

                //根据domain信息集合获取事件信息
                GetEventData();

                // The session is ended but the connection is left open, unlike the failure branch
                // below.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
                }

                List<CalendarEvent> calendars = null;

                try
                {
                    calendars = ConvertDictionaryToEventCalenders(this.AllCalendarsDic);

                    // If conversion throws, key 1 is absent and only the calendar list is
                    // returned.
                    if (calendars != null)
                    {
                        result.Add(1, calendars);
                        Trace.TraceInformation("GetCalendarDetails: Event Count " + calendars.Count.ToString());
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("GetCalendarDetails: Convert calendar dictionary exception:" + ex.Message);
                }
            }
            else
            {
                // On failure the session is ended and the mobile sync connection closed.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.CalendarsDomain);
                    this.mobieSyncInstence.CloseMobileSync();
                }

                Trace.TraceInformation("GetCalendarDetails: Caldner StartQuerySession method return null.");
            }

            Trace.TraceInformation("GetCalendarDetails: Query calendar from service end.");

            return result;
        }

        /// <summary>
        /// 获取列表中的日域类型
        /// subTypeName=domain
        /// description=Calendar
        /// domainName
        /// readOnly
        /// RecordEntityName
        /// </summary>
        private List<CalendarDomainEvent> GetCalendarDomains(List<object> ReciveObj)
        {
            // Returns null when the reply is null or holds no dictionary. Otherwise it returns a
            // list, which is partial if parsing throws part way.
            List<CalendarDomainEvent> calendarDomains = null;

            if (ReciveObj != null)
            {
                calendarDomains = new List<CalendarDomainEvent>();
                Dictionary<string, object> dic = this.mobieSyncInstence.GetDictionaryFromReply(ReciveObj);

                if (dic == null)
                {
                    return null;
                }

                Dictionary<string, object> calendarEntry = null;

                try
                {
                    foreach (var d in dic)
                    {
                        CalendarDomainEvent item = new CalendarDomainEvent();
                        item.KeyID = d.Key;
                        // KeyIndex is the number after the slash in KeyID, or 0 when there is
                        // none.
                        item.KeyIndex = ConvertKeyIDToIndex(d.Key);

                        if ((d.Value is Dictionary<string, object>))
                        {
                            Dictionary<string, object> valuedic = d.Value as Dictionary<string, object>;

                            if (valuedic.ContainsKey("colorComponents"))
                            {
                                // The as cast leaves ColorComponents null when the value is not a
                                // list.
                                item.ColorComponents = valuedic["colorComponents"] as List<object>;
                            }

                            if (valuedic.ContainsKey("title"))
                            {
                                item.DomainName = valuedic["title"] != null ? valuedic["title"].ToString() : "";
                            }

                            if (valuedic.ContainsKey(Service_Calendar.CALENDARS_ENTITY_NAME))
                            {
                                item.RecordEntityName = valuedic[Service_Calendar.CALENDARS_ENTITY_NAME] != null ? valuedic[Service_Calendar.CALENDARS_ENTITY_NAME].ToString() : "";
                            }

                            if (valuedic.ContainsKey("read only"))
                            {
                                // Convert.ToInt32 turns a boolean into 1 or 0.
                                item.ReadOnly = valuedic["read only"] != null ? Convert.ToInt32(valuedic["read only"]) : 0;
                            }
                        }

                        // The item is added before its cache entry is written. If the cast below
                        // throws, the item is in the returned list without a cache entry, and
                        // later entries are skipped.
                        calendarDomains.Add(item);

                        calendarEntry = new Dictionary<string, object>();
                        // Assignment through the indexer replaces any existing entry for this
                        // calendar, dropping events filed under it earlier.
                        calendarEntry[Service_Calendar.DOMAIN_CALENDAR] = d.Value != null ? (Dictionary<string, object>)d.Value : null;

                        AllCalendarsDic[d.Key] = calendarEntry;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Query calendar failed, message: " + ex.Message);
                    Trace.TraceInformation("Query calendar failed, StackTrace: " + ex.StackTrace);
                }
            }

            return calendarDomains;
        }

        /// <summary>
        /// 获取日历事件数据
        /// </summary>
        private void GetEventData()
        {
            List<object> ReciveObj = null;

            while (true)
            {
                // Each loop reads one reply batch and files its records into the cache.
                ReciveObj = mobieSyncInstence.SendMessageGetReply(mobieSyncInstence.mobieSync.SendMsg, true);

                if (ReciveObj == null)
                {
                    Trace.TraceInformation("Read caldner message return null.");
                    break;
                }

                // The ready-to-receive marker as the first element ends the read.
                if (ReciveObj[0].ToString().Trim() == "SDMessageDeviceReadyToReceiveChanges")
                {
                    Trace.TraceInformation("Quit query calender message reason:" + ReciveObj[0].ToString().Trim());
                    break;
                }

                Dictionary<string, object> dic = mobieSyncInstence.GetDictionaryFromReply(ReciveObj);

                // A batch without a dictionary is skipped and reading goes on.
                if (dic == null)
                {
                    continue;
                }

                foreach (var domainEachOne in dic)
                {
                    // Each reply entry is one record, keyed by its record key. Null records are
                    // skipped; the others are cast to dictionaries.
                    if (domainEachOne.Value == null)
                    {
                        continue;
                    }

                    //　事件属性集合
                    Dictionary<string, object> TempEventsDic = (Dictionary<string, object>)domainEachOne.Value;

                    //标识域名['com.apple.calendars.Calendar','com.apple.calendars.Event','com.apple.calendars.DisplayAlarm','com.apple.calendars.Recurrence']
                    string DomainName = null;
                    // The entity name picks the branch: event records go to their calendars, and
                    // every other kind is handled as a property record.
                    if (TempEventsDic.ContainsKey(Service_Calendar.CALENDARS_ENTITY_NAME))
                    {
                        DomainName = TempEventsDic[Service_Calendar.CALENDARS_ENTITY_NAME].ToString();
                    }

                    //事件
                    if (DomainName == Service_Calendar.DOMAIN_CALENDARS_EVENT)
                    {
                        List<object> Calendars = null;
                        if (TempEventsDic.ContainsKey(Service_Calendar.ITEM_CALENDAR_KEY))
                        {
                            object calendar = TempEventsDic[Service_Calendar.ITEM_CALENDAR_KEY];

                            if (calendar != null && calendar is List<object>)
                            {
                                Calendars = (List<object>)TempEventsDic[Service_Calendar.ITEM_CALENDAR_KEY];
                            }
                        }

                        // An event that lists no calendars, or only calendars missing from the
                        // cache, is dropped.
                        if (Calendars != null && Calendars.Count > 0)
                        {
                            Dictionary<string, object> dicEachDomain = null;

                            foreach (var calendar in Calendars)
                            {
                                //标记父域名
                                //将此日历子域添加至日历信息的集合中
                                if (AllCalendarsDic.ContainsKey((string)calendar))
                                {
                                    // An event named by two cached calendars is stored under both,
                                    // and a later copy with the same record key overwrites the
                                    // earlier one.
                                    Dictionary<string, object> EventPropertyDomain = (Dictionary<string, object>)AllCalendarsDic[(string)calendar];

                                    if (EventPropertyDomain.ContainsKey(DomainName))
                                    {
                                        dicEachDomain = (Dictionary<string, object>)EventPropertyDomain[DomainName];
                                    }
                                    else
                                    {
                                        // The first event for a calendar creates that calendar's
                                        // event map.
                                        dicEachDomain = new Dictionary<string, object>();
                                        EventPropertyDomain[DomainName] = dicEachDomain;
                                    }

                                    //Key-Index Value-EventPropertyValues
                                    dicEachDomain[domainEachOne.Key] = dic[domainEachOne.Key];
                                }
                            }
                        }
                    }
                    //属性域
                    else
                    {
                        //全部事件属性集合
                        foreach (var perOne in AllCalendarsDic.Keys)
                        {
                            // Alarm and repeat records name no calendar, so each one is copied
                            // into every event of every calendar. The owner filter in
                            // ConvertDictionaryToEventCalenders later keeps the matching alarms.
                            if (AllCalendarsDic.ContainsKey(perOne))
                            {
                                Dictionary<string, object> BasicProperty = (Dictionary<string, object>)AllCalendarsDic[perOne];

                                Dictionary<string, object> BasicEvents = null;
                                try
                                {
                                    if (BasicProperty.ContainsKey(DOMAIN_CALENDARS_EVENT))
                                    {
                                        BasicEvents = (Dictionary<string, object>)BasicProperty[DOMAIN_CALENDARS_EVENT];
                                    }
                                }
                                catch (Exception)
                                {
                                    BasicEvents = null;
                                }

                                // 另一种情况下,属性域的这段代码可以发生【(属性信息先于事件信息返回)】
                                if (BasicEvents == null)
                                {
                                    // A calendar without an event map is skipped and the scan goes
                                    // on with the calendars after it. This also happens when
                                    // property records arrive before event records.
                                    continue;
                                }

                                // The event keys are copied first, so the pass works from a fixed
                                // list of keys.
                                List<string> eventNames = new List<string>();
                                //添加基础的Key
                                foreach (var item in BasicEvents)
                                {
                                    eventNames.Add(item.Key);
                                }

                                foreach (var monthly in eventNames)
                                {
                                    Dictionary<string, object> EachMonthSummary = null;
                                    if (BasicEvents.ContainsKey(monthly))
                                    {
                                        EachMonthSummary = (Dictionary<string, object>)BasicEvents[monthly];
                                    }

                                    if (EachMonthSummary != null)
                                    {
                                        if (EachMonthSummary.ContainsKey(DomainName))
                                        {
                                            Dictionary<string, object> EachMonthProperty = (Dictionary<string, object>)EachMonthSummary[DomainName];

                                            // When the record key is already present, the newer
                                            // copy replaces it, so a repeated record is not
                                            // duplicated.
                                            if (!EachMonthProperty.ContainsKey(domainEachOne.Key))
                                            {
                                                EachMonthProperty.Add(domainEachOne.Key, dic[domainEachOne.Key]);
                                            }
                                            else
                                            {
                                                EachMonthProperty[domainEachOne.Key] = dic[domainEachOne.Key];
                                            }
                                        }
                                        else
                                        {
                                            //Value - 属性key子对象
                                            Dictionary<string, object> PropertyValue = new Dictionary<string, object>();
                                            // The first record of this kind for an event creates
                                            // the map that holds records of that kind.
                                            PropertyValue.Add(domainEachOne.Key, dic[domainEachOne.Key]);
                                            EachMonthSummary.Add(DomainName, PropertyValue);
                                        }
                                    }
                                }

                                eventNames.Clear();
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }

}
