/*
 * Gives one shared instance that loads a user's cloud photos, videos, contacts or calendars and
 * converts them for backup to a computer. QueryDataAsync picks a loader by category, subscribes to
 * its LoadCompleteEvent, calls InitData, and then checks IsLoadComplete. If loading has finished,
 * it returns the converted data at once. Otherwise it returns string.Empty and later raises the
 * event for that category with the converted data. Callers who may get the late result must
 * subscribe to these events.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.GoogleManage.Enum;
using calriVio.Core.GoogleManage.QueryData;
using PhoneTrans.Transmission.DataConversion;
using UniversalCalendar = Shared.BasicData.UniversalCalendar;
using UniversalContact = Shared.BasicData.UniversalContact;
using calriVio.Core.GoogleManage.Model.calendar;
using calriVio.Core.GoogleManage.Model.contact;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;

namespace PhoneTrans.Query.Google.Data
{
    public class QueryGoogleCloud
    {
        /// <summary>
        /// Created on the first read of Instance and reused by every later read.
        /// </summary>
        private static QueryGoogleCloud _queryGoogleCloud = null;

        private static object _lockInti = new object();

        /// <summary>
        /// Each event starts with an empty handler, so it has at least one handler until that one
        /// is removed. The photo event also carries the category, so a listener can tell PHOTO
        /// results from VIDEO results.
        /// </summary>
        public event Action<GoogleCloudEnum, Object> PhotoDatachange = (n, o) =>
        {

        };
        public event Action<Object> ContactDatachange = (n) => { };
        public event Action<Object> CalendarDatachange = (n) => { };
        public static QueryGoogleCloud Instance
        {
            get
            {

                // Every read takes the lock, so two threads reading Instance at the same time
                // still share a single instance.
                lock (_lockInti)
                {
                    if (_queryGoogleCloud == null)
                    {
                        _queryGoogleCloud = new QueryGoogleCloud();
                    }
                    return _queryGoogleCloud;
                }

            }
        }

        /// <summary>
        /// A new loader is built on every call, so nothing is cached between calls. A category that
        /// matches no case returns string.Empty.
        /// </summary>
        public object QueryDataAsync(string GoogleID, GoogleCloudEnum category)
        {
            // This value is returned while data is still loading, so callers must check its type
            // before casting it.
            Object GoogleCloudData = string.Empty; 
            switch (category)
            {
                case GoogleCloudEnum.PHOTO:
                case GoogleCloudEnum.VIDEO:
                    
                    // PHOTO and VIDEO share one loader. The category is passed to
                    // CreteUniversalPhoto, and the event reports it back with the result.
                    GoolgleAllPhoto googleAllPhoto = new GoolgleAllPhoto(GoogleID);
                    // The late handler runs only when the method has not returned the data, so the
                    // event is then the only way the result gets out.
                    if (LoadedNow(googleAllPhoto, googleAllPhoto.InitData, () =>
                        {
                            googleAllPhoto.CreteUniversalPhoto(category);
                            PhotoDatachange?.Invoke(category, googleAllPhoto.universalPhotoAlbumDic);
                        }))
                    {
                        googleAllPhoto.CreteUniversalPhoto(category);
                        GoogleCloudData = googleAllPhoto.universalPhotoAlbumDic;
                    }
                    break;
                case GoogleCloudEnum.CONTACT:
                    GoogleAllContact googleAllContact =  new GoogleAllContact(GoogleID);
                    // The late handler builds and converts the data the same way as the loaded-now
                    // branch, but it delivers the result only through ContactDatachange.
                    if (LoadedNow(googleAllContact, googleAllContact.InitData, () =>
                        {
                            GoogleContactData contact = googleAllContact.Contact;
                            List<GoogleContactData> list = new List<GoogleContactData>();
                            list.Add(contact);
                            ContactDatachange?.Invoke(DataConvertAdapter.GetInstance().
                                ConvertDataToUniversal<UniversalContact, GoogleContactData>(list, TransferDataType.BackupToComputer, DataCategory.Contacts, ""));
                        }))
                    {
                        GoogleContactData contact = googleAllContact.Contact;
                        // The converter takes a list, so the single Contact object is wrapped in a
                        // one-element list.
                        List<GoogleContactData> list = new List<GoogleContactData>();
                        list.Add(contact);
                        GoogleCloudData = DataConvertAdapter.GetInstance().
                            ConvertDataToUniversal<UniversalContact, GoogleContactData>(list, TransferDataType.BackupToComputer, DataCategory.Contacts,"");
                    }
                    break;
                case GoogleCloudEnum.CALENDAR:
                    GoogleAllCalender googleAllCalender = new GoogleAllCalender(GoogleID);
                    // For calendars, the late result goes out through CalendarDatachange, which
                    // carries only the converted data.
                    if (LoadedNow(googleAllCalender, googleAllCalender.InitData, () =>
                        {
                            List<GoogleCalendarEntity> googleCalendarEntities = googleAllCalender.CalendarList.Datas;
                            CalendarDatachange?.Invoke(DataConvertAdapter.GetInstance().
                                ConvertDataToUniversal<UniversalCalendar, GoogleCalendarEntity>(googleCalendarEntities, TransferDataType.BackupToComputer, DataCategory.Calendars, ""));
                        }))
                    {
                        // The loaded calendar entries are already a list, so they go to the
                        // converter as they are.
                        List<GoogleCalendarEntity> googleCalendarEntities = googleAllCalender.CalendarList.Datas;
                        GoogleCloudData = DataConvertAdapter.GetInstance().
                            ConvertDataToUniversal<UniversalCalendar, GoogleCalendarEntity>(googleCalendarEntities, TransferDataType.BackupToComputer, DataCategory.Calendars, "");
                    }
                    break;
            }
            // This holds the converted data only when loading had finished before this point.
            // Otherwise it is string.Empty.
            return GoogleCloudData;
        }

        /// <summary>
        /// Subscribes lateResult before loading starts and tells, under the lock the handler also
        /// takes, whether loading had already ended. The handler runs lateResult only when the
        /// answer was no, so each call's result comes out exactly once.
        /// </summary>
        private static bool LoadedNow(GoogleBase loader, Action initData, Action lateResult)
        {
            object sync = new object();
            bool loadedNow = false;
            loader.LoadCompleteEvent += () =>
            {
                lock (sync)
                {
                    if (loadedNow)
                    {
                        return;
                    }
                }
                lateResult();
            };
            lock (sync)
            {
                initData();
                loadedNow = loader.IsLoadComplete;
            }
            return loadedNow;
        }

        
    }
}
