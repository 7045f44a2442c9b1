/*
 * Abstract base view model for screens where the user picks data categories to move. Each category
 * is a DataItemModel in DataList, which goes from loading to loaded and then to selected or not.
 * From those states the base class derives the tri-state IsAllSelected and NextEnaled. A subclass
 * fills DataList from BuildDataItemModel, calls ResetAllCategoryState before a reload, and calls
 * LoadDataCompleted as each category finishes. Before a transfer it can call the blocking checks
 * for passcode, find-my-iPhone and cloud sync. Each check keeps re-testing the device for as long
 * as the user confirms the popup, and stops when the user declines.
 */
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.BL;
using PhoneTrans.Module.Base.Models;
using PhoneTrans.Module.Base.Mvvm;
using PhoneTrans.Module.Base.PubSubEvent;
using PhoneTrans.Module.Base.Utilities;
using PhoneTrans.Query.iOS.Data.Device.ByService;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using calriVio.DeviceConnectionManage;

namespace PhoneTrans.Module.Base.ViewModel.SelectData
{
    public abstract class SelectDataBaseViewModel : ViewModelBase
    {
        TextBlock _selectionTitle;

        public TextBlock SelectionTitle
        {
            get { return _selectionTitle; }
            set { SetProperty(ref _selectionTitle, value); }
        }

        string _selectionWarning;
        public string SelectionWarning
        {
            get { return _selectionWarning; }
            set { SetProperty(ref _selectionWarning, value); }
        }

        string _nextStepContent;
        public string NextStepContent
        {
            get { return _nextStepContent; }
            set { SetProperty(ref _nextStepContent, value); }
        }
        /// <summary>
        /// Unlike the other properties this one is a plain auto-property, so setting it raises no
        /// change notification.
        /// </summary>
        public bool IsDeviceDisconnected { get; set; }


        Visibility _selectionTipVisibility;
        public Visibility SelectionTipVisibility
        {
            get { return _selectionTipVisibility; }
            set { SetProperty(ref _selectionTipVisibility, value); }
        }

        Visibility _selectionWarningVisibility = Visibility.Collapsed;
        public Visibility SelectionWarningVisibility
        {
            get { return _selectionWarningVisibility; }
            set { SetProperty(ref _selectionWarningVisibility, value); }
        }

        TextBlock _selectionTipText;
        public TextBlock SelectionTipText
        {
            get { return _selectionTipText; }
            set { SetProperty(ref _selectionTipText, value); }
        }

        string _selectionTipButtonContent;
        public string SelectionTipButtonContent
        {
            get { return _selectionTipButtonContent; }
            set { SetProperty(ref _selectionTipButtonContent, value); }
        }

        /// <summary>
        /// Tri-state "select all" value: false when nothing is selected, null when only some items
        /// are, and true when all loaded items with data are selected. CheckSelectionState sets it,
        /// and OnSelectionChangedCommand reads it back when the user toggles the box.
        /// </summary>
        bool? _isAllSelected = false;
        public bool? IsAllSelected
        {
            get { return _isAllSelected; }
            set { SetProperty(ref _isAllSelected, value); }
        }

        Visibility _selectionTipButtonVisibility;
        public Visibility SelectionTipButtonVisibility
        {
            get { return _selectionTipButtonVisibility; }
            set { SetProperty(ref _selectionTipButtonVisibility, value); }
        }

        Visibility _selectionAllVisibility;
        public Visibility SelectionAllVisibility
        {
            get { return _selectionAllVisibility; }
            set { SetProperty(ref _selectionAllVisibility, value); }
        }

        Visibility _refreshVisibility;
        public Visibility RefreshVisibility
        {
            get { return _refreshVisibility; }
            set { SetProperty(ref _refreshVisibility, value); }
        }

        /// <summary>
        /// True while at least one loaded item that has data is selected, which lets the user move
        /// to the next step.
        /// </summary>
        bool _nextEnaled;
        public bool NextEnaled
        {
            get { return _nextEnaled; }
            set { SetProperty(ref _nextEnaled, value); }
        }

        bool isRefreshEnabled = true;
        public bool IsRefreshEnabled
        {
            get { return isRefreshEnabled; }
            set { SetProperty(ref isRefreshEnabled, value); }
        }

        public DelegateCommand NextStepCommand { get; private set; }

        public DelegateCommand SelectionTipCommond { get; private set; }

        public DelegateCommand SelectionChangedCommand { get; private set; }

        public DelegateCommand RefreshCommand { get; private set; }

        public DelegateCommand<RoutedEventArgs> UnloadedCommand { get; set; }

        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; set; }

        public ObservableCollection<DataItemModel> DataList { get; } = new ObservableCollection<DataItemModel>();

        /// <summary>
        /// Raised for an item whose category bits overlap the mask 131080 when that item becomes
        /// selected, either by a click or on load.
        /// </summary>
        public Action<DataItemModel> SelectionChangedEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectDataBaseViewModel()
        {
            NextStepCommand = new DelegateCommand(NextStep);
            SelectionTipCommond = new DelegateCommand(OnSelectionTipCommand);
            SelectionChangedCommand = new DelegateCommand(OnSelectionChangedCommand);
            RefreshCommand = new DelegateCommand(RefreshData);

            UnloadedCommand = new DelegateCommand<RoutedEventArgs>(OnUnloaded);
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);

