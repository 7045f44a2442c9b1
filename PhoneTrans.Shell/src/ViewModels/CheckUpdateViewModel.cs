/*
 * Runs the update dialog: it fills release notes, a tip line and the visibility of three buttons
 * (update now, skip, remind) from the result of an update query. DialogOpened first resets the
 * text. It then either uses an update result handed in through the dialog parameters, or runs a
 * fresh query on a worker thread while IsCheckUpdating is true. QuerySoftWareUpate turns the
 * result into what the view shows, and its release link and version feed the button commands.
 * Update now hands off to an installer dialog when the helper executable sits beside the
 * application, skip records the offered version in config, and remind only closes.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Windows;
using System.Windows.Input;
using calriVio.Utilities;
using calriVio.Utilities.Config;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ResourcesContorler;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Shell.Models.Update;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Utilities.Update;
using PhoneTrans.Shell.Utilities.UpdateConfig;

namespace PhoneTrans.Shell.ViewModels
{
    public class CheckUpdateViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Result being shown; it comes from the dialog parameters or from AutoUpdate, and must be
        /// set before QuerySoftWareUpate reads it.
        /// </summary>
        public UpdateInfo UpdateData { get; set; }
        public string NewVersion { get; set; }
        /// <summary>
        /// Download page from the chosen release log; reset to empty on each open and used by
        /// update now when the helper is missing.
        /// </summary>
        private string linkwebhttp = "";

        private string _updateInfo;
        public string UpdateInfo
        {
            get { return _updateInfo; }
            set
            {
                _updateInfo = value;
                RaisePropertyChanged("UpdateInfo");
            }
        }


        private string _updateTip;
        public string UpdateTip
        {
            get { return _updateTip; }
            set
            {
                _updateTip = value;
                RaisePropertyChanged("UpdateTip");
            }
        }


        /// <summary>
        /// All three buttons start collapsed and stay so until a query reports an update.
        /// </summary>
        private Visibility _updateNowBtnVisibility = Visibility.Collapsed;

        public Visibility UpdateNowBtnVisibility
        {
            get { return _updateNowBtnVisibility; }
            set
            {
                _updateNowBtnVisibility = value;
                RaisePropertyChanged(nameof(UpdateNowBtnVisibility));
            }
        }
        private Visibility _updateSkipBtnVisibility = Visibility.Collapsed;
        public Visibility UpdateSkipBtnVisibility
        {
            get { return _updateSkipBtnVisibility; }
            set
            {
                _updateSkipBtnVisibility = value;
                RaisePropertyChanged(nameof(UpdateSkipBtnVisibility));
            }
        }
        private Visibility _updateRemindBtnVisibility = Visibility.Collapsed;
        public Visibility UpdateRemindBtnVisibility
        {
            get { return _updateRemindBtnVisibility; }
            set
            {
                _updateRemindBtnVisibility = value;
                RaisePropertyChanged(nameof(UpdateRemindBtnVisibility));
            }
        }


        private bool isCheckUpdating;
        public bool IsCheckUpdating
        {
            get { return isCheckUpdating; }
            set
            {
                isCheckUpdating = value;
                RaisePropertyChanged("IsCheckUpdating");
            }
        }

        public ICommand SkipCommand { get; }

        public ICommand RemindCommand { get; }

        public ICommand UpdateNowCommand { get; }

        public CheckUpdateViewModel()
        {
            // Default tip so the dialog has text before DialogOpened runs; ClearUpdateInfo
            // restores the same key.
            UpdateTip = ResourceManager.GetResourceValue("UpdateWindow_id_9");

            SkipCommand = new DelegateCommand(() =>
            {
                OnSkipCommand();
            });
            RemindCommand = new DelegateCommand(() =>
            {
                OnRemindCommand();
            });
            UpdateNowCommand = new DelegateCommand(() =>
            {
                OnUpdateNowCommand();
            });
        }

        /// <summary>
        /// Prefers the installer flow when UpdateHelper.exe exists in the application base
        /// directory; otherwise it opens the release log's page in the browser.
        /// </summary>
        private void OnUpdateNowCommand()
        {
            var filePath = StringExtension.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateHelper.exe");
            if (filePath.IsExistsFile())
            {
                // Stores false for IsSkipThisTime, the opposite of what skip stores, before
                // closing.
                ConfigTool.Instance.SetValueOfSecondNode(CRootKey.LocalSetting, CSecondNodeKey.IsSkipThisTime, false);
                CloseDialog(false);

                // The install dialog is requested from a task that hands back to the main thread,
                // instead of being opened directly inside this command handler.
                FunctionInvoke.InvokeByTaskFactory(() =>
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        var dialog = CommonServiceLocator.ServiceLocator.Current.GetInstance<IDialogService>();
                        dialog.ShowDialog(PopupWindowType.InstallUpdateWindow, null, null);
                    });
                });
            }
            else
            {
                WebTool.OpenWebPage(linkwebhttp);
            }
        }
        private void OnRemindCommand()
        {
            CloseDialog(false);
        }
        /// <summary>
        /// Records the skip flag and the offered version (what AutoUpdate reads), then closes
        /// the same way remind does.
        /// </summary>
        private void OnSkipCommand()
        {
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.LocalSetting, CSecondNodeKey.IsSkipThisTime, true);
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.LocalSetting, CSecondNodeKey.SkipThisTimeVersion, NewVersion);
            OnRemindCommand();
        }


        /// <summary>
        /// Clears the previous run's text first, then takes one of two paths depending on whether
        /// parameters were given.
        /// </summary>
        public override void DialogOpened(IDialogParameters parameters)
        {
            ClearUpdateInfo();
            // Non-null parameters mean the caller already ran the query and passed its UpdateInfo
            // under CheckUpdate_Info, so no new request is made and the view is filled at once.
            if (parameters != null)
            {
                UpdateData = parameters.GetValue<UpdateInfo>(PopupWindowParameter.CheckUpdate_Info);
                QuerySoftWareUpate(isAtuoUpdate: true);
                return;
            }
            // With no parameters the query runs on a worker thread; IsCheckUpdating is cleared
            // once QuerySoftWareUpate returns.
            IsCheckUpdating = true;
            FunctionInvoke.InvokeByThread(() =>
            {
                QuerySoftWareUpate(false);
                IsCheckUpdating = false;
            });
        }
        /// <summary>
        /// Resets tip, link, notes and version so a reopened dialog shows nothing stale; button
        /// visibility is not touched here because QuerySoftWareUpate sets all three on every path.
        /// </summary>
        void ClearUpdateInfo()
        {
            
            UpdateTip = ResourceManager.GetResourceValue("UpdateWindow_id_9");
            linkwebhttp = "";
            UpdateInfo = "";
            NewVersion = "";
        }

        /// <summary>
        /// isAtuoUpdate true means UpdateData is already set; false fetches it from AutoUpdate
        /// first, with isExpanded false.
        /// </summary>
        bool QuerySoftWareUpate(bool isAtuoUpdate)
        {
            bool isAtuoCheckUpdate = false;
            if (!isAtuoUpdate)
            {
                UpdateData = AutoUpdate.Instance.QuerySoftwareUpate(isAutoCheck: false);
            }
            if (UpdateData.IsHasUpdate)
            {
                // Picks the release log for the current UI culture, falling back to en-US, and
                // yields the notes, version and link.
                UpdateDetailViewModel updt = new UpdateDetailViewModel(UpdateData, LanguageSwitchTool.Instance.Culture);
                UpdateInfo = updt.Releaselog;
                NewVersion = updt.Version.ToString();
                linkwebhttp = updt.UpdateUri;
                // A mandatory update shows only update now; an optional one shows all three
                // buttons, each case with its own tip text.
                if (UpdateData.MustUpdate)
                {
                    UpdateTip = string.Format(ResourceManager.GetResourceValue("UpdateWindow_id_8"), ResourceManager.GetResourceValue("Software_Name"));
                    UpdateNowBtnVisibility = Visibility.Visible;
                    UpdateSkipBtnVisibility = Visibility.Collapsed;
                    UpdateRemindBtnVisibility = Visibility.Collapsed;
                }
                else
                {
                    UpdateTip = string.Format(ResourceManager.GetResourceValue("Update_Window_Text2"), ResourceManager.GetResourceValue("Software_Name"));
                    UpdateNowBtnVisibility = Visibility.Visible;
                    UpdateSkipBtnVisibility = Visibility.Visible;
                    UpdateRemindBtnVisibility = Visibility.Visible;
                }
            }
            else
            {
                // No update: the notes are cleared and all buttons hidden, and the tip depends on
                // the state.
                UpdateInfo = "";
                switch (UpdateData.UpdateState)
                {
                    // These six failure states share one tip; every other state falls to the
                    // default tip.
                    case UpdateStatueEnum.MaximumRetries:
                    case UpdateStatueEnum.ServiceUnavailable:
                    case UpdateStatueEnum.ConnectionFailed:
                    case UpdateStatueEnum.Exception:
                    case UpdateStatueEnum.ParseJsonDataFailed:
                    case UpdateStatueEnum.ServiceDataError:
                        UpdateTip = string.Format(ResourceManager.GetResourceValue("UpdateWindow_id_10"), ResourceManager.GetResourceValue("Software_Name"));
                        break;
                    default:
                        UpdateTip = string.Format(ResourceManager.GetResourceValue("Update_Window_Text1"), ResourceManager.GetResourceValue("Software_Name"));
                        break;
                }
                UpdateNowBtnVisibility = Visibility.Collapsed;
                UpdateSkipBtnVisibility = Visibility.Collapsed;
                UpdateRemindBtnVisibility = Visibility.Collapsed;
            }
            return isAtuoCheckUpdate;
        }
    }
}
