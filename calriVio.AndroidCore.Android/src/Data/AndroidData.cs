/*
 * Loads data categories from the phone at one IP and folds them into a single shared SELLEVEXDevice
 * protobuf object, raising QueryCompletedEvent with a count as each category finishes. GetData
 * splits a flag mask into single categories. The list overload of QueryData runs each category on
 * its own thread, at most four at a time, and blocks until all have ended. Messages come from
 * AndroidMessage; every other category arrives as protobuf bytes from HttpBackup.Query and is
 * parsed and merged. Changes to the shared object and event raising happen under one lock, so
 * parallel results are applied one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;



using calriVio.AndroidCore.Android.Data;
using Core.Android.Message;
using calriVio.AndroidCore.Android.Communicate.Backup;
using calriVio.Utilities.ThreadInvoke;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Android.Data
{
    public class AndroidData
    {
        /// <summary>
        /// Device address handed to both the message reader and the backup client on every query.
        /// </summary>
        string _deiviceIP;
        /// <summary>
        /// Accumulated result. It stays null until the first category succeeds, then grows with
        /// each query, and it is only changed under _lockInit.
        /// </summary>
        SELLEVEXDevice _service;

        /// <summary>
        /// Raised on worker threads while _lockInit is held. Handlers that touch UI must marshal to
        /// the UI thread, and a slow handler delays other categories from merging.
        /// </summary>
        public event Action<MenuItemCategory, int> QueryCompletedEvent;
        object _lockInit = new object();
        /// <summary>
        /// Caps concurrent category queries at four per instance. It is shared by every call, so
        /// overlapping GetData calls compete for the same four slots.
        /// </summary>
        Semaphore _semaphore = new Semaphore(4, 4);

        public AndroidData(string deviceIP)
        {
            _deiviceIP = deviceIP;
        }

        /// <summary>
        /// Runs the full load only when nothing has been loaded yet. It can still return null if no
        /// category succeeded.
        /// </summary>
        public SELLEVEXDevice GetDataService()
        {
            if (_service == null)
            {
                GetAllData();
            }

            return _service;
        }

        /// <summary>
        /// Queries the given categories every time, even ones loaded before, and returns the shared
        /// object once they finish.
        /// </summary>
        public SELLEVEXDevice GetDataService(MenuItemCategory dataType)
        {
            GetData(dataType);

            return _service;
        }

        /// <summary>
        /// Requests all fourteen categories at once; GetData splits the mask back into single
        /// queries.
        /// </summary>
        public void GetAllData()
        {
            //取得
            MenuItemCategory dataType = MenuItemCategory.CAT_APPS |
                MenuItemCategory.CAT_MEDIA_AUDIO | MenuItemCategory.CAT_CONTACT_ACCOUNTS |
                MenuItemCategory.CAT_CALL | MenuItemCategory.CAT_CONTACT |
                MenuItemCategory.CAT_OTHER | MenuItemCategory.CAT_ALL_IN_ONE |
                MenuItemCategory.CAT_APPS_ZIPPED | MenuItemCategory.CAT_APPS_DOCUMENT |
                MenuItemCategory.CAT_MEDIA_PHOTO | MenuItemCategory.CAT_RINGTONE |
                MenuItemCategory.CAT_MESSAGE | MenuItemCategory.CAT_MEDIA_VIDEO |
                MenuItemCategory.CAT_DOCUMENTS;

            GetData(dataType);
        }

        /// <summary>
        /// Checks each known flag in a fixed order, so the start order does not depend on how the
        /// mask was built. Flags outside these fourteen are ignored, and a mask with none of them
        /// starts no query. Example: CAT_MESSAGE | CAT_APPS gives the list [CAT_APPS, CAT_MESSAGE].
        /// </summary>
        public void GetData(MenuItemCategory dataType)
        {
            List<MenuItemCategory> queryTypeList = new List<MenuItemCategory>();

            if ((dataType & MenuItemCategory.CAT_ALL_IN_ONE) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_ALL_IN_ONE);
            }

            if ((dataType & MenuItemCategory.CAT_APPS) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_APPS);
            }

            if ((dataType & MenuItemCategory.CAT_MEDIA_AUDIO) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_MEDIA_AUDIO);
            }

            if ((dataType & MenuItemCategory.CAT_CONTACT_ACCOUNTS) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_CONTACT_ACCOUNTS);
            }

            if ((dataType & MenuItemCategory.CAT_CALL) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_CALL);
            }

            if ((dataType & MenuItemCategory.CAT_CONTACT) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_CONTACT);
            }

            if ((dataType & MenuItemCategory.CAT_OTHER) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_OTHER);
            }

            if ((dataType & MenuItemCategory.CAT_APPS_DOCUMENT) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_APPS_DOCUMENT);
            }

            if ((dataType & MenuItemCategory.CAT_MEDIA_PHOTO) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_MEDIA_PHOTO);
            }

            if ((dataType & MenuItemCategory.CAT_RINGTONE) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_RINGTONE);
            }

            if ((dataType & MenuItemCategory.CAT_MESSAGE) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_MESSAGE);
            }

            if ((dataType & MenuItemCategory.CAT_MEDIA_VIDEO) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_MEDIA_VIDEO);
            }

            if ((dataType & MenuItemCategory.CAT_APPS_ZIPPED) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_APPS_ZIPPED);
            }

            if ((dataType & MenuItemCategory.CAT_DOCUMENTS) != 0)
            {
                queryTypeList.Add(MenuItemCategory.CAT_DOCUMENTS);
            }

            QueryData(queryTypeList);
        }


        /// <summary>
        /// Blocks the caller until every listed query has ended, whether it succeeded or failed.
        /// </summary>
        void QueryData(List<MenuItemCategory> list)
        {
            var autoEvent = new AutoResetEvent(false);
            int totalCount = list.Count;
            // Workers update this count with Interlocked; the worker whose increment reaches
            // totalCount signals autoEvent.
            int queryedCount = 0;

            // Returning early matters: with no workers, nothing would ever set autoEvent and the
            // wait below would never end.
            if (totalCount == 0)
            {
                return;
            }

            foreach (var type in list)
            {
                // The slot is taken before the thread starts, so this loop itself waits while four
                // queries are running. Example: with fourteen categories, the first four start at
                // once, and the fifth starts only after one of them releases.
                _semaphore.WaitOne();
                FunctionInvoke.InvokeByThread(() =>
                {
                    QueryData(type);
                    Interlocked.Increment(ref queryedCount);

                    if(totalCount == queryedCount)
                    {
                        autoEvent.Set();
                    }

                    _semaphore.Release();

                }, "QueryAndroid" + type + "Thread",true, (error) =>
                {
                    // The error callback does the same counting and release as the success path,
                    // so a failed category still frees its slot and counts toward completion.
                    Interlocked.Increment(ref queryedCount);

                    if (totalCount == queryedCount)
                    {
                        autoEvent.Set();
                    }

                    _semaphore.Release();
                });
            }

            // Wakes when the last query signals; AutoResetEvent resets itself after releasing this
            // single waiter.
            autoEvent.WaitOne();
        }

        /// <summary>
        /// Fetches one category, merges it into _service, then reports that category's count
        /// through QueryCompletedEvent.
        /// </summary>
        void QueryData(MenuItemCategory dataType)
        {
            if (dataType == MenuItemCategory.CAT_MESSAGE)
            {
                // The message fetch runs inside the lock, so while it is in progress no other
                // category can merge or report.
                lock (_lockInit)
                {
                    AndroidMessage smsService = new AndroidMessage(_deiviceIP);
                    List<IMBSMSChat> smsList = smsService.GetMessage();

                    if (_service == null)
                    {
                        _service = new SELLEVEXDevice();
                    }

                    // Appends to any chats already held; earlier chats are kept.
                    _service.SmsChat.AddRange(smsList);

                    if (QueryCompletedEvent != null)
                    {
                        // Reports total messages, not chats: two chats holding 3 and 5 messages
                        // give 8.
                        QueryCompletedEvent(dataType, _service.SmsChat.ToList().Sum(p => p.SmsMessage.Count));
                    }
                }
            }
            else
            {
                //产生Service Protocol数据
                HttpBackup backup = new HttpBackup(_deiviceIP);
                // Network work runs before the lock is taken, so several categories can download
                // at the same time and only parsing and merging are serialized.
                byte[] bytes = backup.Query(dataType);

                //未取得数据，将无法生成有效的Google Protocol数据
                if (bytes == null)
                {
                    // With no bytes there is nothing to merge, and no count is reported for this
                    // category.
                    return;
                }

                lock (_lockInit)
                {
                    if (_service == null)
                    {
                        // The first successful category becomes the shared object; later ones
                        // merge into it.
                        _service = SELLEVEXDevice.Parser.ParseFrom(bytes);
                    }
                    else
                    {
                        // Protobuf MergeFrom appends repeated fields and overwrites singular ones
                        // that are set. Lists from different categories are therefore combined,
                        // and a category queried twice has its entries appended again.
                        _service.MergeFrom(SELLEVEXDevice.Parser.ParseFrom(bytes));
                    }

                    switch (dataType)
                    {
                        // The count reported for CAT_ALL_IN_ONE is the number of Apk entries.
                        case MenuItemCategory.CAT_ALL_IN_ONE:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Apk.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_APPS_ZIPPED:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Zipped.Count);
                                }
                            }
                            break;
                        // CAT_OTHER reports the Document count, which also includes any Book
                        // entries moved in by the CAT_APPS_DOCUMENT case.
                        case MenuItemCategory.CAT_OTHER:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Document.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_APPS_DOCUMENT:
                            {
                                //安卓只有一种Document，iTunes有Document和Book
                                //为了统一数据的处理。需要重新处理这个数据。
                                //1.添加Book的数据到Document中
                                //2.清除Book的数据
                                int movedCount = _service.Book.Count;
                                _service.Document.AddRange(_service.Book);
                                _service.Book.Clear();

                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, movedCount);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_APPS:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.App.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_CONTACT_ACCOUNTS:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Account.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_CALL:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.CallContact.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_CONTACT:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Contact.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_MESSAGE:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.SmsChat.ToList().Sum(p => p.SmsMessage.Count));
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_MEDIA_AUDIO:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Audio.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_MEDIA_PHOTO:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    // Photos are counted across all albums: albums holding 10 and
                                    // 2 photos give 12.
                                    QueryCompletedEvent(dataType, _service.Album.ToList().Sum(p => p.Photo.Count));
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_RINGTONE:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Ringtone.Count);
                                }
                            }
                            break;
                        case MenuItemCategory.CAT_MEDIA_VIDEO:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Video.Count);
                                }
                            }
                            break;
                        // CAT_DOCUMENTS is the device info category: its one record counts.
                        case MenuItemCategory.CAT_DOCUMENTS:
                            {
                                if (QueryCompletedEvent != null)
                                {
                                    QueryCompletedEvent(dataType, _service.Info == null ? 0 : 1);
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
}