            // Every collection change rebinds ClickCommand on all items, so items added later also
            // route clicks to OnItemClickCommand.
            DataList.CollectionChanged += DataList_CollectionChanged;


            //注册消息
            EventAggregator.GetEvent<DisDeviceMsgPubSubEvent>().Subscribe(s1 =>
            {
                // The publisher of a DisDeviceMsg receives OnCanBack through the message, so it
                // can ask this view model whether going back is allowed for a given device serial.
                s1.CanBackFunc = OnCanBack;
            }, Prism.Events.ThreadOption.UIThread);
        }

        public abstract void NextStep();

        public virtual void OnUnloaded(RoutedEventArgs obj)
        {

        }

        public virtual void OnLoaded(RoutedEventArgs obj)
        {
        }

        public abstract void OnSelectionTipCommand();

        public abstract void RefreshData();

        public PhoneTrans.Module.Base.Models.DataItemModel GetDeviceItem(MenuItemCategory type)
        {
            return DataList.FirstOrDefault(i => i.DataItemCategory == type);
        }

        private void DataList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A new DelegateCommand replaces the old one on every item each time, so existing
            // items are rebound as well.
            DataList.ToList().ForEach(p => p.ClickCommand = new DelegateCommand<DataItemModel>(OnItemClickCommand));
        }

        public virtual bool OnCanBack(string serialumber)
        {
            return true;
        }

        private void OnSelectionChangedCommand()
        {
            // Copies the "select all" value onto every item that has finished loading and has
            // data. The return inside the lambda only skips the current item, so items still
            // loading or empty keep their state.
            DataList.ToList().ForEach(p =>
            {
                if (!p.IsLoadCompleted || !p.IsHasData)
                {
                    return;
                }
                p.IsSelected = _isAllSelected.Value;
            });
            // Next is enabled as soon as any loaded item with data is selected.
            NextEnaled = DataList.ToList().FirstOrDefault(p => p.IsLoadCompleted && p.IsHasData && p.IsSelected) != null;
        }
        /// <summary>
        /// Counts loaded items that have data, then counts selected items that have data, and maps
        /// the pair onto IsAllSelected. Example: with 3 loaded items, 0 selected gives false, 2
        /// selected gives null (partial), and 3 selected gives true.
        /// </summary>
        private void CheckSelectionState()
        {
            int count = DataList.ToList().FindAll(p => p.IsHasData && p.IsLoadCompleted).Count;
            int selectedCount = DataList.ToList().FindAll(p => p.IsHasData && p.IsSelected).Count;
            if (selectedCount == 0)
            {
                IsAllSelected = false;
            }
            else if (selectedCount < count)
            {
                bool? v = null;
                IsAllSelected = v;
            }
            else
            {
                IsAllSelected = true;
            }
            // Next is enabled for both the partial (null) case and the all-selected (true) case.
            NextEnaled = IsAllSelected != false;
        }


        /// <summary>
        /// Called through each item's ClickCommand after the user toggles it. It raises
        /// SelectionChangedEvent for masked categories that are now selected, then recomputes the
        /// aggregate state.
        /// </summary>
        public virtual void OnItemClickCommand(DataItemModel itemModel)
        {
            if (((long)itemModel.DataItemCategory & 131080L) > 0 && itemModel.IsSelected == true)
            {
                SelectionChangedEvent?.Invoke(itemModel);
            }
            CheckSelectionState();
        }

        /// <summary>
        /// Each category gets its icon and title from the keys that MemuItemResourceKeyProvider
        /// returns. It starts disabled, loading, without data and without a checkbox until
        /// LoadDataCompleted updates it. Adding the result to DataList binds its click command.
        /// </summary>
        protected List<DataItemModel> BuildDataItemModel(List<MenuItemCategory> types)
        {
            return types.Select(item => new { item, menu = MemuItemResourceKeyProvider.GetItemResourceKey((item)) })
                        .Select(d => new DataItemModel
                        {
                            IcoSource = GetImageSourceValue(d.menu.cnMenuResourceKey),
                            Title = GetResourceValue(d.menu.enMenuResourceKey),
                            IsEnabled = false,
                            IsLoadingData = true,
                            IsHasData = false,
                            IsShowCheckBox = false,
                            DataItemCategory = d.item
                        }).ToList();

        }

        /// <summary>
        /// Puts every item back into the loading state and clears its count and data. Next and
        /// Refresh are also disabled, so nothing can proceed while data reloads. Datas is
        /// null-checked because an item that has never finished loading has no list yet.
        /// </summary>
        public void ResetAllCategoryState()
        {
            NextEnaled = false;
            IsRefreshEnabled = false;
            foreach (var item in DataList)
            {
                item.IsEnabled = false;
                item.IsHasData = false;
                item.IsLoadCompleted = false;
                item.IsLoadingData = true;
                item.IsSelected = false;
                item.IsShowCheckBox = false;
                item.IsShowCloud = false;
                item.Count = "";
                item.Datas?.Clear();
            }
        }


        /// <summary>
        /// Applies one category's load result to its item and then recomputes the selection state.
        /// A category that is not in DataList is ignored.
        /// </summary>
        public void LoadDataCompleted(MenuItemCategory itemCategory, List<object> data, long count)
        {
            var item = DataList.FirstOrDefault(p => p.DataItemCategory == itemCategory);
            if (item == null)
            {
                return;
            }

            // A cloud-flagged item stays enabled and checkable even though it is marked as having
            // no data. Because of this, CheckSelectionState does not count it.
            if (!item.IsShowCloud)
            {
                item.IsEnabled = count > 0;
                item.IsHasData = count > 0;
                item.IsShowCheckBox = count > 0;
            }
            else
            {
                item.IsEnabled = true;
                item.IsHasData = false;
                item.IsShowCheckBox = true;
            }

            item.IsLoadCompleted = true;
            item.IsLoadingData = false;
            // Items with data start out selected by default.
            item.IsSelected = count > 0;
            item.Datas = data;
            // A negative count means the count is unknown and shows as blank. Example: count -1
            // gives Count "", and also IsSelected false and IsHasData false for a non-cloud item.
            if (count >= 0)
            {
                item.Count = count.ToString();
            }
            else
            {
                item.Count = string.Empty;
            }

            if (((long)item.DataItemCategory & 131080L) > 0 && item.IsSelected == true)
            {
                SelectionChangedEvent?.Invoke(item);
            }
            CheckSelectionState();
        }

        /// <summary>
        /// Re-checks the passcode requirement each time the user presses OK on the confirmation
        /// prompt. It returns true once no passcode is needed, and false if the user cancels while
        /// a passcode is still required.
        /// </summary>
        public bool IsContinueForDevicePasscode(string deviceNumber)
        {
            bool result;
            do
            {
                result = DeviceManager.Instance.IsNeedInputDevicePasscode(deviceNumber);
            } while (result && OpenConfirmationWindow(GetResourceValue("transferComplete_Cancel_PassWord"), ConfirmationWindowButtonType.OkCancel));
            return !result;
        }

        /// <summary>
        /// While find-my-iPhone is on, it opens the close-find-my-iPhone dialog with the device
        /// identity and re-checks each time the dialog returns true. It returns true once the
        /// feature is off, and false if the user dismisses the dialog while the feature is still
        /// on.
        /// </summary>
        public bool IsContinueDeviceFindMyiPhone(string deviceNumber)
        {
            bool result;
            do
            {
                result = DeviceManager.Instance.IsOpenFindMyiPhone(deviceNumber);
                if (!result)
                {
                    break;
                }
                AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, deviceNumber);
            } while (OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone));
            return !result;
        }

        /// <summary>
        /// Checks only the Calendar, Contacts and Bookmarks keys of the transfer data against the
        /// target device. For each one whose cloud sync is on, it shows the close-cloud dialog with
        /// that category and device, and re-checks while the dialog returns true. If the dialog
        /// returns false for any category, the whole check stops and returns false.
        /// </summary>
        public bool IsOpeniCloudBeforeTransfer(ParametersBase parameters)
        {
            bool result = true;
            ServiceBase service = null;
            foreach (var pair in parameters.Data)
            {
                switch (pair.Key)
                {
                    case MenuItemCategory.Calendar:
                        service = new CalendarService(parameters.TargetNumber);
                        var calendarName = GetResourceValue("BackupData_Calendar");
                        break;
                    case MenuItemCategory.Contacts:
                        service = new ContactService(parameters.TargetNumber);
                        var contactsName = GetResourceValue("BackupData_Contacts");
                        break;
                    case MenuItemCategory.Bookmarks:
                        service = new BookmarkService(parameters.TargetNumber);
                        var bookmarksName = GetResourceValue("BackupData_Bookmarks");
                        break;
                    default:
                        break;
                }

                if (service != null)
                {
                    bool next = true;
                    do
                    {
                        if (service.IsOpeniCloud(parameters.TargetNumber))
                        {
                            AddDialogWindowParameter(PopupWindowParameter.Catelog, pair.Key);
                            AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, parameters.TargetNumber);
                            next = OpenDialogWindow(PopupWindowType.CloseCloudView);
                        }
                        else
                        {
                            break;
                        }

                    } while (next);
                    if (!next)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public virtual void OniCloudOpened(string deviceNumber, MenuItemCategory category)
        {

        }

        /// <summary>
        /// The resource string is formatted with the device name as its first placeholder, and a
        /// null name becomes empty. The warning banner is made visible before the text is set.
        /// </summary>
        protected void SetSelectionWarningTip(string tipKey = "PTP_SelectionDataWarning", string deviceName = "")
        {
            deviceName = deviceName ?? "";
            SelectionWarningVisibility = Visibility.Visible;
            SelectionWarning = string.Format(GetResourceValue(tipKey), deviceName);
        }
    }
}
