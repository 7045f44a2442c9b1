/*
 * Collects calendar events from the local store: it picks the first store of type 0, keeps the
 * calendars in that store, and maps their items with entity_type 2 to CalendarModel objects. Every
 * event gets the same account name, its location text, and start and end times, both raw and
 * converted through TimeStampConverter.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.CalendarModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using CalendarModel = calriVio.Core.Backup.Model.CalendarModel;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class CalendarService
    {
        private readonly ICalendar _calendar;
        /// <summary>
        /// Returned directly and cleared at the start of each query, so an earlier result is
        /// emptied by the next call.
        /// </summary>
        private List<CalendarModel> CalendarList = new List<CalendarModel>();


        public CalendarService(ICalendar calendar)
        {
            _calendar = calendar;

        }

        public List<CalendarModel> QueryDataBaseData()
        {
            CalendarList.Clear();
            if (_calendar == null)
            {
                Trace.TraceWarning("----Query Contact _calendar is Null----");
                return null;

            }
            List<StoreModel> stores = _calendar.GetStores();
            var store = stores.FirstOrDefault(p => p.type.Equals(0L));
            if (store == null)
            {
                return CalendarList;
            }
            var storeID = store.ROWID;

            // Taken from the DefaultCalendarName database property, falling back to "Phone" when
            // the property or its value is missing.
            var AccountName = _calendar.Get_SqliteDatabaseProperties().FirstOrDefault(p =>
                                      "DefaultCalendarName".Equals(p.key))?.value ??
                              "Phone";

            List<long> calendarList = _calendar.GetCalendars().FindAll(p => p.store_id.Equals(storeID)).Select(i => i.ROWID).ToList();

            // Only items whose calendar_id is in calendarList remain; the filter runs while the
            // foreach enumerates it.
            var lst = _calendar.GetCalendarItems().Where(p =>
                p.entity_type == 2 && calendarList.Contains(p.calendar_id.Value));

            var res = _calendar.GetLocations();

            foreach (var item in lst)
            {
                var model = new CalendarModel();
                model.RowID = (int)item.ROWID;
                model.Summary = item.summary;

                model.AccountName = AccountName;
                model.Description = item.description;
                if (item.location_id != 0)
                {
                    var location = res.Find(p => p.ROWID.Equals(item.location_id));
                    if (location != null)
                    {
                        model.Location = location.title;
                        // The address is appended on a new line unless it already contains the
                        // title: title "Gym" with address "Level 2" gives "Gym\nLevel 2", but
                        // address "Gym, Level 2" leaves just "Gym".
                        if (!string.IsNullOrEmpty(model.Location) && !string.IsNullOrEmpty(location.address) && !location.address.Contains(location.title))
                        {
                            model.Location = model.Location + "\n" + location.address;
                        }
                    }
                }
                model.Url = item.url;
                model.StartTime = item.start_date.GetValueOrDefault();
                model.StartDateTime = TimeStampConverter.ConvertHightToTime(model.StartTime);
                model.EndTime = item.end_date.GetValueOrDefault();
                model.EndDateTime = TimeStampConverter.ConvertHightToTime(model.EndTime);
                // CompletionTime keeps the raw value and has no converted counterpart.
                model.CompletionTime = item.completion_date.GetValueOrDefault();
                model.AllDay = (int)item.all_day.GetValueOrDefault();
                model.CalendarId = (int)item.calendar_id.GetValueOrDefault();
                CalendarList.Add(model);
            }
            return CalendarList;
        }
    }
}
