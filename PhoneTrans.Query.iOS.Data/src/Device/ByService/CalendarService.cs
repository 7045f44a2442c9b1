/*
 * Reads, inserts, deletes, modifies and clears calendar events on one phone through a single
 * shared calendar service object. Every operation goes through CheckServiceState, which first
 * calls IsOpeniCloud and runs its actions only when the calendar check returns false. When the
 * check returns true, it raises the iCloud-opened event and does nothing else. Each action runs
 * inside its own open and close of the service.
 */
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Factory;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.Parsers.Information.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PhoneTrans.Query.iOS.Data.Device.ByService
{
    public class CalendarService:ServiceBase
    {
        /// <summary>
        /// Created on the first IsOpeniCloud call and reused afterwards.
        /// </summary>
        private Service_Calendar _service;
        public CalendarService(string deviceNumber):base(deviceNumber)
        {
        }
        /// <summary>
        /// Stays null when the check stops the call or the service fails to open, because data is
        /// only assigned inside the callback.
        /// </summary>
        public Dictionary<int, object> QuertData()
        {
            Dictionary<int, object> data = null;
            CheckServiceState(_deviceNumber, () => { data = _service.GetCalendarDetails(); });
            return data;
        }
        public bool InsertData(List<CalendarEvent> data)
        {
            bool ret = false;
            Dictionary<int, object> calendarCalenders = QuertData();
            if (calendarCalenders != null)
            {
                // Calendars are taken from key 0 of the query result; when that value is not a
                // List<CalendarDomainEvent>, the events are inserted unchanged.
                object obj = calendarCalenders[0];
                List<CalendarDomainEvent> gps = obj as List<CalendarDomainEvent>;
                if (gps != null && gps.Count > 0)
                {
                    // Each event is moved to the first calendar: DomainKey and the sole
                    // CalendarBelong entry both become its KeyID, replacing any calendars the
                    // event listed before.
                    data.ForEach(p =>
                    {
                        p.DomainKey = gps.FirstOrDefault().KeyID;
                        p.CalendarBelong.Clear();
                        p.CalendarBelong.Add(gps.First().KeyID);
                    });
                }
                CheckServiceState(_deviceNumber, () =>
                {
                    ret = _service.InsertCalendars(data);
                    // SuccessCount is set to the whole list's size only on success; a failure
                    // leaves its previous value.
                    if (ret) { this.SuccessCount = data.Count; }
                });
            }
            return ret;
        }
        public bool DeleteData(List<CalendarEvent> data)
        {
            bool ret = false;
            CheckServiceState(_deviceNumber, () => { ret = _service.DeleteCalendars(data); });
            return ret;
        }
        public bool ModifyData(string deviceNumber, List<CalendarEvent> modifyData, List<CalendarEvent> allData)
        {
            bool ret = false;
            // Checks the passed deviceNumber rather than the stored _deviceNumber.
            CheckServiceState(deviceNumber, () =>{ret = _service.ModifyCalendars(modifyData, allData);});
            return ret;
        }
        public bool DeleteAllData()
        {
            bool ret = false;
            // The two actions run in separate open and close cycles; only the second sets ret, so
            // the result is the DeleteAllCalendars outcome, or false when the delete does not complete.
            CheckServiceState(_deviceNumber, () => { _service.QueryCalendarKeys(); }, () => { ret = _service.DeleteAllCalendars(); });
            return ret;
        }
        /// <summary>
        /// An exception from a callback is traced and swallowed, the service is still closed, and
        /// later callbacks still run. A failed open raises QueryDataFailedEvent once per callback.
        /// </summary>
        public void CheckServiceState(string deviceNumber,params Action[] callBacks)
        {
            IsOpeniCloud(deviceNumber, () =>
            {
                if (callBacks != null)
                {
                    for (int i = 0; i < callBacks.Length; i++)
                    {
                        if (_service.OpenCalendarService())
                        {
                            try
                            {
                                callBacks[i]?.Invoke();
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError("query contact by service failed: " + ex.Message);
                            }
                            _service.CloseCalendarService();
                        }
                        else
                        {
                            OnQueryDataFailedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Calendar);
                        }
                    }
                }
            });
        }
        public override void IsOpeniCloud(string deviceNumber, Action callBack)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceCalendar() as Service_Calendar;
            }
            // Re-pointed on every call, so the shared service follows whichever device number is
            // passed.
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            if (!_service.CheckCalendarValid())
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
            else
            {
                OniCloudOpenedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Calendar);
            }
        }

        public override void Stop()
        {
          
        }

        /// <summary>
        /// Same setup as the callback overload, but it returns the check result and raises no
        /// event.
        /// </summary>
        public override bool IsOpeniCloud(string deviceNumber)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceCalendar() as Service_Calendar;
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
             return _service.CheckCalendarValid();
        }
    }
}
