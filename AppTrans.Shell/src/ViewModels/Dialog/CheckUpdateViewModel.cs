/*
 * A dialog view model that tells the user whether a newer build exists and offers update-now, skip
 * and remind-later buttons. On open it resets its texts, then either uses update data passed in
 * the dialog parameters or, when there are none, queries AutoUpdate on a worker thread while
 * IsCheckUpdating is true. QuerySoftWareUpate turns that data into release notes, version, link,
 * tip text and button visibilities, and a mandatory update leaves only the update-now button. Skip
 * writes the skip flag and skipped version to settings before closing. Update now clears the skip
 * flag and then opens the install dialog when UpdateHelper.exe sits beside the program, or
 * otherwise opens the web link.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Settings;
using AppTrans.Shell.Utilities;
using AppTrans.Shell.Utilities.UpdateConfig;
using AppTrans.Shell.ViewModels.Languages;
using calriVio.Utilities;
using calriVio.Utilities.Config;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;
using System.Windows;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Shell.Utilities.Update;
using CommonServiceLocator;
using calriVio.Utilities.WPF;
using Prism.Unity;
using Prism.Ioc;
using calriVio.Utilities.WPF.ResourcesContorler;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class CheckUpdateViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Filled either from the dialog parameters or by AutoUpdate; it must be non-null before
        /// QuerySoftWareUpate reads IsHasUpdate.
        /// </summary>
        public UpdateInfo UpdateData { get; set; }

        /// <summary>
        /// Version text taken from UpdateDetailViewModel; OnSkipCommand stores it as the skipped
        /// version, and ClearUpdateInfo empties it on each open.
        /// </summary>
        public string NewVersion { get; set; }

        string _updateInfo;
        public string UpdateInfo
        {
            get { return _updateInfo; }
            set { _updateInfo = value; RaisePropertyChanged(); }
        }

        string _updateTip;
        public string UpdateTip
        {
            get { return _updateTip; }
            set { _updateTip = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Page opened by update-now when the helper executable is absent; it comes from UpdateUri
        /// and is emptied on each open.
        /// </summary>
        string linkwebhttp = "";

        /// <summary>
        /// All three buttons start collapsed, so nothing is offered until a query has set them.
        /// </summary>
        private Visibility _updateNowBtnVisibility = Visibility.Collapsed;
        private Visibility _updateSkipBtnVisibility = Visibility.Collapsed;
        private Visibility _updateRemindBtnVisibility = Visibility.Collapsed;

        /// <summary>
        /// 立即更新按钮可见性
        /// </summary>
        public Visibility UpdateNowBtnVisibility
        {
            get { return _updateNowBtnVisibility; }
            set
            {
                _updateNowBtnVisibility = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// 跳过按钮可见性
        /// </summary>
        public Visibility UpdateSkipBtnVisibility
        {
            get { return _updateSkipBtnVisibility; }
            set
            {
                _updateSkipBtnVisibility = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// 稍后提醒按钮可见性
        /// </summary>
        public Visibility UpdateRemindBtnVisibility
        {
            get { return _updateRemindBtnVisibility; }
            set
            {
                _updateRemindBtnVisibility = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only while the background query started by DialogOpened without parameters is
        /// running.
        /// </summary>
        private bool isCheckUpdating = false;

        /// <summary>
        /// 检查更新中
        /// </summary>
        public bool IsCheckUpdating
        {
            get { return isCheckUpdating; }
            set
            {
                isCheckUpdating = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand SkipCommand { get; }
        public DelegateCommand RemindCommand { get; }
        public DelegateCommand UpdateNowCommand { get; }

        /// <summary>
        /// The initial tip is set here as well as in ClearUpdateInfo, so the text is present before
        /// the dialog is opened.
        /// </summary>
        public CheckUpdateViewModel()
        {
            UpdateTip = ResourceManager.GetResourceValue("UpdateWindow_id_9");

            SkipCommand = new DelegateCommand(() => OnSkipCommand());

            RemindCommand = new DelegateCommand(() => OnRemindCommand());

            UpdateNowCommand = new DelegateCommand(() => OnUpdateNowCommand());
        }

        private void OnUpdateNowCommand()
        {
            if (AppDomain.CurrentDomain.BaseDirectory.Combine("UpdateHelper.exe").IsExistsFile())
            {
                // Writing false undoes any earlier skip stored by OnSkipCommand.
                ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Settings, CSecondNodeKey.Update_Skip, false);
                // The dialog closes first, and the install window is then shown from a task that
                // hands back to the main thread, so ShowDialog runs in a later main-thread call
                // rather than inside this command handler.
                CloseDialog(false);
                FunctionInvoke.InvokeByTaskFactory(() =>
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        ServiceLocator.Current.GetInstance<IDialogService>().ShowDialog(PopupWindowType.InstallUpdateWindow, (IDialogParameters)null, (Action<IDialogResult>)null);
                    });
                }, 0, TaskCreationOptions.None, null, null);
                return;
            }

            // Without the local helper, updating falls back to the download page found by the last
            // query.
            WebTool.OpenWebPage(linkwebhttp);
        }

        private void OnRemindCommand()
        {
            // Remind-later only closes the dialog; nothing is written to settings.
            CloseDialog(false);
        }

        private void OnSkipCommand()
        {
            // The flag and the version are written together, then the dialog closes through the
            // remind path.
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Settings, CSecondNodeKey.Update_Skip, true);
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Settings, CSecondNodeKey.Update_SkipVersion, NewVersion);
            OnRemindCommand();
        }



        public override void DialogOpened(IDialogParameters parameters)
        {
            // Stale text from an earlier opening is cleared before either branch fills it again.
            ClearUpdateInfo();

            if (parameters != null)
            {
                // Data handed over by the caller is used as is, so QuerySoftWareUpate(true) runs
                // synchronously and does no new query.
                UpdateData = parameters.GetValue<UpdateInfo>(PopupWindowParameter.CheckUpdate_Info);

                QuerySoftWareUpate(true);
            }
            else
            {
                IsCheckUpdating = true;

                // Without parameters the network query runs off the UI thread, and IsCheckUpdating
                // is reset only after it returns.
                FunctionInvoke.InvokeByThread(() =>
                {
                    QuerySoftWareUpate(false);

                    IsCheckUpdating = false;
                });
            }
        }

        /// <summary>
        /// 清除更新信息
        /// </summary>
        private void ClearUpdateInfo()
        {
            // Button visibilities are not reset here because every path through QuerySoftWareUpate
            // sets all three.
            this.UpdateTip = ResourceManager.GetResourceValue("UpdateWindow_id_9");
            this.linkwebhttp = "";
            this.UpdateInfo = "";
            this.NewVersion = "";
        }

        /// <summary>
        /// 检测软件更新
        /// </summary>
        /// <param name="isAtuoUpdate">是否已传入自动检测的更新信息</param>
        private bool QuerySoftWareUpate(bool isAtuoUpdate)
        {
            bool isqueryok = false;

            // With false, fresh data is fetched from AutoUpdate and replaces UpdateData before it
            // is read.
            if (!isAtuoUpdate)
            {
                UpdateData = AutoUpdate.Instance.QuerySoftwareUpate(false);
            }

            if (UpdateData.IsHasUpdate)
            {
                // The notes, version and link are localized for the current UI culture.
                UpdateDetailViewModel updateDetailViewModel = new UpdateDetailViewModel(UpdateData, LanguageSwitchTool.Instance.Culture);
                UpdateInfo = updateDetailViewModel.Releaselog;
                NewVersion = updateDetailViewModel.Version;
                linkwebhttp = updateDetailViewModel.UpdateUri;

                // A mandatory update shows only the update-now button, so it cannot be skipped or
                // postponed from here.
                if (UpdateData.MustUpdate)
                {
                    this.UpdateTip = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("UpdateWindow_id_8"),
                        ResourcesContorler.ResourceManager.GetResourceValue("Software_Name"));
                    UpdateNowBtnVisibility = Visibility.Visible;
                    UpdateSkipBtnVisibility = Visibility.Collapsed;
                    UpdateRemindBtnVisibility = Visibility.Collapsed;
                }
                else
                {
                    // An optional update shows all three buttons.
                    this.UpdateTip = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("Update_Window_Text2"), ResourcesContorler.ResourceManager.GetResourceValue("Software_Name"));

                    UpdateNowBtnVisibility = Visibility.Visible;
                    UpdateSkipBtnVisibility = Visibility.Visible;
                    UpdateRemindBtnVisibility = Visibility.Visible;
                }
            }
            else
            {
                UpdateInfo = "";
                // The listed states share one tip text and every other state gets a second one; in
                // both cases all buttons are hidden.
                switch (UpdateData.UpdateState)
                {
                    case UpdateStatueEnum.NewVersion:
                    case UpdateStatueEnum.DateVersion:
                    case UpdateStatueEnum.NoUse:
                    case UpdateStatueEnum.ServerError:
                    case UpdateStatueEnum.NetWorkErr:
                    case UpdateStatueEnum.VersionInfoErr:
                        this.UpdateTip = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("UpdateWindow_id_10"), ResourcesContorler.ResourceManager.GetResourceValue("Software_Name"));
                        break;
                    default:
                        this.UpdateTip = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("Update_Window_Text1"),
                            ResourcesContorler.ResourceManager.GetResourceValue("Software_Name"));
                        break;
                }

                UpdateNowBtnVisibility = Visibility.Collapsed;
                UpdateSkipBtnVisibility = Visibility.Collapsed;
                UpdateRemindBtnVisibility = Visibility.Collapsed;
            }

            return isqueryok;
        }

    }
}
