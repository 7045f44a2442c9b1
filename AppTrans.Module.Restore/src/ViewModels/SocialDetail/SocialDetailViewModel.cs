/*
 * Drives a page that lists the chats or call groups of one app backup, shows the messages or calls
 * of the entry picked, and lets the user tick entries to restore, export or print them.
 * OnNavigatedTo stores the RestoreParameter passed by navigation. OnLoaded uses it to set the
 * title, then runs LoadSocialData on a worker thread, which fills ChatList, CallGroupList and the
 * bound Collection, with the adds made on the main thread. Ticks live on each
 * SelectableBase.IsChecked, and CollectionCheckChange and AllCheckedChanged keep the three-state
 * header AllChecked and SelectText in step, sharing the IsAllChecking flag so neither re-triggers
 * the other. Restore and export write into the shared RestoreParameter and navigate on with it,
 * while print renders to the temp folder and keeps a wait tip open until the exporter reports
 * back.
 */
using calriVio.Analysis.GoogleTracing;
using AppTrans.Interactive.EventMessage;
using calriVio.Interactive.Models.SocialModel;
using AppTrans.Module.Base;
using AppTrans.Module.Base.Tools;
using ChatHistoryExport = AppTrans.Module.Base.Tools.ChatHistoryExport;
using AppTrans.Module.Restore.Enums;
using AppTrans.Module.Restore.Models;
using AppTrans.Module.Restore.Parameter;
using calriVio.Service.AppQuery;
using calriVio.Utilities;
using calriVio.Utilities.Config;
using calriVio.Utilities.ThreadInvoke;
using ThreadInvoke = calriVio.Utilities.ThreadInvoke;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AppTrans.Module.Restore.ViewModels.SocialDetail
{
    public class SocialDetailViewModel : StepModuleBase
    {
        #region 字段属性
        /// <summary>
        /// The RestoreParameter received in OnNavigatedTo and handed on to the following pages.
        /// Restore, export and print write their choices into it before navigating. OnLoaded,
        /// LoadSocialData and the restore and export handlers read it without a null check, so
        /// OnNavigatedTo has to run first.
        /// </summary>
        RestoreParameter _restoreParameter;
        /// <summary>
        /// 备份查询
        /// </summary>
        private IQueryApp _queryApp;

        /// <summary>
        /// True when the page shows call groups instead of chats. LoadSocialData and
        /// OnSwitchDetailType set it, and export and print read it to pick the call or the chat
        /// exporter.
        /// </summary>
        bool _isCallHistory = false;
        /// <summary>
        /// Re-entrancy flag. While it is true, AllCheckedChanged and CollectionCheckChange return
        /// at once, so programmatic changes to AllChecked or to item ticks do not cascade.
        /// </summary>
        private bool IsAllChecking = false;
        /// <summary>
        /// Set in OnLoaded when SocialGBackupPath is non-empty. InitSocialType and LoadSocialData
        /// both branch on it, so it must be assigned before either of them runs.
        /// </summary>
        private bool IsGoogle = false;
        private bool IsWhatsApp = false;
        /// <summary>
        /// Full list kept while a search filter is active. Empty means no filter is in force, and
        /// OnSearch restores Collection from it when the query is cleared.
        /// </summary>
        List<object> _CacheSearch = new List<object>();
        /// <summary>
        /// Exporter built by the latest export or print. Print subscribes to its completion event
        /// and removes the handler again once the wait loop ends.
        /// </summary>
        HistoryExport _historyExport;
        /// <summary>
        /// Written by the print worker's error callback and by the completion handler while the UI
        /// thread loops in OnPrintDoc. Because it is volatile, each pass of that loop reads the
        /// current value.
        /// </summary>
        private volatile bool IsShowPrintTips = true;

        public DelegateCommand<SelectionChangedEventArgs> SwitchCollectionCommand { get; private set; }
        public DelegateCommand<object> ExportDocCommand { get; private set; }
        public DelegateCommand<object> RestoreCommand { get; private set; }
        public DelegateCommand PrintDocCommand { get; private set; }
        public DelegateCommand<object> ItemsClickCommand { get; private set; }
        public DelegateCommand<SelectionChangedEventArgs> SwitchDetailTypeCommand { get; private set; }
        public DelegateCommand<RoutedEventArgs> SearchFocusCommand { get; private set; }
        public DelegateCommand<RoutedEventArgs> SearchLostFocusCommand { get; private set; }
        public DelegateCommand<TextChangedEventArgs> SearchTextChangeCommand { get; private set; }
        public DelegateCommand<TextCompositionEventArgs> SearchTexInputCommand { get; private set; }
        public DelegateCommand SearchCommand { get; private set; }

        /// <summary>
        /// 消息选择框事件
        /// </summary>
        private static readonly RoutedEvent events = EventManager.RegisterRoutedEvent("select", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(ComboBox));

        #region 属性

        /// <summary>
        /// Three-state header value: true when every item in Collection is checked, false when none
        /// is, and null when the selection is partial. Prism's SetProperty calls AllCheckedChanged
        /// only when the value actually changes, so assigning the current value does not re-tick
        /// the items.
        /// </summary>
        private bool? _allChecked = false;
        public bool? AllChecked
        {
            get => _allChecked;
            set => SetProperty(ref _allChecked, value, AllCheckedChanged);
        }

        private bool _hasCall;

        /// <summary>
        /// 是否存在通话记录
        /// </summary>
        public bool HasCall
        {
            get { return _hasCall; }
            set { SetProperty(ref _hasCall, value); }
        }

        /// <summary>
        /// OnLoaded sets this true only for a Google-source backup viewed in message mode.
        /// </summary>
        private bool _restoreVisibility = true;
        /// <summary>
        /// 预览界面是否可用
        /// </summary>
        public bool RestoreVisibility
        {
            get { return _restoreVisibility; }
            set { SetProperty(ref _restoreVisibility, value); }
        }

        private bool _openExport;

        /// <summary>
        /// 是否打开导出菜单
        /// </summary>
        public bool OpenExport
        {
            get { return _openExport; }
            set { SetProperty(ref _openExport, value); }
        }

        private bool _noData = false;
        /// <summary>
        /// 无数据提示界面是否展示
        /// </summary>
        public bool NoData
        {
            get { return _noData; }
            set { SetProperty(ref _noData, value); }
        }

        private bool _detailNoData = false;
        /// <summary>
        /// 详情无数据提示界面是否展示
        /// </summary>
        public bool DetailNoData
        {
            get { return _detailNoData; }
            set { SetProperty(ref _detailNoData, value); }
        }

        private bool _collectionNoData = false;
        /// <summary>
        /// 列表 无数据提示界面是否展示
        /// </summary>
        public bool CollectionNoData
        {
            get { return _collectionNoData; }
            set { SetProperty(ref _collectionNoData, value); }
        }

        private string _detailTitle;
        /// <summary>
        /// 详情标题
        /// </summary>
        public string DetailTitle
        {
            get { return _detailTitle; }
            set { SetProperty(ref _detailTitle, value); }
        }

        /// <summary>
        /// Starts true, and ClearCache sets it back to true. LoadSocialData sets it false when it
        /// finishes, whether data was found or not.
        /// </summary>
        private bool _loading = true;

        public bool Loading
        {
            get { return _loading; }
            set { SetProperty(ref _loading, value); }
        }

        /// <summary>
        /// The list the user ticks and searches. It holds SocialChatModel or SocialCallGroupModel
        /// items depending on _isCallHistory. During a search it holds only the matches, while the
        /// full set sits in _CacheSearch. The instance is cleared and refilled rather than
        /// replaced.
        /// </summary>
        private ObservableCollection<object> _collection = new ObservableCollection<object>();
        /// <summary>
        /// 列表
        /// </summary>
        public ObservableCollection<object> Collection
        {
            get { return _collection; }
            set { SetProperty(ref _collection, value); }
        }

        /// <summary>
        /// Messages or calls of the entry picked in Collection, refilled by SwitchChatCollection or
        /// SwitchCallGroup.
        /// </summary>
        private ObservableCollection<object> _detailList = new ObservableCollection<object>();
        /// <summary>
        /// 内容列表
        /// </summary>
        public ObservableCollection<object> DetailList
        {
            get { return _detailList; }
            set { SetProperty(ref _detailList, value); }
        }

        private bool _isSearchFocused;

        /// <summary>
        /// 是否搜索框focues
        /// </summary>
        public bool IsSearchFocused
        {
            get { return _isSearchFocused; }
            set { SetProperty(ref _isSearchFocused, value); }
        }



        private int _selectIndex;
        /// <summary>
        /// 选中消息类型索引
        /// </summary>
        public int SelectIndex
        {
            get { return _selectIndex; }
            set { SetProperty(ref _selectIndex, value); }
        }

        private string _selectText;
        /// <summary>
        /// 列表被选中描述
        /// </summary>
        public string SelectText
        {
            get { return _selectText; }
            set { SetProperty(ref _selectText, value); }
        }

        private string _homeTitle = "";
        public override string HomeTitle
        {
            get { return this._homeTitle; }
            set { this.SetProperty<string>(ref this._homeTitle, value); }
        }

        private string _searchContent;
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent
        {
            get { return _searchContent; }
            set { SetProperty(ref _searchContent, value); }
        }
        /// <summary>
        /// 引导空白页提示图
        /// </summary>
        private ImageSource _socialNoDataImg;
        public ImageSource SocialNoDataImg
        {
            get { return _socialNoDataImg; }
            set { SetProperty(ref _socialNoDataImg, value); }
        }

        /// <summary>
        /// Source list in chat mode. Restore takes the chats whose IsChecked is true from it, and
        /// export and print pass it to the chat exporters.
        /// </summary>
        private List<SocialChatModel> _chatlist;
        /// <summary>
        /// 聊天模型集合
        /// </summary>
        public List<SocialChatModel> ChatList
        {
            get { return _chatlist; }
            set { SetProperty(ref _chatlist, value); }
        }

        private List<SocialCallGroupModel> _callGorupCollection;

        /// <summary>
        /// 通话记录集合
        /// </summary>
        public List<SocialCallGroupModel> CallGroupList
        {
            get { return _callGorupCollection; }
            set { SetProperty(ref _callGorupCollection, value); }
        }

        /// <summary>
        /// Fixed at the SelectData step for this page.
        /// </summary>
        public override Theme.Default.Controls.Step CurrentStep
        {
            get => Theme.Default.Controls.Step.SelectData;
        }

        #endregion 属性
        #endregion

        /// <summary>
        /// Wires each command to its handler. No data is loaded here; that waits for OnLoaded.
        /// </summary>
        public SocialDetailViewModel(IQueryApp queryApp)
        {
            _queryApp = queryApp;
            SwitchDetailTypeCommand = new DelegateCommand<SelectionChangedEventArgs>(OnSwitchDetailType);
            SearchFocusCommand = new DelegateCommand<RoutedEventArgs>(OnSearchFocus);
            SearchTextChangeCommand = new DelegateCommand<TextChangedEventArgs>(OnSearchTextChange);
            SearchTexInputCommand = new DelegateCommand<TextCompositionEventArgs>(OnSearchTextInput);
            SearchLostFocusCommand = new DelegateCommand<RoutedEventArgs>(OnSearchLostFocus);
            SwitchCollectionCommand = new DelegateCommand<SelectionChangedEventArgs>(OnSwitchCollection);
            ExportDocCommand = new DelegateCommand<object>(OnExportDoc);
            RestoreCommand = new DelegateCommand<object>(OnRestoreDoc);
            PrintDocCommand = new DelegateCommand(OnPrintDoc);
            ItemsClickCommand = new DelegateCommand<object>(OnItemsClick);
        }

        #region func

        /// <summary>
        /// 恢复选中的聊天
        /// </summary>
        /// <param name="obj"></param>
        private void OnRestoreDoc(object obj)
        {
            // Restore needs at least one chat whose IsChecked is exactly true, so a partial (null)
            // tick does not count. The list at 299 uses the same predicate, which means First()
            // below always finds an item.
            if (ChatList.Count((j) => j.IsChecked == true) == 0)
            {
                ThreadInvoke.FunctionInvoke.InvokeByThread(() => OpenConfirmationWindow(GetResourceValue("Restore_NoItem_Tip"), AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok));
                return;
            }

            _restoreParameter.socialDetailModel = new List<SocialChatModel>();
            ChatList.ToList().ForEach((p) =>
            {
                if (p.IsChecked != false)
                {
                    _restoreParameter.socialDetailModel.Add(p);
                }
            });
            // The restore source is recorded as Google. The backup item uses a fixed "Android"
            // version, the current cloud backup's name, and the first checked chat's LastDateTime
            // as its date.
            _restoreParameter.RestoreSourcetType = RestoreSourcetTypeEnum.Google;
            _restoreParameter.socialDetailModel = ChatList.Where((j) => j.IsChecked == true).ToList();
            _restoreParameter.SelectBackupItem = new BackupItem
            {
                Version = "Android",
                BackupName = _restoreParameter.CurrentGoogleBackup.name,
                CreateDate = _restoreParameter.socialDetailModel.First().LastDateTime
            };

            // A fresh NavigationParameters carries the updated RestoreParameter to the
            // device-connection page.
            NavigationParameters = new NavigationParameters();
            NavigationParameters.Add("RestoreParameter", _restoreParameter);
            ToNextPage("Main_Restore_DeviceConnection", NavigationParameters);
        }

        /// <summary>
        /// 点击item返回处理
        /// </summary>
        /// <param name="obj"></param>
        private void OnItemsClick(object obj)
        {
            //非专业版提示
            if (!CheckIsRegisted(true, true, Theme.Default.Enum.HarassFreeType.ImExport))
            {
                // When CheckIsRegisted fails, the export menu closes and nothing is exported.
                OpenExport = false;
                return;
            }

            ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.TempDocPath, CSecondNodeKey.DocForDevicePath);

            // The command parameter sent by the export menu. The switch below recognizes "pdf",
            // "html" and "txt".
            string type = (string)obj;

            //验证是否选中
            if (AllChecked == false)
            {
                // Only AllChecked == false stops the export. A partial (null) header passes
                // through.
                OpenExport = false;
                ThreadInvoke.FunctionInvoke.InvokeByThread(() => OpenConfirmationWindow(GetResourceValue("Export_View_Selected_Tips"), AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok));
                return;
            }

            #region 导出文档

            // Each format picks the call or the chat variant of its exporter from _isCallHistory.
            // For example, "html" in call mode gives CallHistoryToHTML, and in chat mode gives
            // ChatHistoryToHtml.
            switch (type)
            {
                case "pdf":
                    _historyExport = _isCallHistory ? (HistoryExport)new CallHistoryToPDF() : new ChatHistoryToPDF();
                    break;

                case "html":
                    _historyExport = _isCallHistory ? (HistoryExport)new CallHistoryToHTML() : new ChatHistoryExport.ChatHistoryToHtml();
                    break;

                case "txt":
                    _historyExport = _isCallHistory ? (HistoryExport)new CallHistoryToTxt() : new ChatHistoryExport.ChatHistoryToTxt();
                    break;
            }

            if (_historyExport != null)
            {
                // The exporter receives the whole current list, either CallGroupList or ChatList,
                // not a filtered copy. The items carry their own IsChecked state.
                if (_isCallHistory)
                    _historyExport.socialDetailModel = new SocialDetailModel { CallCollection = CallGroupList };
                else
                    _historyExport.socialDetailModel = new SocialDetailModel { ChatCollection = ChatList };

                // The exporter travels to the file-transfer page inside RestoreParameter, and
                // IsExportDoc marks this navigation as an export.
                _restoreParameter.IsExportDoc = true;
                _restoreParameter.historyExport = _historyExport;
                NavigationParameters = new NavigationParameters();
                NavigationParameters.Add("RestoreParameter", _restoreParameter);

                // The analytics event records the size of the whole list and the chosen format
                // string.
                if (_isCallHistory)
                {
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Call_Export, $"App: WhatsApp Message:,Count:{CallGroupList.Count},Type:{obj.ToString()}");
                }
                else
                {
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Chat_Export, $"App: WhatsApp Message:,Count:{ChatList.Count},Type:{obj.ToString()}");
                }
                _restoreParameter.IsLimit = true;
                ToNextPage("Main_Restore_AppList_FileTransfer", NavigationParameters);
            }
            #endregion 导出文档
           
        }

        /// <summary>
        /// 打印文档 
        /// </summary>
        private void OnPrintDoc()
        {
            //非专业版提示
            if (!CheckIsRegisted(true, true, Theme.Default.Enum.HarassFreeType.ImExport))
            {
                return;
            }
            _restoreParameter.IsLimit = true;
            // The print model carries both ChatList and CallGroupList. Only the exporter type
            // chosen below depends on _isCallHistory.
            var socialDetailModel = new SocialDetailModel() { ChatCollection = ChatList, CallCollection = CallGroupList };

            if (_isCallHistory)
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Call_Print, $"Print Count:{CallGroupList.Count}");
                _historyExport = new CallHistoryToPDF();
            }
            else
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Chat_Print, $"Print Count:{ChatList.Count}");
                _historyExport = new ChatHistoryToPDF();
            }

            _historyExport.socialDetailModel = socialDetailModel;
            // When CheckItemCount returns true, printing stops with the same selection tip used by
            // export. This happens before any save path or event handler is set up, so there is
            // nothing to undo.
            if (_historyExport.CheckItemCount())
            {
                ThreadInvoke.FunctionInvoke.InvokeByThread(() => OpenConfirmationWindow(GetResourceValue("Export_View_Selected_Tips"), AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok));
                return;
            }

            // Output goes to the system temp folder given by Path.GetTempPath.
            _historyExport._savePath = System.IO.Path.GetTempPath();
            // The completion event or a failure clears IsShowPrintTips, which ends the wait loop
            // below.
            _historyExport.__ExportComleteEvent += _historyExport___ExportComleteEvent;
            // HistoryToPrint runs on a worker thread so the UI thread can stay in the wait loop.
            // The second delegate receives the failure message; it ends the wait and shows that
            // message.
            ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                _historyExport.HistoryToPrint();
            }, (e) =>
            {
                IsShowPrintTips = false;
                OpenConfirmationWindow(e, AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok);
            });

            // The wait tip is shown again each time it is closed until the exporter reports
            // completion or the print fails.
            while (IsShowPrintTips) //等待生成
            {
                OpenConfirmationWindow(GetResourceValue("Print_WaittingTips"), AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok);
            }
            // The flag is reset before unsubscribing so the next print starts with the wait active
            // again.
            IsShowPrintTips = true;
            _historyExport.__ExportComleteEvent -= _historyExport___ExportComleteEvent;
        }

        /// <summary>
        /// The bool argument is ignored, so any completion report ends OnPrintDoc's wait loop.
        /// </summary>
        private void _historyExport___ExportComleteEvent(bool msg)
        {
            IsShowPrintTips = false;
        }

        /// <summary>
        /// Only opens the export menu. The chosen format arrives later through ItemsClickCommand
        /// and OnItemsClick.
        /// </summary>
        private void OnExportDoc(object obj)
        {
            OpenExport = true;
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
        }

        /// <summary>
        /// Reads the RestoreParameter sent by the previous page and names the analytics screen
        /// after call or message mode, based on IsShowCall.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            _restoreParameter = navigationContext.Parameters.GetValue<RestoreParameter>("RestoreParameter");

            if (_restoreParameter.IsShowCall)
            {
                CommonInfo.GetInstance().ScreenName = "WhatsApp Google Drive Backup Restore -> App Detail -> Call";
            }
            else
            {
                CommonInfo.GetInstance().ScreenName = "WhatsApp Google Drive Backup Restore -> App Detail -> Message";
            }
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            // Journal.CanGoForward is true when the page is reached by going back from a later
            // page. In that case the loaded data is kept and only the ticks are cleared.
            // IsAllChecking suppresses both check handlers during the reset, so SelectText keeps
            // its earlier text.
            if (Journal.CanGoForward) 
            {
                IsAllChecking = true;
                Collection.ToList().ForEach((p) =>
                {
                    if (p is SelectableBase pinfo)
                    {
                        pinfo.IsChecked = false;
                    }
                });
                AllChecked = false;
                IsAllChecking = false;
            }
            else
            {
                // First visit: the view state is reset before the bundle type is read and the data
                // is loaded.
                SelectIndex = 0;
                DetailNoData = false;
                HasCall = true;
                AllChecked = false;

                // Must run before InitSocialType, which reads IsGoogle to set the title and
                // HasCall.
                IsGoogle = !string.IsNullOrEmpty(_restoreParameter.SocialGBackupPath);

                InitSocialType();

                // The restore button shows only for a Google-source backup in message view. Call
                // view and other sources hide it.
                if (_restoreParameter.RestoreSourcetType == RestoreSourcetTypeEnum.Google && !(_restoreParameter.IsShowCall))
                    RestoreVisibility = true;
                else
                    RestoreVisibility = false;

                // Loading runs on a named worker thread. LoadSocialData queues its Collection adds
                // to the main thread.
                ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
                {
                    LoadSocialData();
                }, "LoadSocialThread");
            }
         
            
        }

        /// <summary>
        /// 初始化社交类型
        /// </summary>
        private void InitSocialType()
        {
            // Sets the title, the empty-state image and HasCall from the bundle ID. An ID that
            // matches no case leaves all three unchanged. HasCall arrives here as true from
            // OnLoaded. The first case clears it only for a cloud backup, the second case always
            // clears it, and the third keeps it. For example, a cloud backup in call mode under
            // the first case gets the fixed prefix followed by the SocialDetail_Calls resource
            // text.
            switch (_restoreParameter.AppDataBundleID)
            {
                case "net.whatsapp.WhatsApp":
                    {
                        //设置引导空白页提示
                        SocialNoDataImg = GetImageSourceValue("imag_Social_NoData_WhatsApp");
                        IsWhatsApp = true;
                        if (IsGoogle)
                        {
                            HasCall = false;
                            HomeTitle = "WhatsApp-" + GetResourceValue(_restoreParameter.IsShowCall ? "SocialDetail_Calls" : "SocialDetail_Chats");
                        }
                        else
                        {
                            HomeTitle = "WhatsApp";
                        }
                    }
                    break;
                case "jp.naver.line":
                    {
                        HasCall = false;
                        IsWhatsApp = false;
                        SocialNoDataImg = GetImageSourceValue("imag_Social_NoData_Line");
                        HomeTitle = "Line";
                    }
                    break;
                case "com.viber":
                    {
                        IsWhatsApp = false;
                        SocialNoDataImg = GetImageSourceValue("imag_Social_NoData_Viber");
                        HomeTitle = "Viber";
                    }
                    break;
            }
        }

        /// <summary>
        /// 搜索获得焦点
        /// </summary>
        /// <param name="obj"></param>
        private void OnSearchFocus(RoutedEventArgs obj)
        {
            IsSearchFocused = true;
        }

        /// <summary>
        /// 搜索失去焦点
        /// </summary>
        /// <param name="obj"></param>
        private void OnSearchLostFocus(RoutedEventArgs obj)
        {
            IsSearchFocused = false;
        }

        /// <summary>
        /// 搜索内容改变
        /// </summary>
        /// <param name="args"></param>
        private void OnSearchTextChange(TextChangedEventArgs args)
        {
            // The text goes straight into the backing field, bypassing SetProperty, so no change
            // notification is raised for SearchContent.
            _searchContent = (args.OriginalSource as TextBox).Text;
            OnSearch();
        }

        private void OnSearchTextInput(TextCompositionEventArgs args)
        {
            // Searches with the text already stored. The field changes only in OnSearchTextChange.
            OnSearch();
        }

        /// <summary>
        /// 搜索功能
        /// </summary>
        private void OnSearch()
        {
            if (string.IsNullOrEmpty(_searchContent))
            {
                // An empty query puts the cached full list back, and emptying the cache marks that
                // no filter is active.
                if (_CacheSearch.Any())
                {
                    Collection.Clear();
                    _CacheSearch.ForEach((p) => { Collection.Add(p); });
                    _CacheSearch.Clear();
                }
            }
            else
            {
                if (Collection.Any() || _CacheSearch.Any())
                {
                    // The snapshot is taken only on the first non-empty query, so later keystrokes
                    // filter the full list rather than the previous results. For example, with
                    // cached titles "Anna", "Ben" and "Annie", typing "Ann" leaves Anna and Annie.
                    // Typing "Anne" then leaves neither, and deleting back to "Ann" brings both
                    // back from the cache.
                    if (!_CacheSearch.Any())
                        _CacheSearch = Collection.ToList();
                    Collection.Clear();
                    _CacheSearch.ForEach((p) => {
                        // Only SelectableBase items can match; other items drop out while the
                        // filter is active. string.Contains compares Title ordinally and is
                        // case-sensitive.
                        if (p is SelectableBase selectable)
                        {
                            selectable.IsSelected = false;
                            var tag = selectable.Title; 

                            if (tag.Contains(_searchContent))
                            {
                                // Every cached item loses IsSelected, and only the first match
                                // regains it. When there are matches, exactly one item is
                                // highlighted.
                                if (Collection.Count == 0) selectable.IsSelected = true;
                                Collection.Add(p);
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 加载社交数据
        /// </summary>
        private void LoadSocialData()
        {
            // Runs on the worker thread started by OnLoaded. A non-empty SocialGBackupPath selects
            // the cloud backup query; otherwise the backup is queried by QueryKey and bundle ID.
            SocialDetailModel model = null;
            if (!string.IsNullOrEmpty(_restoreParameter.SocialGBackupPath))
            {
                model = _queryApp.GetGoogleWhatsAppData(_restoreParameter.SocialGBackupPath);

                // Chat and call counts are copied onto the current cloud backup only when that
                // backup is not marked Decrypted.
                if ((model != null) && _restoreParameter.CurrentGoogleBackup != null && !_restoreParameter.CurrentGoogleBackup.Decrypted)
                {
                    _restoreParameter.CurrentGoogleBackup.ChatCount = model.ChatCollection.Count;
                    _restoreParameter.CurrentGoogleBackup.CallCount = model.CallCollection.Count;
                }
            }
            else
                model = _queryApp.GetSocialDetailList(_restoreParameter.QueryKey, _restoreParameter.AppDataBundleID);

            if (model != null)
            {
                if (!IsGoogle)
                {
                    #region 本地备份
                    // For a local backup, CallGroupList is replaced only when the model has calls.
                    // A null or empty call list leaves the previous value in place.
                    ChatList = model.ChatCollection;
                    if (model.CallCollection != null && model.CallCollection.Any())
                    {
                        CallGroupList = model.CallCollection;
                    }
                    if (ChatList != null)
                    {
                        TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Chat_Detail, $"App: WhatsApp Message:,Count:{ChatList.Count}");

                        ChatList.ForEach((p) =>
                        {
                            // Collection.Count is read on the worker thread while the adds are
                            // queued to the main thread, so it may still be zero for later items.
                            // The ChatList.Any check limits the default highlight to the first
                            // chat, because that check is true once any chat is IsSelected.
                            if (Collection.Count == 0)
                            {
                                if (!ChatList.Any((q) => q.IsSelected))
                                {
                                    p.IsSelected = true;
                                }
                            }
                            ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                            {
                                Collection.Add(p);
                            });
                        });
                        //默认展示第一个
                        SelectText = GetSelectDescription(0, Collection.Count);
                    }

                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                    {
                        var removedItems = new List<FrameworkElement> { new FrameworkElement { Tag = "1" } };
                        var addedItems = new List<FrameworkElement>();
                        OnSwitchDetailType(new SelectionChangedEventArgs(events, addedItems, removedItems));
                    });
                    #endregion
                }
                else
                {
                    #region 谷歌备份
                    // A cloud backup shows one mode only. IsShowCall picks calls or chats, and a
                    // missing or empty list sets NoData instead.
                    if (_restoreParameter.IsShowCall) //呼叫 
                    {
                        CallGroupList = model.CallCollection;
                        _isCallHistory = true;
                        if (CallGroupList != null && CallGroupList.Any())
                        {
                            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Call_Detail, $"App: WhatsApp Call History:,Count:{CallGroupList.Count}");

                            CallGroupList.ForEach((p) => {
                                if (Collection.Count == 0)
                                {
                                    if (!CallGroupList.Any((q) => q.IsSelected))
                                    {
                                        p.IsSelected = true;
                                    }
                                }
                                // Routes each item's SelectedEvent to CollectionCheckChange, so
                                // ticking an item updates the header and SelectText.
                                p.SelectedEvent += CollectionCheckChange;
                                ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => {
                                    Collection.Add(p);
                                });
                            });
                        }
                        else
                            NoData = true;
                    }
                    else //message
                    {
                        _isCallHistory = false;
                        ChatList = model.ChatCollection;
                        if (ChatList != null && ChatList.Any())
                        {
                            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.iTunes, EventAction.WhatsApp_Chat_Detail, $"App: WhatsApp Message:,Count:{ChatList.Count}");
                            ChatList.ForEach((p) =>
                            {
                                if (Collection.Count == 0)
                                {
                                    if (!ChatList.Any((q) => q.IsSelected))
                                    {
                                        p.IsSelected = true;
                                    }
                                }
                                p.SelectedEvent += CollectionCheckChange;
                                ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                                {
                                    Collection.Add(p);
                                });
                            });
                        }
                        else
                            NoData = true;
                    }
                    //默认展示第一个
                    SelectText = GetSelectDescription(0, Collection.Count);
                    #endregion
                }
            }
            else
            {
                NoData = true;
            }

            // Cleared on every path, including NoData and a null model.
            Loading = false;
        }

        /// <summary>
        /// 切换类型
        /// </summary>
        /// <param name="obj"></param>
        private void OnSwitchDetailType(SelectionChangedEventArgs obj)
        {
            // Only the first added item is read. Collection and the search snapshot are cleared
            // before the Tag check, so a tag other than "1" or "2" leaves an empty list. Clearing
            // the snapshot stops a later empty query from bringing back items of the other mode.
            if (obj.AddedItems != null && obj.AddedItems.Count > 0)
            {
                FrameworkElement element = obj.AddedItems[0] as FrameworkElement;

                Collection.Clear();
                _CacheSearch.Clear();
                if (element.Tag?.ToString() == "1")
                {
                    _isCallHistory = false;
                    #region message
                    if (ChatList != null && ChatList.Any())
                    {
                        CollectionNoData = false;
                        ChatList.ForEach((p) =>
                        {
                            if (Collection.Count == 0)
                            {
                                if (!ChatList.Any((q) => q.IsSelected))
                                {
                                    p.IsSelected = true;
                                }
                            }
                            p.SelectedEvent += CollectionCheckChange;
                            ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                            {
                                Collection.Add(p);
                            });
                        });
                    }
                    else
                    {
                        // Empty mode: the title and the detail pane are cleared and both no-data
                        // views are shown.
                        DetailTitle = "";
                        ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => { DetailList.Clear(); });
                        DetailNoData = true;
                        CollectionNoData = true;
                    }
                    #endregion
                    // Recomputes AllChecked and SelectText for the newly filled list.
                    CollectionCheckChange();
                }
                else if (element.Tag?.ToString() == "2")
                {
                    _isCallHistory = true;
                    #region calls
                    if (CallGroupList != null && CallGroupList.Any())
                    {
                        CollectionNoData = false;
                        CallGroupList.ForEach((p) => {
                            if (Collection.Count == 0)
                            {
                                if (!CallGroupList.Any((q) => q.IsSelected))
                                {
                                    p.IsSelected = true;
                                }
                            }
                            p.SelectedEvent += CollectionCheckChange;
                            ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => {
                                Collection.Add(p);
                            });
                        });
                    }
                    else
                    {
                        DetailTitle = "";
                        ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => { DetailList.Clear(); });
                        DetailNoData = true;
                        CollectionNoData = true;
                    }
                    CollectionCheckChange();
                    #endregion
                }
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void AllCheckedChanged()
        {
            // Returns during programmatic updates, so setting AllChecked from
            // CollectionCheckChange or OnLoaded does not re-tick the items.
            if (IsAllChecking)
                return;
            // Selefthalf null means the last computed state was a mix of ticked and unticked. In
            // that state any change to AllChecked ticks every item. Example: with 2 of 5 ticked,
            // Selefthalf is null, so changing the header, even to false, ticks all 5, and
            // CollectionCheckChange then sets AllChecked to true. Outside that state, true ticks
            // all items and false or null unticks all.
            if (AllChecked == true || Selefthalf == null)
            {
                Collection.ToList().ForEach((p) =>
                {
                    if (p is SelectableBase pinfo)
                    {
                        pinfo.IsChecked =  true;
                    }
                });
            }
            else
            {
                Collection.ToList().ForEach((p) =>
                {
                    if (p is SelectableBase pinfo)
                    {
                        pinfo.IsChecked = false;
                    }
                });
            }
            // Brings AllChecked, Selefthalf and SelectText back in line with the items just
            // changed.
            CollectionCheckChange();
        }

        /// <summary>
        /// The last state computed by CollectionCheckChange: true when all items are checked or
        /// some are partly checked, false when none are, and null for a mix of checked and
        /// unchecked. AllCheckedChanged reads it to decide the direction of a header click.
        /// </summary>
        bool? Selefthalf = false;

        /// <summary>
        /// 选择chang
        /// </summary>
        private void CollectionCheckChange()
        {
            if (IsAllChecking)
                return;
            // Holding IsAllChecking while AllChecked is assigned below makes AllCheckedChanged
            // return at once instead of re-ticking the items.
            IsAllChecking = true;

            // Counts every entry, including any that are not SelectableBase and so can never count
            // as checked.
            var count = Collection.Count;
            var selecCount = Collection.Count(p =>
            {
                if (p is SelectableBase iInfo)
                {
                    return iInfo.IsChecked == true;
                   
                }
                return false;
            });
            // Items whose own tick is null, meaning they are partly checked.
            var nullCount = Collection.Count(p =>
            {
                if (p is SelectableBase iInfo)
                {
                    return iInfo.IsChecked == null;
                }
                return false;
            });

            // Partly checked items count as selected. Example: with 4 items, 1 true and 1 null,
            // AllChecked becomes null and SelectText is built from 2 of 4.
            if (nullCount > 0)
            {
                Selefthalf = true;
                AllChecked = null;
                SelectText = GetSelectDescription(selecCount + nullCount, Collection.Count);
            }
            else if (selecCount == 0)
            {
                Selefthalf = false;
                AllChecked = false;
                SelectText = GetSelectDescription(0, Collection.Count);
            }
            else if (count == selecCount)
            {
                // Example: 5 of 5 true gives AllChecked true. With 2 of 5 true and no nulls, the
                // else branch gives null with 2 of 5.
                Selefthalf = true;
                AllChecked = true;
                SelectText = GetSelectDescription(selecCount, Collection.Count);
            }
            else
            {
                Selefthalf = null;
                AllChecked = null;
                SelectText = GetSelectDescription(selecCount, Collection.Count);
            }
            IsAllChecking = false;
        }

        /// <summary>
        /// 切换消息集合
        /// </summary>
        /// <param name="obj"></param>
        private void OnSwitchCollection(SelectionChangedEventArgs obj)
        {
            // Only the first added item is read. A chat or call group refills DetailList with its
            // messages or calls, and any other type leaves DetailList as it was. DetailNoData then
            // reflects whether DetailList ended up empty.
            if (obj.AddedItems != null && obj.AddedItems.Count > 0)
            {
                var model = obj.AddedItems[0];
                if (model is SocialChatModel chatModel)
                {
                    DetailTitle =chatModel.ChatTitle;
                    SwitchChatCollection(chatModel);
                }
                else if (model is SocialCallGroupModel callModel)
                {
                    DetailTitle = callModel.CallTitle;
                    SwitchCallGroup(callModel);
                }
                DetailNoData = !DetailList.Any();
            }
        }

        /// <summary>
        /// 切换通话列表
        /// </summary>
        /// <param name="callGroup"></param>
        private void SwitchCallGroup(SocialCallGroupModel callGroup)
        {
            // The same DetailList instance is cleared and refilled, so the bound view keeps its
            // source.
            DetailList.Clear();
            callGroup.CallList.ForEach((p) =>
            {
                DetailList.Add(p);
            });
        }

        /// <summary>
        /// 切换聊天集合
        /// </summary>
        /// <param name="chatModel"></param>
        private void SwitchChatCollection(SocialChatModel chatModel)
        {
            // Same refill pattern as SwitchCallGroup, using the chat's MsgList.
            DetailList.Clear();
            chatModel.MsgList.ForEach((p) =>
            {
                DetailList.Add(p);
            });
        }

        /// <summary>
        /// 重写返回
        /// </summary>
        public override void OnBack()
        {
            // Runs the base back navigation, then resets this page's view state.
            base.OnBack();
            ClearCache();
        }

        /// <summary>
        /// Returns the page to its pre-load look: Loading true, empty lists, no title and no search
        /// snapshot. ChatList, CallGroupList and the ticks on the items are left untouched.
        /// </summary>
        private void ClearCache()
        {
            DetailTitle = "";
            Loading = true;
            HasCall = false;
            NoData = false;
            Collection.Clear();
            DetailList.Clear();
            _CacheSearch.Clear();
        }

        public override void OnHome()
        {
            // Resets the view state before navigating to the restore home page.
            base.OnHome();
            ClearCache();
            ToNextPage("Main_Restore_Home", null, false);
        }
        #endregion
    }
}
