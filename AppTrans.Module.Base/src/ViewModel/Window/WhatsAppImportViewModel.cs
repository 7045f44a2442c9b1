/*
 * Shows the first guide step for moving WhatsApp data from an Android device, with localized step
 * images and a help link. DialogOpened sets the step to BACKUP, stores the device ID from the
 * Descrption key, loads the step-one title and description, shows the first step image and picks
 * the images for the configured language. Next closes the dialog with true, and Help opens a
 * resource URL. The private helpers Backup, installoffcical and UnInstallSpecial ask a
 * BuildAndroid instance which WhatsApp is installed and move whatsAppStep forward according to the
 * answer.
 */
using AppTrans.Interactive.EventMessage;
using calriVio.Interactive.Models;
using calriVio.Service;
using calriVio.Service.WhatsAppTransfer.BuildData;
using calriVio.Utilities.Config;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using AppTrans.Module.Base.Enums;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Services.Dialogs;
using System;
using System.Windows.Media;
using AppTrans.Interactive.Enums.PopupWindow;

namespace AppTrans.Module.Base.ViewModel.Window
{
    public class WhatsAppImportViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// 引导操作事件
        /// </summary>
        public event Action<bool> GuiderResultEvent = delegate {};
        /* 服务提供 */
        public WhatsAppStepMode whatsAppStep;
        /// <summary>
        /// The Android device helper that the step helpers query and drive.
        /// </summary>
        private BuildAndroid buildAndroid;
        /// <summary>
        /// Device ID read in DialogOpened and passed to the official WhatsApp install.
        /// </summary>
        private string DevieID;
        private string SourceDeviceName;

        private string title;

        public string Title
        {
            get { return title; }
            set
            {
                SetProperty<string>(ref this.title, value);
            }
        }

        private string description;

        public string Description
        {
            get { return description; }
            set
            {
                SetProperty<string>(ref this.description, value);
            }
        }

        private string warning;

        public string Warning
        {
            get { return warning; }
            set
            {
                SetProperty<string>(ref this.warning, value);
                // The visibility follows the text: a null or empty warning hides it, and any other
                // value shows it.
                WarningVisibility = !string.IsNullOrEmpty(value);
            }
        }

        private bool warningVisibility;

        public bool WarningVisibility
        {
            get { return warningVisibility; }
            set
            {
                SetProperty<bool>(ref this.warningVisibility, value);
            }
        }

        private bool isShowStepImage1 = false;
        private bool isShowStepImage2 = false;
        private bool isShowStepImage3 = false;
        private bool isShowStepImage4 = false;
        #region 指导图片

        public bool IsShowStepImage1
        {
            get { return isShowStepImage1; }
            set
            {
                SetProperty<bool>(ref this.isShowStepImage1, value);
            }
        }

        public bool IsShowStepImage2
        {
            get { return isShowStepImage2; }
            set
            {
                SetProperty<bool>(ref this.isShowStepImage2, value);
            }
        }

        public bool IsShowStepImage3
        {
            get { return isShowStepImage3; }
            set
            {
                SetProperty<bool>(ref this.isShowStepImage3, value); 
            }
        }

        public bool IsShowStepImage4
        {
            get { return isShowStepImage4; }
            set
            {
                SetProperty<bool>(ref this.isShowStepImage4, value);
            }
        }
        private ImageSource _Image1;
        private ImageSource _Image2;
        private ImageSource _Image3;

        public ImageSource Image1
        {
            get { return _Image1; }
            set { SetProperty(ref _Image1, value); }
        }
        public ImageSource Image2
        {
            get { return _Image2; }
            set { SetProperty(ref _Image2, value); }
        }
        public ImageSource Image3
        {
            get { return _Image3; }
            set { SetProperty(ref _Image3, value); }
        }
        #endregion
        #region Command
        /// <summary>
        /// 下一歩命令
        /// </summary>
        public DelegateCommand NextWStepCommand { get; private set; }
        /// <summary>
        /// 帮助命令
        /// </summary>
        public DelegateCommand HelpCommand { get; private set; }
        /// <summary>
        /// Back&ReInstall
        /// </summary>
        public DelegateCommand BackAndReInstallCommand { get; private set; }
        #endregion

        public WhatsAppImportViewModel() 
        {
            this.NextWStepCommand = new DelegateCommand(OnNext);
            this.HelpCommand = new DelegateCommand(OnHelp);
            this.BackAndReInstallCommand = new DelegateCommand(OnBackAndReInstall);
        }

