/*
 * Keeps one process-wide cache of items read from each connected device, keyed by serial number
 * and then by menu category, and reports them through events. LoadData first replays whatever is
 * cached. If any requested category is missing, it starts a background load for the whole device,
 * unless one is already running for that serial. The Android or iOS loader stores each category
 * through SetCount, which at once raises LoadDataEvent for it, so subscribers receive categories
 * one at a time before LoadDataCompleteEvent marks the end. A device disconnect drops its cache
 * entry, so the next LoadData reads the device again.
 */
using calriVio.DeviceConnectionManage;
using calriVio.MsgModel;
using calriVio.Utilities.ThreadInvoke;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Query.Android.Data;
using PhoneTrans.Query.Android.Model;
using PhoneTrans.Query.iOS.Data.Device;
using Prism.Events;
using Shared.BasicData;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using System.Diagnostics;
using PhoneTrans.Module.Base.Mvvm;
using calriVio.Utilities.WPF.Dialog;
using static PhoneTrans.Enums.PopupWindow.PopupWindowParameter;
using static PhoneTrans.Enums.PopupWindow.PopupWindowType;

namespace PhoneTrans.Module.Base.Cache
{
    /// <summary>
    /// Derives from DialogWindowBase so the Android loader can open its permission dialog.
    /// </summary>
    public class DataCacheManager : DialogWindowBase
    {
        /// <summary>
        /// Double-checked lazy singleton: the lock is taken only while no instance exists, and the
        /// inner check stops two threads that both passed the outer one from creating two caches.
        /// </summary>
        public static DataCacheManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInti)
                    {
                        if (_instance == null)
                        {
                            _instance = new DataCacheManager();
                        }
                    }
                }
                return _instance;
            }
        }

        public event EventHandler<LoadDataEventArgs> LoadDataEvent;

        /// <summary>
        /// SerialNumber is set only when LoadData was served fully from cache; after a real load,
        /// whether it succeeds or fails, it is null.
        /// </summary>
        public event EventHandler<LoadDataCompleteEventArgs> LoadDataCompleteEvent;
        /// <summary>
        /// Raised only while iOS contacts and bookmarks are queried, when the query layer reports
        /// iCloud as opened for that category.
        /// </summary>
        public event EventHandler<OpeniCloudEventArgs> OpeniCloudEvent;

        static object _lockInti = new object();
        static DataCacheManager _instance;

        /// <summary>
        /// Serial number to category to items; a category key stored with a null list still counts
        /// as cached.
        /// </summary>
        ConcurrentDictionary<string, Dictionary<MenuItemCategory, List<object>>> _dataPool;
        /// <summary>
        /// Serials with a load in progress, added in Go and removed when RealLoadData finishes or
        /// fails.
        /// </summary>
        HashSet<string> _runningTask;

        private DataCacheManager()
        {
            _dataPool = new ConcurrentDictionary<string, Dictionary<MenuItemCategory, List<object>>>();
            _runningTask = new HashSet<string>();

            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PubSubEvent<DeviceConnectMsg>>().Subscribe(DeviceConnectEvent);
        }

        /// <summary>
        /// Claims the load slot for a serial and returns false when a load is already running, so
        /// repeated LoadData or Refresh calls during a load start nothing.
        /// </summary>
        bool Go(string serialNumber)
        {
            if (_runningTask.Contains(serialNumber))
            {
                return false;
            }
            _runningTask.Add(serialNumber);
            return true;
        }

        void DeviceConnectEvent(DeviceConnectMsg msg)
        {
            // Only a Cancel message evicts the device; other connect kinds leave the cache
            // untouched.
            if (msg.ConnectKind == ConnectKind.Cancel)
            {
                _dataPool.TryRemove(msg.DeviceSerialNumber, out _);
            }
        }

        /// <summary>
        /// Every category is checked rather than stopping at the first miss, so each cached one is
        /// replayed even when a load follows. Example: requesting Contact and Photo with only
        /// Contact cached raises LoadDataEvent for Contact and then loads the whole device, which
        /// raises Contact again as it is restored. An empty list leaves allCached true and reports
        /// completion at once.
        /// </summary>
        public void LoadData(string serialNumber, List<MenuItemCategory> menuItemCategorys)
        {
            bool allCached = true;
            foreach (var item in menuItemCategorys)
            {
                if (!ReadFromCache(item, serialNumber))
                {
                    allCached = false;
                }
            }
            if (allCached)
            {
                LoadDataCompleteEvent?.Invoke(this, new LoadDataCompleteEventArgs { SerialNumber = serialNumber });
                return;
            }

            if (!Go(serialNumber))
            {
                return;
            }
            RealLoadData(serialNumber);
        }

        /// <summary>
        /// Skips the cache check and reloads every category, unless a load for this serial is
        /// already running.
        /// </summary>
        public void Refresh(string serialNumber)
        {
            if (!Go(serialNumber))
            {
                return;
            }
            RealLoadData(serialNumber);
        }

        /// <summary>
        /// The device type is read on the calling thread, and the loading and both completion paths
        /// run on the worker. The error callback also releases the serial, so a failed load does
        /// not block later loads.
        /// </summary>
        private void RealLoadData(string serialNumber)
        {
            var deviceBox = DeviceManager.Instance.GetDevice(serialNumber);

            FunctionInvoke.InvokeByThread(() =>
            {
                if (deviceBox.DeviceType == DeviceTypeEnum.Android)
                {
                    LoadAndroidData(serialNumber);
                }
                else
                {
                    LoadiOSData(serialNumber);
                }
                // Released before the completion event, so a handler that calls LoadData or
                // Refresh again can start a new load.
                _runningTask.Remove(serialNumber);
                LoadDataCompleteEvent?.Invoke(this, new LoadDataCompleteEventArgs());
            }, "Load_Data", true, (error) =>
            {
                _runningTask.Remove(serialNumber);
                LoadDataCompleteEvent?.Invoke(this, new LoadDataCompleteEventArgs());
            });
        }

        /// <summary>
        /// Shows the Android permission dialog for the device first, then queries the fixed
        /// category list one by one over the device's address.
        /// </summary>
        void LoadAndroidData(string serialNumber)
        {
            try
            {
                AddDialogWindowParameter(_deviceIdentity, serialNumber);
                OpenDialogWindow(AndroidCheckPermission);

                List<MenuItemCategory> list = new List<MenuItemCategory>();
                list.Add(MenuItemCategory.Contact);
                list.Add(MenuItemCategory.Video);
                list.Add(MenuItemCategory.Music);
                list.Add(MenuItemCategory.Bookmark);
                list.Add(MenuItemCategory.Photo);
                list.Add(MenuItemCategory.Message);
                list.Add(MenuItemCategory.Call_History);
                list.Add(MenuItemCategory.eBook);
                list.Add(MenuItemCategory.Book);
                list.Add(MenuItemCategory.App);
                list.Add(MenuItemCategory.VoiceMemo);
                list.Add(MenuItemCategory.Watchface);
                list.Add(MenuItemCategory.Calendar);

                //加载安卓端数据
                string ip = DeviceManager.Instance.GetAndroidIpAdress(serialNumber);
                QueryDevice.Instance.RemoveData(ip);
                list.ForEach((I) =>
                {
                    List<object> data = QueryDevice.Instance.QueryData(ip, I);

                    // Photo data is a list of albums, so its count is the total of photos across
                    // them: albums holding 3, null and 5 photos give 8. Other categories count
                    // list entries, and null data counts 0.
                    var _Count = I == MenuItemCategory.Photo ? data?.Sum(P => ((UniversalPhotoAlbum)P).Photos?.Count) ?? 0 : data?.Count ?? 0;
                    SetAndroidCount(serialNumber, new QueryAndroidDataEventArgs { menuItemCategory = I, datas = data, Count = _Count });
                });
            }
            catch (Exception ex)
            {
                // Any exception ends the Android load; categories stored before it stay cached,
                // and no later ones are queried.
                Trace.TraceError("Load android data ex:" + ex.Message);
            }
        }

        void SetAndroidCount(string serialNumber, QueryAndroidDataEventArgs args)
        {
            SetCount(serialNumber, args.menuItemCategory, (List<object>)args.datas);
        }

        /// <summary>
        /// Queries each iOS category in turn and stores it as soon as it returns; no permission
        /// dialog is shown first.
        /// </summary>
        void LoadiOSData(string serialNumber)
        {
            // The first callback argument is ignored; the event carries this load's serial number
            // and the reported category.
            Action<string, MenuItemCategory> callback = new Action<string, MenuItemCategory>((arg1,arg2) => {

                OpeniCloudEventArgs e = new OpeniCloudEventArgs { SerialNumber = serialNumber, MenuItemCategory = arg2 };
                OpeniCloudEvent?.Invoke(this, e);
            });
            // Subscribed only around the Contact, Bookmark and Bookmark_iOS queries and removed
            // before the rest.
            QueryiOSDevice.Instance.iCloudOpenedEvent += callback;
            var clist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Contact);
            SetCount(serialNumber, MenuItemCategory.Contact, clist);

            var bmList = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Bookmark);
            SetCount(serialNumber, MenuItemCategory.Bookmark, bmList);

            var bmiCloudList = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Bookmark_iOS);
            SetCount(serialNumber, MenuItemCategory.Bookmark_iOS, bmiCloudList);
          
            QueryiOSDevice.Instance.iCloudOpenedEvent -= callback;

            var lovelist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Love);
            SetCount(serialNumber, MenuItemCategory.Love, lovelist);

            var photolist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Photo);
            SetCount(serialNumber, MenuItemCategory.Photo, photolist);

            var messagelist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Message);
            SetCount(serialNumber, MenuItemCategory.Message, messagelist);

            var calllist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Call_History);
            SetCount(serialNumber, MenuItemCategory.Call_History, calllist);

            var voicelist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.VoiceMemo);
            SetCount(serialNumber, MenuItemCategory.VoiceMemo, voicelist);

            var notelist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Note);
            SetCount(serialNumber, MenuItemCategory.Note, notelist);

            var wfslist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.Watchface);
            SetCount(serialNumber, MenuItemCategory.Watchface, wfslist);

            var safaricookielist = QueryiOSDevice.Instance.QueryData(serialNumber, MenuItemCategory.SafariCookie);
            SetCount(serialNumber, MenuItemCategory.SafariCookie, safaricookielist);
        }

        /// <summary>
        /// A hit needs a non-empty serial with the category key present, and a null stored list is
        /// replayed as an empty one. Datas receives a copy of the cached entries, and the transfer
        /// type is Android or iOS by the device's type. On a miss, it returns false without raising
        /// anything.
        /// </summary>
        bool ReadFromCache(MenuItemCategory menuItemCategory, string serialNumber)
        {
            if (!string.IsNullOrEmpty(serialNumber) && _dataPool.TryGetValue(serialNumber, out var datas))
            {
                if (datas.ContainsKey(menuItemCategory))
                {
                    var arg = new LoadDataEventArgs();
                    DeviceBox deviceBox = DeviceManager.Instance.GetDevice(serialNumber);
                    arg.TransferDataType = deviceBox.DeviceType == DeviceTypeEnum.Android ? TransferDataType.Android : TransferDataType.iOS;
                    arg.SerialNumber = serialNumber;
                    arg.menuItemCategory = menuItemCategory;
                    arg.Datas.AddRange(datas[menuItemCategory] ?? new List<object>());
                    LoadDataEvent?.Invoke(this, arg);
                    return true;
                }
            }
            return false;
        }

        void SetCount(string serialNumber, MenuItemCategory menuItemCategory, List<object> datas)
        {
            Dictionary<MenuItemCategory, List<object>> item;
            // Reuses the device's dictionary when one exists and starts one otherwise; the
            // category entry is overwritten, so a reload replaces old items.
            if (_dataPool.ContainsKey(serialNumber))
            {
                item = _dataPool[serialNumber];
            }
            else
            {
                item = new Dictionary<MenuItemCategory, List<object>>();
            }
            item[menuItemCategory] = datas;
            // Adds the dictionary for a new serial; for an existing serial, the update stores the
            // same dictionary that was just changed.
            _dataPool.AddOrUpdate(serialNumber, item, (k, oldvalue) =>
            {
                return _dataPool[serialNumber] = item;
            });

            ReadFromCache(menuItemCategory, serialNumber);
        }
    }

    /// <summary>
    /// 加载数据的参数
    /// </summary>
    public class LoadDataEventArgs
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public MenuItemCategory menuItemCategory { get; set; }
        /// <summary>
        /// 传输类型
        /// </summary>
        public TransferDataType TransferDataType;
        /// <summary>
        /// 是否需要打开iCloud
        /// </summary>
        public bool OpeniCloud { get; set; } = false;
        /// <summary>
        /// 该数据项的数据
        /// </summary>
        public List<object> Datas { get; set; } = new List<object>();
    }

    /// <summary>
    /// 加载完成的参数
    /// </summary>
    public class LoadDataCompleteEventArgs
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNumber { get; set; }
    }

    public class OpeniCloudEventArgs
    {
        /// <summary>
        /// 选择的菜单类型
        /// </summary>
        public MenuItemCategory MenuItemCategory { get; set; }

        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNumber { get; set; }
    }
}
