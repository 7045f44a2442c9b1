/*
 * Drives the upgrade dialog, which lists eight features with their free status, embeds an
 * activation view and links to the purchase page. The constructor builds the view once.
 * DialogOpened fills the list, subscribes to the global activation-finished event, remembers the
 * tracking module and reports the open. DialogClosed unsubscribes, passes the remembered module to
 * URLManager unless it is Home, and reports the close.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Enums;
using PhoneTrans.Module.Base.Utilities;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Utilities.Update;
using PhoneTrans.Shell.Views.Window;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace PhoneTrans.Shell.ViewModels.Window.Limit
{
    public class LimitViewModel : PopupWindowViewModelBase
    {
        #region Properties
        /// <summary>
        /// Init fills this with eight rows when the dialog opens.
        /// </summary>
        public ObservableCollection<LimitModel> SourceData { get; }
        #endregion

        #region Private Filed
        /// <summary>
        /// Module that was being tracked when the dialog opened; it is null when no parameters were
        /// passed.
        /// </summary>
        URLTrackingEnum? _lastTracing;
        UserControl activateContent;

        public UserControl ActivateContent
        {
            get { return activateContent; }
            set
            {
                SetProperty(ref activateContent, value);
            }
        } 
        #endregion

        #region Commands
        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; } 
        #endregion

        public LimitViewModel()
        {
            SourceData = new ObservableCollection<LimitModel>();
            OkCommand = new DelegateCommand(OnOkCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);

            // Here the activation view is created once per view model, in the constructor, rather
            // than on each opening.
            var activateView = new ActivateView();
            activateView.DataContext = new ActivateViewModel();
            ActivateContent = activateView; //激活界面
        }

        #region Event
        private void OnCancelCommand()
        {
            SbumitGoogle(EventAction.Advertrise_Buy);
        }
        /// <summary>
        /// Reports the click, then opens the purchase page for the current UI culture in the
        /// browser.
        /// </summary>
        private void OnOkCommand()
        {
            SbumitGoogle(EventAction.Advertrise_Activate);
            WebTool.OpenWebPage(URLManager.Instance.GetBuyUrlFromService(LanguageSwitchTool.Instance.Culture));
        }
        #endregion
        #region Override
        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            Init();
            RegisterTool.Instance.ActivateFinishedEvent += Instance_ActivateFinishedEvent;
            _lastTracing = parameters?.GetValue<URLTrackingEnum>(PopupWindowParameter.Advertrise_LastTracing);

            // The way the dialog was reached is reported as an extra MainFrameMenu event with a
            // "Way:" prefix, but only when a non-empty value was passed.
            var adType = parameters?.GetValue<string>(PopupWindowParameter.Advertrise_Way);
            if (!string.IsNullOrEmpty(adType))
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.MainFrameMenu, EventAction.MenuCompareList_Advertise, "Way:" + adType, null);
            }

            //统计该视图的URL
            URLManager.Instance.URL_Sid = "a";
            // URL_Sid is set to this dialog's value just above, before the open is reported.
            SbumitGoogle(EventAction.Advertrise_Open);
        }
        #endregion
        #region Event
        private void Instance_ActivateFinishedEvent(bool obj)
        {
            if (obj)
            {
                 CloseDialog(true);
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Builds rows 1 to 8 from the resources Upgrade_List_Name1 to Upgrade_List_Name8. Rows 1–3
        /// get IsFree false, rows 4–6 get null and rows 7–8 get true; for example, i = 5 fails i
        /// &lt;= 3, passes i &lt;= 6 and gets null.
        /// </summary>
        void Init()
        {
            for (int i = 1; i < 9; i++)
            {
                LimitModel limitModel = new LimitModel();
                limitModel.LimitTitle = GetResourceValue($"Upgrade_List_Name{i}");
                if (i <= 3)
                {
                    limitModel.IsFree = false;
                }
                else if (i <= 6)
                {
                    limitModel.IsFree = null;
                }
                else
                {
                    limitModel.IsFree = true;
                }
                SourceData.Add(limitModel);
            }
        } 
        #endregion

        public override void DialogClosed()
        {
            base.DialogClosed();
            RegisterTool.Instance.ActivateFinishedEvent -= Instance_ActivateFinishedEvent;
            // Home is not passed on; any other remembered module goes to SelectModuleChanged.
            if (_lastTracing != URLTrackingEnum.Home)
            {
                URLManager.Instance.SelectModuleChanged(_lastTracing.Value);
            }
            SbumitGoogle(EventAction.Advertrise_Close);
        }

        /// <summary>
        /// All of this dialog's events use the Harassment category with the fixed label "Menu
        /// Compare List".
        /// </summary>
        private void SbumitGoogle(EventAction eventAction)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Harassment__Title, eventAction, "Menu Compare List", null);
        }
    }
}