        #region Command handle
        /// <summary>
        /// 下一步命令执行处理
        /// </summary>
        public void OnNext()
        {
            this.CloseDialog(result: true);
        }
        /// <summary>
        /// BackAndReInstall命令执行处理
        /// </summary>
        private void OnBackAndReInstall()
        {

        }

        /// <summary>
        /// 帮助命令执行处理
        /// </summary>
        private void OnHelp()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Whatsapp"));
        }
        #endregion

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            this.whatsAppStep = WhatsAppStepMode.BACKUP;
            DevieID = parameters.GetValue<string>(ConfirmationWindowTextType.Descrption);

            Title = this.GetResourceValue("whatsppAndroidToiOS_Step1_Title1");
            Description =
                this.GetResourceValue("whatsppAndroidToiOS_Step1_Title2");
            IsShowStepImage1 = true;
            this.initionIMage();

        }

        private void initionIMage()
        {
             //获取当前语种
            string lan = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.config, CSecondNodeKey.UserSetLanguage);
            //判断当前语种
            if (!string.IsNullOrEmpty(lan))
            {
                // Matching is by substring and is tested in this order, so "fr-FR" gives "fr" and
                // "zh-CN" gives "en"; any language not listed also gives "en".
                if (lan.Contains("ja"))
                {
                    lan = "ja";
                }
                else if (lan.Contains("fr"))
                {
                    lan = "fr";
                }
                else if (lan.Contains("de"))
                {
                    lan = "de";
                }
                else if (lan.Contains("ar"))
                {
                    lan = "ar";
                }
                else if (lan.Contains("zh"))
                {
                    lan = "en";
                }
                else
                {
                    lan = "en";
                }
            }
            else
            {
                lan = "en";
            }
            // The language code is appended to each image key, so "ja" loads
            // "social_whatsAppBakcup_Import_ja", and "whatsAppInstall_Import_ja" and
            // "social_whatsAppSign_Import_ja" for the other two images.
            this.Image1 = GetImageSourceValue("social_whatsAppBakcup_Import_" + (lan));


            this.Image2 = GetImageSourceValue("whatsAppInstall_Import_" + (lan));

            this.Image3 = GetImageSourceValue("social_whatsAppSign_Import_" + (lan));
        }

        private bool Backup()
        {
            // Returns true whenever WhatsApp exists on the device; the step moves to
            // UNINSTALL_ENHANCED only when CheckBackup also passes, and otherwise it stays
            // unchanged.
            if (buildAndroid.CheckAndroidWhatsappExist())
            {
                if (buildAndroid.CheckBackup())
                {
                    this.whatsAppStep = WhatsAppStepMode.UNINSTALL_ENHANCED;
                }
                else
                {
                    string StrTitle = string.Format(this.GetResourceValue("whatsppAndroidToiOS_Step4_Restore_AlertTitle1"), this.SourceDeviceName);

                    string StrSubTitle = this.GetResourceValue("whatsppAndroidToiOS_NoBackup_AlertSubTitle");

                    

                }
                return true;
            }
            else
            {
                // With no WhatsApp on the device, the step goes back to BACKUP and the method
                // returns false.
                this.whatsAppStep = WhatsAppStepMode.BACKUP;
                return false;
            }
        }
        private bool installoffcical()
        {
            // Types 1 and 3 already count as done and the step is left as it is; any other type
            // tries the official install, and only a successful install moves the step to
            // SIGN_RESTORE.
            if (buildAndroid.CheckAndroidWhatsappType() == 1 || buildAndroid.CheckAndroidWhatsappType() == 3)
            {
                return true;
            }
            else if (buildAndroid.installoffcialWhatsApp(DevieID))
            {
                this.whatsAppStep = WhatsAppStepMode.SIGN_RESTORE;
                return true;
            }
            return false;
        }
        private bool UnInstallSpecial()
        {
            int selfType = buildAndroid.CheckAndroidWhatsappType();
            // Types 2 and 3 return the result of uninstalling the special WhatsApp. Type 1
            // switches the guide to image four and moves to SIGN_RESTORE. Type 0 starts the
            // official install and returns true whatever its result. Any other type returns false.
            if (selfType == 2 || selfType == 3)
            {
                if (buildAndroid.UninstallSpecialWhatsapp())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (selfType == 1)
            {
                IsShowStepImage1 = false;
                IsShowStepImage2 = false;
                IsShowStepImage4 = true;
                this.whatsAppStep = WhatsAppStepMode.SIGN_RESTORE;
                return true;
            }
            else if (selfType == 0)
            {
                buildAndroid.installoffcialWhatsApp(DevieID);
                return true;
            }
            return false;
        }
        
     }
}
