/*
 * Drives a nag dialog that shows one of three purchase prompts, chosen by an integer open type,
 * next to an embedded activation view. DialogOpened sets the texts, the URL tracking id and the
 * tracking label. It then builds a fresh ActivateView with its own ActivateViewModel, subscribes
 * to the global activation-finished event and reports the open. A successful activation or
 * Continue closes the dialog with true, and DialogClosed reports the close and unsubscribes. Every
 * analytics event carries the label chosen by SetText, so SetText runs before the first report.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Utilities;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Utilities.Update;
using PhoneTrans.Shell.Views.Window;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PhoneTrans.Shell.ViewModels.Window.Limit
{
    public class HarassmentViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Label sent with every analytics event; only SetText assigns it, so it stays null until a
        /// known open type has been handled.
        /// </summary>
        string _trackLable;

        /// <summary>
        /// The title is held as a built TextBlock rather than a string; SetText creates it and sets
        /// its alignment, size and weight.
        /// </summary>
        TextBlock hassTitle;

        public TextBlock HassTitle
        {
            get { return hassTitle; }
            set
            {
                SetProperty(ref hassTitle, value);
            }
        }

        string hassDescription;

        public string HassDescription
        {
            get { return hassDescription; }
            set
            {
                SetProperty(ref hassDescription, value);
            }
        }

        /// <summary>
        /// False for the transfer-completed and must-buy prompts; true for before-transfer and for
        /// any unknown type.
        /// </summary>
        bool isShowContinue;

        public bool IsShowContinue
        {
            get { return isShowContinue; }
            set
            {
                SetProperty(ref isShowContinue, value);
            }
        }

        UserControl activateContent;

        public UserControl ActivateContent
        {
            get { return activateContent; }
            set
            {
                SetProperty(ref activateContent, value);
            }
        }

        public ICommand BuyCommand { get; }
        public ICommand ContinueCommand { get; }
        public ICommand ActivateCommand { get; }

        public HarassmentViewModel()
        {
            BuyCommand = new DelegateCommand(OnBuy);
            ContinueCommand = new DelegateCommand(OnContinue);
            ActivateCommand = new DelegateCommand(OnActivate);
        }

        private void OnActivate()
        {
            SbumitGoogle(EventAction.Harassment_Buy);
        }

        private void OnContinue()
        {
            SbumitGoogle(EventAction.Harassment_Continue);
            CloseDialog(true);
        }

        /// <summary>
        /// Reports the click, then opens the purchase page in the browser, with the URL built by
        /// URLManager for the current UI culture.
        /// </summary>
        private void OnBuy()
        {
            SbumitGoogle(EventAction.Harassment_Activate);
            WebTool.OpenWebPage(URLManager.Instance.GetBuyUrlFromService(LanguageSwitchTool.Instance.Culture));
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            int type = parameters.GetValue<int>(PopupWindowParameter.Harassment_OpenType);
            SetText(type);
            var activateView = new ActivateView();
            activateView.DataContext = new ActivateViewModel();
            ActivateContent = activateView;
            // The event lives on a singleton, so the handler must be removed in DialogClosed, or
            // the closed dialog would keep receiving activation results.
            RegisterTool.Instance.ActivateFinishedEvent += Instance_ActivateFinishedEvent;
            SbumitGoogle(EventAction.Harassment_Open);
        }

        /// <summary>
        /// Only a successful activation closes the dialog; a failed one leaves it open.
        /// </summary>
        private void Instance_ActivateFinishedEvent(bool obj)
        {
            if (obj)
            {
                CloseDialog(true);
            }
        }

        /// <summary>
        /// Reports the close before unsubscribing and before the base class runs, so the report
        /// still carries this opening's label.
        /// </summary>
        public override void DialogClosed()
        {
            SbumitGoogle(EventAction.Harassment_Close);
            RegisterTool.Instance.ActivateFinishedEvent -= Instance_ActivateFinishedEvent;
            base.DialogClosed();
        }

        /// <summary>
        /// 设置文本
        /// S=done传输完成
        /// S=before传输开始
        /// S=mustbuy非正式版本或授权码无效
        /// </summary>
        /// <param name="type"></param>
        void SetText(int type)
        {
            // Starts with empty texts and Continue shown, and each known case overrides them. Any
            // other type leaves both texts empty and Continue visible, and leaves URL_Sid and the
            // tracking label as they were.
            string title = "";
            string description = "";
            IsShowContinue = true;
            switch (type)
            {
                case 1://Transfer Completed
                    title = GetResourceValue("Harassment_Title_TransferCompleted");
                    description = GetResourceValue("Harassment_Descriptoin_TransferCompleted");
                    IsShowContinue = false;
                    URLManager.Instance.URL_Sid = "d";    // S=done
                    _trackLable = "Transfer Completed";
                    break;
                case 2://Before Transfer
                    title = GetResourceValue("Harassment_Title_TransferBegin");
                    description = GetResourceValue("Harassment_Descriptoin_TransferBegin");
                    URLManager.Instance.URL_Sid = "c";    // S=before
                    _trackLable = "Before Transfer";
                    break;
                case 3://Must Buy
                    title = GetResourceValue("Harassment_Title_NeedBuy");
                    description = GetResourceValue("Harassment_Descriptoin_NeedBuy");
                    IsShowContinue = false;
                    URLManager.Instance.URL_Sid = "b";    // S=mustbuy
                    _trackLable = "Must Buy";
                    break;
            }

            // The TextBlock is rebuilt on every call with the normal foreground brush, then
            // centred at size 20 and bold.
            HassTitle = UITool.CreateTextBlock(title, GetBrushValue("Brush_Foreground_Normal"), true);
            HassTitle.TextAlignment = TextAlignment.Center;
            HassTitle.FontSize = 20;
            HassTitle.FontWeight = FontWeights.Bold;
            HassDescription = description;
        }

        /// <summary>
        /// Sends one analytics event under the Harassment category with the current label and null
        /// as the final argument.
        /// </summary>
        private void SbumitGoogle(EventAction eventAction)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Harassment__Title, eventAction, _trackLable,null);
        }
    }
}
