/*
 * Drives the general confirmation popup. DialogOpened reads the title, description, icon, button
 * captions and a button type from the dialog parameters, and SetContent then normalises the
 * description and forces the captions for the chosen type. The title, caption and icon setters
 * derive the matching visibility flags, and an empty title centres the description. Button
 * captions are stored as resource keys and translated when read. Yes closes the dialog with true;
 * No, or any command button embedded in the description, closes it with false.
 */
using PhoneTrans.Enums.PopupWindow;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Services.Dialogs;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PhoneTrans.Module.Base.ViewModel
{
    /// <summary>
    /// 通用弹窗逻辑处理
    /// </summary>
    public class ConfirmationViewModel:PopupWindowViewModelBase
    {
        public ConfirmationViewModel()
        {
            // The commands are created once here; because the properties have setters a caller can
            // replace them, and the view is told through RaisePropertyChanged.
            YesCommand = new Prism.Commands.DelegateCommand(YesCommandExcute);
            NoCommand = new Prism.Commands.DelegateCommand(NoCommandExcute);
        }

        /// <summary>
        /// 设置按钮类型
        /// </summary>
        private ConfirmationWindowButtonType _buttonType;

        #region 按钮Command

        /// <summary>
        /// 是否
        /// </summary>
        private System.Windows.Input.ICommand yesCommand;
        /// <summary>
        /// 是否
        /// </summary>
        public System.Windows.Input.ICommand YesCommand
        {
            get { return yesCommand; }
            set { yesCommand = value; RaisePropertyChanged("YesCommand"); }
        }

        /// <summary>
        /// 否
        /// </summary>
        private System.Windows.Input.ICommand noCommand;
        /// <summary>
        /// 否
        /// </summary>
        public System.Windows.Input.ICommand NoCommand
        {
            get { return noCommand; }
            set { noCommand = value; RaisePropertyChanged("NoCommand"); }
        }
        #endregion

        #region CommandHelp

        /// <summary>
        /// No closes with false and Yes with true, so whoever opened the dialog can tell the two
        /// apart from its result.
        /// </summary>
        private void NoCommandExcute()
        {
            CloseDialog(false);
        }

        private void YesCommandExcute()
        {
            CloseDialog(true);
        }

        #endregion

        #region ContentProperty
        /// <summary>
        /// 标题
        /// </summary>
        private string confirmTitle;
        /// <summary>
        /// 标题
        /// </summary>
        public string ConfirmTitle
        {
            get { return confirmTitle; }
            set
            {
                confirmTitle = value;
                // Setting the title also drives the layout: a null or empty title hides the title
                // area and centres the description, and any other title shows it and left-aligns
                // the description.
                IsTitleVisibility = !string.IsNullOrEmpty(value);
                if (string.IsNullOrEmpty(value))
                    DescriptionHorizontalAlignment = HorizontalAlignment.Center;
                else
                    DescriptionHorizontalAlignment = HorizontalAlignment.Left;
                RaisePropertyChanged("ConfirmTitle");
            }
        }

        /// <summary>
        /// 内容
        /// </summary>
        private Object confirmDescrption;
        /// <summary>
        /// 内容
        /// </summary>
        public object ConfirmDescrption
        {
            get { return confirmDescrption; }
            set { confirmDescrption = value; RaisePropertyChanged("ConfirmDescrption"); ; }
        }

        /// <summary>
        /// 是内容
        /// </summary>
        private string yesButtonText;

        /// <summary>
        /// 是内容
        /// </summary>
        public string YesButtonText
        {
            // The backing field holds a resource key such as "CommonButton_OK", and the getter
            // translates it on every read; the setter derives visibility from the raw key.
            get { return GetResourceValue(yesButtonText); }
            set { yesButtonText = value; IsYesVisbility = !string.IsNullOrEmpty(value); RaisePropertyChanged("YesButtonText"); }
        }

        /// <summary>
        /// 否内容
        /// </summary>
        private string noButtonText;
        /// <summary>
        /// 否内容
        /// </summary>
        public string NoButtonText
        {
            // Uses the same key-and-translate pattern as YesButtonText, with visibility following
            // whether a key was set.
            get { return GetResourceValue(noButtonText); }
            set { noButtonText = value; IsNoVisibility = !string.IsNullOrEmpty(value); RaisePropertyChanged("NoButtonText"); }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        private bool isYesVisbility;
        public bool IsYesVisbility
        {
            get { return isYesVisbility; }
            set { isYesVisbility = value; RaisePropertyChanged("IsYesVisbility"); }
        }

        /// <summary>
        ///否显示 
        /// </summary>
        private bool isNoVisibility;
        public bool IsNoVisibility
        {
            get { return isNoVisibility; }
            set { isNoVisibility = value; RaisePropertyChanged("IsNoVisibility"); }
        }

        /// <summary>
        /// 是否显示图标
        /// </summary>
        private bool isIconVisibility;

        /// <summary>
        /// 是否显示图标
        /// </summary>
        public bool IsIconVisibility
        {
            get { return isIconVisibility; }
            set { isIconVisibility = value; RaisePropertyChanged("IsIconVisibility"); }
        }

        /// <summary>
        /// 图标内容
        /// </summary>
        private ImageSource imageIcon;

        /// <summary>
        /// 图标内容
        /// </summary>
        public ImageSource ImageIcon
        {
            get { return imageIcon; }
            // Assigning null hides the icon, and any image shows it.
            set { imageIcon = value; IsIconVisibility = imageIcon != null;  RaisePropertyChanged("ImageIcon"); }
        }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        private bool isTitleVisibility;

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool IsTitleVisibility
        {
            get { return isTitleVisibility; }
            set { isTitleVisibility = value; RaisePropertyChanged("IsTitleVisibility"); }
        }

        /// <summary>
        /// 内容的位置
        /// </summary>
        private HorizontalAlignment descriptionHorizontalAlignment;

        /// <summary>
        /// 内容的位置
        /// </summary>
        public HorizontalAlignment DescriptionHorizontalAlignment
        {
            get { return descriptionHorizontalAlignment; }
            set { descriptionHorizontalAlignment = value; RaisePropertyChanged("DescriptionHorizontalAlignment"); }
        }
#endregion

        #region InterFaceHelper

        /// <summary>
        /// 出事化工作piapi
        /// </summary>
        /// <param name="parameters"></param>
        public override void DialogOpened(IDialogParameters parameters)
        {
            // The title is read first because SetContent later picks the description's text
            // alignment from it.
            ConfirmTitle = parameters.GetValue<string>(ConfirmationWindowTextType.Title);
            ConfirmDescrption = parameters.GetValue<object>(ConfirmationWindowTextType.Descrption);

            // The button type takes effect only in SetContent, after the captions below have been
            // set from the parameters, so the type overrides any caption it names.
            _buttonType = parameters.GetValue<ConfirmationWindowButtonType>(ConfirmationWindowTextType.ButtonType);

            YesButtonText = parameters.GetValue<string>(ConfirmationWindowTextType.YesButtonContent);
            NoButtonText = parameters.GetValue<string>(ConfirmationWindowTextType.NoButtonContent);

            ImageIcon = parameters.GetValue<ImageSource>(ConfirmationWindowTextType.IconContent);
            // Visibility is recomputed here from the translated captions, not from the raw keys
            // the setters just used.
            IsYesVisbility = !string.IsNullOrEmpty(YesButtonText);
            IsNoVisibility = !string.IsNullOrEmpty(NoButtonText);

           
            SetContent();
            
        }

        private void SetContent()
        {
            // A plain string description is replaced by a wrapped 14-point TextBlock in the
            // explanation brush, centred when there is no title and left-aligned otherwise. Any
            // other object, including a prebuilt TextBlock, is kept as given.
            var desc = ConfirmDescrption as string;
            if(desc!=null)
            {
                var textBlock = calriVio.Utilities.WPF.UI.UITool.CreateTextBlock(desc, ResourceManager.GetBrushValue("Brush_Foreground_Explian"), true);
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.FontSize = 14;
                if(string.IsNullOrEmpty(ConfirmTitle))
                {
                    textBlock.TextAlignment = TextAlignment.Center;
                }
                else
                {
                    textBlock.TextAlignment = TextAlignment.Left;
                }
                ConfirmDescrption = textBlock;
            }
            // For a TextBlock description, each Button hosted in an InlineUIContainer that has a
            // Command also gets a Click handler that closes the dialog with false, so pressing an
            // embedded link both runs its command and dismisses the popup.
            var descriptionBlock = ConfirmDescrption as System.Windows.Controls.TextBlock;
            if(descriptionBlock != null && descriptionBlock.Inlines.Count>0)
            {
                foreach(var inline in descriptionBlock.Inlines)
                {
                    inline.GetType();
                    var container = inline as InlineUIContainer;
                    if(container!=null)
                    {
                        var button = (container.Child as System.Windows.Controls.Button);
                        if(button!=null && button.Command!=null)
                        {
                            button.Click += (s,e) =>
                            {
                                NoCommandExcute();
                            };
                        }
                    }
                }
            }

            // The type forces captions. OK and YIK set only the Yes key and hide No, Cancel and
            // Custom_Cancel set only the No key and leave Yes as passed in, the paired types set
            // both, and Custom keeps the parameter captions. For example, OK_Cancel shows
            // CommonButton_OK and CommonButton_Cancel whatever captions were passed.
            switch (_buttonType)
            {
                case ConfirmationWindowButtonType.OK:
                    YesButtonText = "CommonButton_OK";
                    IsNoVisibility = false;
                    break;
                case ConfirmationWindowButtonType.Cancel:
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case ConfirmationWindowButtonType.OK_Cancel:
                    YesButtonText = "CommonButton_OK";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case ConfirmationWindowButtonType.YIK:
                    YesButtonText = "CommonButton_YIK";
                    IsNoVisibility = false;
                    break;
                case ConfirmationWindowButtonType.Custom_Cancel:
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case ConfirmationWindowButtonType.YIK_Cancel:
                    YesButtonText = "CommonButton_YIK";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case ConfirmationWindowButtonType.Update_Cancel:
                    YesButtonText = "Btn_App_ManualUpdate";
                    NoButtonText = "CommonButton_Cancel";
                    break;
                case ConfirmationWindowButtonType.Custom:
                    break;
            }
        }

        #endregion
    }
}
