/*
 * Reads the account's calendars and their events from the calendar API, sending a bearer token
 * with every request. PageList lists one page of calendars and reads all events of each; a status
 * other than 200 on the calendar list yields null, and on a calendar's events leaves that
 * calendar's GoogleCalendarEvent null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using Core.Google;
using Newtonsoft.Json;

namespace calriVio.Core.GoogleManage.Model.calendar
{
    public class GoogleCalendar
    {
        /// <summary>
        /// pageQuery.Limit becomes the page size when above 0, and pageQuery.NextPageToken asks
        /// for a later page; the result's NextPage is the token of the page after this one.
        /// </summary>
        public async Task<PageListData<GoogleCalendarEntity>> PageList(CloudUserAuth auth, PageQuery pageQuery)
        {
            IHttpCURD httpCURD = new calriVioHttpCURD();
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format("Bearer {0}", await auth.getAccessToken()));

            Dictionary<string, string> querys = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(pageQuery.NextPageToken))
            {
                querys.Add("pageToken", Uri.EscapeDataString(pageQuery.NextPageToken));
            }
            if (pageQuery.Limit > 0)
            {
                querys.Add("maxResults", pageQuery.Limit.ToString());
            }

            HttpRespData httpRespData = await httpCURD.Get(new HttpReqData { Url = GoogleApiAddress.Get("calendar/v3/users/me/calendarList"), Parameters = querys, Headers = headers });
            if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
            {
                Trace.TraceWarning("Get google calendar list return state: " + httpRespData.HttpStatusCode.ToString());
                return null;
            }

            CalendarListData calendarList = JsonConvert.DeserializeObject<CalendarListData>(httpRespData.Body);
            PageListData<GoogleCalendarEntity> result = new PageListData<GoogleCalendarEntity>();
            result.Datas = new List<GoogleCalendarEntity>();
            result.NextPage = calendarList == null ? null : calendarList.nextPageToken;
            if (calendarList != null && calendarList.items != null)
            {
                foreach (CalendarListItem calendar in calendarList.items)
                {
                    GoogleCalendarEntity entity = new GoogleCalendarEntity();
                    entity.GoogleCalendarEvent = await EventList(httpCURD, headers, calendar.id);
                    result.Datas.Add(entity);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every page of one calendar's events and joins them, in the service's order.
        /// </summary>
        private async Task<GoogleCalendarEvent> EventList(IHttpCURD httpCURD, Dictionary<string, string> headers, string calendarId)
        {
            GoogleCalendarEvent events = new GoogleCalendarEvent();
            events.items = new List<EventItemsItem>();
            string pageToken = null;
            do
            {
                Dictionary<string, string> querys = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(pageToken))
                {
                    querys.Add("pageToken", Uri.EscapeDataString(pageToken));
                }

                HttpRespData httpRespData = await httpCURD.Get(new HttpReqData { Url = GoogleApiAddress.Get("calendar/v3/calendars/" + Uri.EscapeDataString(calendarId) + "/events"), Parameters = querys, Headers = headers });
                if (httpRespData.HttpStatusCode != HttpStatusCode.OK)
                {
                    Trace.TraceWarning("Get google calendar events return state: " + httpRespData.HttpStatusCode.ToString());
                    return null;
                }

                GoogleCalendarEvent page = JsonConvert.DeserializeObject<GoogleCalendarEvent>(httpRespData.Body);
                if (page != null && page.items != null)
                {
                    events.items.AddRange(page.items);
                }
                pageToken = page == null ? null : page.nextPageToken;
            } while (!string.IsNullOrEmpty(pageToken));

            return events;
        }
    }
}
