/*
 * Reads, writes and clears a device's browser bookmarks through a bookmark service object, but
 * only when the service's validity check reports false. Each public operation passes one or more
 * actions to CheckServiceState, which first calls IsOpeniCloud to create the service or rebind it
 * to the device; then, for each action, it opens the service, runs the action and closes it. When
 * the check reports true, no action runs and a Disabled-category event is raised instead.
 */
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.Information.Factory;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace PhoneTrans.Query.iOS.Data.Device.ByService
{
    public class BookmarkService : ServiceBase
    {
        /// <summary>
        /// Created on first use by either IsOpeniCloud overload and rebound to the current device
        /// on every call.
        /// </summary>
        IServiceBookmark _service;
        public BookmarkService(string deviceNumber)
            : base(deviceNumber)
        {

        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public List<Bookmark> QuertData()
        {
            // Stays null when the actions do not run or the service fails to open, so callers must
            // handle null.
            List<Bookmark> data = null;
            CheckServiceState(_deviceNumber, () =>
            {
                data = _service.QueryBookmarks();
            });
            return data;
        }
        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertData(List<Bookmark> data)
        {
            bool ret = false;
            CheckServiceState(_deviceNumber, () =>
            {
                ret = _service.InsertBookmarks(data);
                if (ret)
                {
                    // SuccessCount is set to the full input count, and only on success.
                    SuccessCount = data.Count;
                }
            });

            return ret;
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllData()
        {
            bool ret = false;
            CheckServiceState(_deviceNumber, () =>
            {
                // The two actions run in order, each in its own open-close session; only the second
                // sets ret, so the result is the delete outcome, or false when the delete does not complete.
                _service.QueryBookmarkKeys();
            }
            , () =>
            {
                ret = _service.DeleteAllBookmarks();
            });

            return ret;
        }

        public void CheckServiceState(string deviceNumber, params Action[] callBacks)
        {
            IsOpeniCloud(deviceNumber, () =>
            {
                if (callBacks != null)
                {
                    // An open failure raises a Bookmarks-category failure event and skips only that
                    // action; later actions still try to open the service.
                    for (int i = 0; i < callBacks.Length; i++)
                    {
                        if (_service.OpenBookmarkService())
                        {
                            try
                            {
                                callBacks[i]?.Invoke();
                            }
                            catch (Exception ex)
                            {
                                Trace.TraceError("query contact by service failed: " + ex.Message);
                            }

                            _service.CloseBookmarkService();
                        }
                        else
                        {
                            OnQueryDataFailedEvent(deviceNumber, MenuItemCategory.Bookmarks);//有提示框的
                        }
                    }
                }
            });
        }

        public override void IsOpeniCloud(string deviceNumber, Action callBack)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceBookmark();
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);

            bool isOpen = _service.CheckBookmarkValid();
            if (isOpen == false)
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
            else
            {
                OniCloudOpenedEvent(deviceNumber, MenuItemCategory.Disabled);//更新enable数据
            }
        }

        public override void Stop()
        {

        }
        /// <summary>
        /// Returns the validity check directly, without raising any event or running callbacks.
        /// </summary>
        public override bool IsOpeniCloud(string deviceNumber)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceBookmark();
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            return _service.CheckBookmarkValid();
        }
    }
}
