/*
 * Loads every calendar of the account behind the stored auth on a background task and totals their
 * events. InitData clears IsLoadComplete, awaits LoadGoogleCalendar, then adds the event-item
 * count of each kept calendar to CountNumber and sets IsLoadComplete again. Callers poll that
 * flag, because InitData itself returns at once. LoadGoogleCalendar fills CalendarList.Datas,
 * which InitData then reads.
 */
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Model.calendar;
using calriVio.Core.GoogleManage.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calriVio.Core.GoogleManage.QueryData
{
    public class GoogleAllCalender : GoogleBase
    {
        public GoogleAllCalender(string GoogleID)
            : base(GoogleID)
        {
        }

        #region[load calendar data]
        public PageListData<GoogleCalendarEntity> CalendarList = new PageListData<GoogleCalendarEntity>();
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // The async lambda is started and never awaited, so a caller only learns that loading
            // has ended through IsLoadComplete becoming true.
            Task.Factory.StartNew(async () =>
            {
                this.IsLoadComplete = false;
                this.CountNumber = 0;
                try
                {
                await LoadGoogleCalendar();

                if (CalendarList != null && CalendarList.Datas != null)
                {
                    // Each calendar's item count is added, so calendars holding 3 and 5 events
                    // raise CountNumber by 8. Calendars whose event list is null add nothing.
                    foreach (GoogleCalendarEntity item in CalendarList.Datas)
                    {
                        if (item != null && item.GoogleCalendarEvent != null && item.GoogleCalendarEvent.items != null)
                        {
                            this.CountNumber += item.GoogleCalendarEvent.items.Count;
                        }
                    }
                }
                else
                {
                    this.CountNumber = 0;
                }

                }
                finally
                {
                    this.IsLoadComplete = true;
                }
            });
        }

        public async Task LoadGoogleCalendar()
        {
            CloudUserAuth auth = this.UserAuth;
            if (auth != null)
            {
                if (CalendarList != null)
                {
                    // A fresh list replaces any earlier results before the fetch loop starts
                    // adding to it.
                    this.CalendarList.Datas = new List<GoogleCalendarEntity>();
                }

                GoogleCalendar google = new GoogleCalendar();

                PageQuery page = new PageQuery();
                page.Limit = 100;
                do
                {
                    PageListData<GoogleCalendarEntity> result = await google.PageList(auth, page);
                    if (result != null && result.Datas != null)
                    {
                        foreach (GoogleCalendarEntity item in result.Datas)
                        {
                            // Only calendars that came back with an event object are kept, so
                            // InitData counts just those.
                            if (item != null && item.GoogleCalendarEvent != null)
                            {
                                this.CalendarList.Datas.Add(item);
                            }
                        }
                    }
                    page.NextPageToken = result == null ? null : result.NextPage;

                } while (!string.IsNullOrEmpty(page.NextPageToken));
            }
        }
        #endregion[load calendar data]

        #region ++OnCurrentThreadSkiped++
        /// <summary>
        /// Skipping a thread needs no cleanup here.
        /// </summary>
        public override void OnCurretnThreadSkiped(calriVio.Utilities.ThreadOperation.ThreadHandle handle)
        {
            
        }
        #endregion

        #region ++OnThreadPaused++
        public override void OnThreadPaused()
        {
        }
        #endregion
    }
}
