/*
 * Fetches data from a connected Android phone, addressed by its IP, and converts one requested
 * category into common records. One QueryWaitModel per IP caches the fetched data, so later
 * lookups skip the fetch. The singleton subscribes to DeviceManager disconnects; when an Android
 * phone goes away, it cancels that phone's entry and drops it. The whole lookup, fetch included,
 * runs inside the static _lockQuery, so lookups for all phones and disconnect handling run one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities.Extensions;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Query.Android.Model;
using PhoneTrans.Query.Android.Data.Convert;
using Shared.BasicData;
using calriVio.Utilities.FileOperation;
using calriVio.AndroidCore.Android.Data;
using PhoneTrans.Transmission.DataConversion;

namespace PhoneTrans.Query.Android.Data
{
    /// <summary>
    /// 负责查询已连接的Android设备的数据
    /// 不触发任何事件，主动从设备中获取数据返回到调用处。
    /// </summary>
    public class QueryDevice
    {
        /// <summary>
        /// 存储等待查询的设备，key为设备IP
        /// </summary>
        Dictionary<string, QueryWaitModel> _queryList = new Dictionary<string, QueryWaitModel>();
        /// <summary>
        /// 用于查询的锁
        /// </summary>
        static object _lockQuery = new object();

        static QueryDevice _queryDeviceDataTool = null;
        static object _lockInti = new object();

        public static QueryDevice Instance
        {
            get
            {
                if (_queryDeviceDataTool == null)
                {
                    lock (_lockInti)
                    {
                        if (_queryDeviceDataTool == null)
                        {
                            _queryDeviceDataTool = new QueryDevice();
                            // Subscribed once, when the single instance is created, so disconnect
                            // handling starts with the first use of Instance.
                            DeviceManager.Instance.DisconnectEvent += _queryDeviceDataTool.Instance_DisconnectEvent;
                        }
                    }
                }
                return _queryDeviceDataTool;
            }
        }

        /// <summary>
        /// 处理从DeviceManager中返回的断开连接事件
        /// </summary>
        /// <param name="connectedDeviceType">断开连接的设备类型</param>
        /// <param name="deviceIP">断开连接的设备IP</param>
        private void Instance_DisconnectEvent(ConnectedDeviceType connectedDeviceType, string deviceIP)
        {
            // Other device types are ignored; the entry is keyed by the IP the event reports.
            if (connectedDeviceType == ConnectedDeviceType.Android)
            {
                string deviceUniqueID = deviceIP;
                lock (_lockQuery)
                {
                    if (_queryList.ContainsKey(deviceUniqueID))
                    {
                        _queryList[deviceUniqueID].IsCancel = true;
                        _queryList.Remove(deviceUniqueID);
                    }
                }
            }
        }

        /// <summary>
        /// 查询已连接的Android设备的数据。
        /// 可同时查询多个设备上的数据，根据设备IP进行查询排队。
        /// 查询结果直接返回
        /// </summary>
        /// <param name="deviceIP">设备IP</param>
        /// <param name="dataType">查询的数据类型</param>
        /// <returns>查询的数据，失败则返回null</returns>
        public List<object> QueryData(string deviceIP, MenuItemCategory dataType)
        {
            // A null or empty IP returns null without creating an entry.
            if (string.IsNullOrEmpty(deviceIP))
            {
                return null;
            }
            lock (_lockQuery)
            {
                QueryWaitModel model = null;
                if (_queryList.ContainsKey(deviceIP))
                {
                    model = _queryList[deviceIP];
                    model.QueryType = dataType;//查询同一个设备的同一个数据，则取上一次进来的数据类型。
                }
                else
                {
                    model = new QueryWaitModel()
                    {
                        DeviceIP = deviceIP,
                        QueryType = dataType
                    };
                    _queryList.Add(deviceIP, model);
                }
                // Called while holding _lockQuery, so a slow fetch delays every other lookup,
                // RemoveData and disconnect handling until it ends.
                return Query(model);
            }
        }

        /// <summary>
        /// Drops the cached entry without setting IsCancel, so the next lookup for this IP fetches
        /// from the phone again.
        /// </summary>
        public void RemoveData(string deviceIP)
        {
            lock (_lockQuery)
            {
                if (_queryList.ContainsKey(deviceIP))
                {
                    _queryList.Remove(deviceIP);
                }
            }
        }

        private List<object> Query(QueryWaitModel model)
        {
            // The phone is contacted only when nothing is cached for this IP.
            if (model.Data == null)
            {
                AndroidData androidData = new AndroidData(model.DeviceIP);
                model.Data = androidData.GetDataService();
            }
            if (model.IsCancel)
            {
                return null;
            }
            // A fetch that yields null leaves Data null, so the next lookup retries the fetch.
            if (model.Data == null)
            {
                return null;
            }
            // BackupPath is never set for phone models, so the converter gets null and
            // concatenated paths stay the phone's own paths.
            ConvertData convertData = new ConvertData(model.BackupPath);
            return convertData.Convert(model.Data, model.QueryType);
        }
    }
}
