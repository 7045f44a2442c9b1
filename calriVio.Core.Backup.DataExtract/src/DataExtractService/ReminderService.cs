/*
 * Turns reminder rows from a backup's database into CalendarModel objects marked IsReminder,
 * reading them through the IReminder passed in. QueryDataBaseData chooses between two table
 * layouts. A non-null GetCalendarItems result selects calendar items joined to locations.
 * Otherwise it reads Core Data style object rows, resolves entity numbers by name through
 * Z_PRIMARYKEY, and links each reminder to its alarm, trigger and recurrence rule by primary key.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel;
using calriVio.DB.iOSModel.CalendarModel;
using calriVio.DB.iOSModel.ReminderModel;
using CalendarModel = calriVio.Core.Backup.Model.CalendarModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class ReminderService
    {
        private readonly IReminder _reminder;
        /// <summary>
        /// Collects the models built by QueryDataBaseData, and the method returns this same list
        /// instance.
        /// </summary>
        List<CalendarModel> ReminderList = new List<CalendarModel>();
        Dictionary<string, long?> ZENTDic = new Dictionary<string, long?>();
        public ReminderService(IReminder reminder)
        {
            _reminder = reminder;
        }

        public List<CalendarModel> QueryDataBaseData()
        {
            if (_reminder == null)
            {
                Trace.TraceInformation("----Query Reminder _reminder is Null-----");
                return null;
            }

            ReminderList.Clear();
            if (_reminder.GetCalendarItems() != null)
            {
                // Keeps only calendar items whose entity_type is 3, so other items in the same
                // table are not turned into reminders.
                var reminderList = _reminder.GetCalendarItems().Where(p => p.entity_type == 3);
                List<LocationModel> locationModels = _reminder.GetLocations();
                foreach (CalendarItemModel item in reminderList)
                {
                    var calendarModel = new CalendarModel();
                    calendarModel.RowID = (int)item.ROWID;
                    calendarModel.Summary = item.summary;
                    calendarModel.Description = item.description;
                    if (item.location_id != 0)
                    {

                        LocationModel locationModel = locationModels.Find(p => p.ROWID.Equals(item.location_id));
                        calendarModel.Location = locationModel?.title;
                        // The address is appended on a new line only when it does not already
                        // contain the title. Title "Gym" with address "X" gives "Gym\nX", while
                        // address "Gym X" leaves just "Gym".
                        if (!String.IsNullOrEmpty(calendarModel.Location) && locationModel.address != null && !locationModel.address.Contains(locationModel.title))
                            calendarModel.Location = calendarModel.Location + "\n" + locationModel.address;
                    }
                    calendarModel.Url = item.url;
                    calendarModel.StartTime = item.start_date.GetValueOrDefault();
                    calendarModel.EndTime = item.end_date.GetValueOrDefault();
                    calendarModel.CompletionTime = item.completion_date.GetValueOrDefault();
                    calendarModel.AllDay = (int)item.all_day.GetValueOrDefault();
                    calendarModel.CalendarId = (int)item.calendar_id.GetValueOrDefault();
                    calendarModel.IsReminder = true;
                    ReminderList.Add(calendarModel);
                }
            }
            else
            {
                // In the second layout, the entity name table must list REMCDReminder, REMCDAlarm,
                // REMCDRecurrenceRule and the three trigger names, because the dictionary indexer
                // below throws KeyNotFoundException for any missing name.
                var modelList = _reminder.GetZ_PRIMARYKEYModels().ToList();
                foreach (Z_PRIMARYKEYModel item in modelList)
                {
                    ZENTDic[item.Z_NAME] = item.Z_ENT;
                }

                var objectList = _reminder.GetREMOBJECTS();
                var remcdReminders = objectList.FindAll(p => p.Z_ENT.Equals(ZENTDic["REMCDReminder"]));
                var remcdAlarms = objectList.FindAll(p => p.Z_ENT.Equals(ZENTDic["REMCDAlarm"]));
                var remcdRecurrenceRules = objectList.FindAll(p => p.Z_ENT.Equals(ZENTDic["REMCDRecurrenceRule"]));
                foreach (ZREMCDOBJECTModel item in remcdReminders)
                {
                    var calendarModel = new CalendarModel();
                    calendarModel.RowID = (int)item.Z_PK;
                    calendarModel.Summary = item.ZTITLE1;
                    calendarModel.Description = item.ZNOTES;
                    // Only the first alarm whose ZREMINDER equals this reminder's Z_PK is used,
                    // and its ZTRIGGER is then looked up by Z_PK across all objects to find the
                    // trigger row.
                    var alarm = remcdAlarms.Find(p => p.ZREMINDER.Equals(item.Z_PK));
                    if (alarm != null)
                    {
                        var alarmTrigger = objectList.Find(p => p.Z_PK.Equals(alarm.ZTRIGGER));
                        // Only a location trigger fills the model, copying its location UID and
                        // title into LocationIdStr and Location.
                        if (alarmTrigger != null && alarmTrigger.Z_ENT == ZENTDic["REMCDAlarmLocationTrigger"])
                        {
                            calendarModel.LocationIdStr = alarmTrigger.ZLOCATIONUID;
                            calendarModel.Location = alarmTrigger.ZTITLE;
                        }
                        else if (alarmTrigger != null && alarmTrigger.Z_ENT == ZENTDic["REMCDAlarmDateTrigger"])
                        {

                        }
                        else if (alarmTrigger != null && alarmTrigger.Z_ENT == ZENTDic["REMCDAlarmVehicleTrigger"])
                        {

                        }
                    }
                    // The recurrence rule is linked through ZREMINDER4, and its end date becomes
                    // EndTime, or the type's default when null.
                    var recurenceRule = remcdRecurrenceRules.Find(p => p.ZREMINDER4.Equals(item.Z_PK));
                    if (recurenceRule != null)
                    {
                        calendarModel.EndTime = recurenceRule.ZENDDATE.GetValueOrDefault();
                    }
                    ReminderList.Add(calendarModel);
                }
            }
            return ReminderList;
        }
    }
}
