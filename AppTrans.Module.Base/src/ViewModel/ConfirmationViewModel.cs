/*
 * Drives a confirmation popup whose title, description, icon and two buttons are filled from
 * dialog parameters when it opens. DialogOpened reads the values. SetContent then turns a string
 * description into a styled TextBlock, hooks buttons inside the description so they also close the
 * dialog, and lets the button type override the button texts. Button texts are stored as resource
 * keys and resolved on every read, and setting a text also switches its button's visibility. Yes
 * closes the dialog with true and No with false.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace AppTrans.Module.Base.ViewModel
{
    /// <summary>
    /// Confirmation
    /// </summary>
    public class ConfirmationViewModel : PopupWindowViewModelBase
    {
        #region field
        /// <summary>
        /// Read from the parameters in DialogOpened and used only by the switch in SetContent.
        /// </summary>
        private AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType _buttonType;
        private ICommand yesCommand;
        private ICommand noCommand;
        private string confirmTitle;
        private object confirmDescrption;
        private string yesButtonText;
        private string noButtonText;
        private bool isYesVisbility;
        private bool isNoVisibility;
        private bool isIconVisibility;
        private ImageSource imageIcon;
        private bool isTitleVisibility;
        /// <summary>
        /// Kept in step with ConfirmTitle by its setter: centered when there is no title, left
        /// otherwise.
        /// </summary>
        private HorizontalAlignment descriptionHorizontalAlignment;
        #endregion

        public ConfirmationViewModel()
        {
            // Both commands close the dialog, Yes with a true result and No with false; the No
            // path is also reused by buttons embedded in the description.
            YesCommand = new DelegateCommand(YesCommandExcute);
            NoCommand = new DelegateCommand(NoCommandExcute);
        }

        #region method
        private void NoCommandExcute()
        {
            CloseDialog(false);
        }
        private void YesCommandExcute()
        {
            CloseDialog(true);
        }

        #region Override
        public override void DialogOpened(IDialogParameters parameters)
        {
            // The title is set first because its setter fixes IsTitleVisibility and
            // DescriptionHorizontalAlignment, and the description layout built in SetContent
            // matches that alignment.
            ConfirmTitle = parameters.GetValue<string>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.Title);
            ConfirmDescrption = parameters.GetValue<object>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.Descrption);
            _buttonType = parameters.GetValue<AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.ButtonType);
            // These setters already set visibility from the raw key. The two checks below
            // recompute visibility from the resolved text returned by the getters, and SetContent
            // may change both again afterwards.
            YesButtonText = parameters.GetValue<string>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.YesButtonContent);
            NoButtonText = parameters.GetValue<string>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.NoButtonContent);
            // A null icon hides the icon through the ImageIcon setter.
            ImageIcon = parameters.GetValue<ImageSource>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.IconContent);
            IsYesVisbility = !string.IsNullOrEmpty(YesButtonText);
            IsNoVisibility = !string.IsNullOrEmpty(NoButtonText);
            SetContent();
        }
        #endregion

        private void SetContent()
        {
            // Only a plain string is restyled; a FrameworkElement or any other object passed as
            // the description is shown as given. Example: a string with an empty title becomes a
            // wrapped, 14-point, centered TextBlock, while with a title it is left-aligned to
            // match DescriptionHorizontalAlignment.
            if (ConfirmDescrption is string strDescrption)
            {
                var descrptionTextBlock = UITool.CreateTextBlock(strDescrption, ResourcesContorler.ResourceManager.GetBrushValue("Brush_Foreground_Explian"), true);
                descrptionTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
                descrptionTextBlock.FontSize = 14;
                if (string.IsNullOrEmpty(ConfirmTitle))
                {
                    descrptionTextBlock.TextAlignment = TextAlignment.Center;
                }
                else
                {
                    descrptionTextBlock.TextAlignment = TextAlignment.Left;
                }
                
                ConfirmDescrption = descrptionTextBlock;

            }
            // Any Button inside an InlineUIContainer of the description that has a command also
            // closes the dialog with a false result when clicked, in addition to running its own
            // command. Buttons without a command get no extra handler.
            if (ConfirmDescrption is TextBlock textBlock && textBlock.Inlines.Count > 0)
            {
                foreach (var inline in textBlock.Inlines)
                {
                    if (inline is InlineUIContainer && (inline as InlineUIContainer).Child is Button button)
                    {
                        if (button.Command != null)
                        {
                            button.Click += (s, e) => { NoCommandExcute(); };
                        }
                    }

                }
            }
            // The button type overrides texts taken from the parameters, and types that set only
            // one text keep the other from the parameters. Example: OKCancel with a
            // YesButtonContent of "Start" still shows the PT_Ok_Button resource text. Custom and
            // unknown types keep the parameter texts unchanged.
            switch (_buttonType)
            {
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Ok:
                    YesButtonText = "PT_Ok_Button";
                    // Set after any NoButtonText assignment, so the No button stays hidden even
                    // when a No text was passed in.
                    IsNoVisibility = false;
                    break;
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Cancel:
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.OKCancel:
                    YesButtonText = "PT_Ok_Button";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.GotIt:
                    YesButtonText = "CommonButton_YIK";
                    IsNoVisibility = false;
                    break;
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.CancelGotIt:
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.GotItAndCancel:
                    YesButtonText = "CommonButton_YIK";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                
                case Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.UpdateCancel:
                    YesButtonText = "Btn_App_ManualUpdate";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case Interactive.Enums.PopupWindow.ConfirmationWindowButtonType.Custom:
                default:
                    break;
            }

        }
        #endregion

        #region property
        public ICommand YesCommand { get => yesCommand; set { yesCommand = value; RaisePropertyChanged("YesCommand"); } }
        public ICommand NoCommand { get => noCommand; set { noCommand = value; RaisePropertyChanged("NoCommand"); } }

        /// <summary>
        /// Besides storing the title, toggles title visibility and description alignment; a null or
        /// empty title centers the description.
        /// </summary>
        public string ConfirmTitle { get => confirmTitle; set { confirmTitle = value; IsTitleVisibility = !string.IsNullOrEmpty(value);
                if (string.IsNullOrEmpty(value))
            {
                    DescriptionHorizontalAlignment = HorizontalAlignment.Center;
                }
                else
                {
                    DescriptionHorizontalAlignment = HorizontalAlignment.Left;
                }
                RaisePropertyChanged("ConfirmTitle"); } }
        public object ConfirmDescrption { get => confirmDescrption; set { confirmDescrption = value; RaisePropertyChanged(nameof(ConfirmDescrption)); } }

        /// <summary>
        /// Stores the raw key and resolves it through GetResourceValue on each read, so bindings
        /// see the looked-up text; the button's visibility follows whether the key is empty.
        /// </summary>
        public string YesButtonText { get => GetResourceValue(yesButtonText); set { yesButtonText = value; IsYesVisbility = !string.IsNullOrEmpty(value); RaisePropertyChanged("YesButtonText"); } }
        public string NoButtonText { get => GetResourceValue(noButtonText); set { noButtonText = value; IsNoVisibility = !string.IsNullOrEmpty(value); RaisePropertyChanged("NoButtonText"); } }

        public bool IsYesVisbility { get => isYesVisbility; set { isYesVisbility = value; RaisePropertyChanged("IsYesVisbility"); } }
        public bool IsNoVisibility { get => isNoVisibility; set { isNoVisibility = value; RaisePropertyChanged("IsNoVisibility"); } }
        public bool IsIconVisibility { get => isIconVisibility; set { isIconVisibility = value; RaisePropertyChanged("IsIconVisibility"); } }

        /// <summary>
        /// Icon visibility follows whether an image was supplied.
        /// </summary>
        public ImageSource ImageIcon { get => imageIcon; set { imageIcon = value; IsIconVisibility = imageIcon != null; RaisePropertyChanged(); } }

        public bool IsTitleVisibility { get => isTitleVisibility; set { isTitleVisibility = value; RaisePropertyChanged(); } }

        public HorizontalAlignment DescriptionHorizontalAlignment { get => descriptionHorizontalAlignment; set { descriptionHorizontalAlignment = value; RaisePropertyChanged(); } }
        #endregion
    }
}
