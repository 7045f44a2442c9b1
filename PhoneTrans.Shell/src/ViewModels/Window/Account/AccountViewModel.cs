/*
 * Backs the account popup. It shows the signed-in user's avatar, name, e-mail, plan and expiry or
 * warning text, and runs the refresh, sign-out, upgrade and account-link commands. The constructor
 * fills the bindings from AccountManage and the saved avatar file. DialogOpened supplies the
 * sign-out flag and the anchor point. Closing is a two-step handshake: CanClose refuses the first
 * request and starts a storyboard that shrinks the window toward the anchor. StoryBoard_Completed
 * then marks the animation finished and closes the window again. Every exit path restores the URL
 * tracking module that was active before the popup opened.
 */
using CommonServiceLocator;
using calriVio.Analysis.GoogleTracing;
using calriVio.Account.UserCenter.Account;
using calriVio.Account.UserCenter.Model.Account;
using calriVio.MsgModel;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Enums;
using PhoneTrans.Module.Base.Utilities;
using calriVio.Downloader.Business;
using PhoneTrans.Shell.Views.Window.Account;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.Photo;
using calriVio.Utilities.FileOperation;
using PhoneTrans.Shell.Utilities.Update;

namespace PhoneTrans.Shell.ViewModels.Window.Account
{
    public class AccountViewModel : PopupWindowViewModelBase
    {
        #region 字段

        /// <summary>
        /// Anchor screen point from the dialog parameters. The close animation moves the window's
        /// top-left corner to this point, offset by one pixel.
        /// </summary>
        Point _targetPoint;

        /// <summary>
        /// Snapshot of AccountManage.Instance.AccountInfo. It is taken only when SetInfo gets past
        /// its verification check; otherwise it keeps its previous value.
        /// </summary>
        AccountInfoModel AccountInfo;

        /// <summary>
        /// Tracking module that was active before the constructor switched it to 账户中心. Close,
        /// sign-out and upgrade pass it on or restore it.
        /// </summary>
        private URLTrackingEnum _lastTracingType;

        #endregion

        #region 绑定属性
        private ImageSource head;
        /// <summary>
        /// 头像
        /// </summary>
        public ImageSource Head
        {
            get { return head; }
            set { SetProperty(ref head, value, "Head"); }
        }
        private string headText;
        /// <summary>
        /// 头像文本
        /// </summary>
        public string HeadText
        {
            get { return headText; }
            set { SetProperty(ref headText, value, "HeadText"); }
        }
        private string accountName;
        /// <summary>
        /// 账户名
        /// </summary>
        public string AccountName
        {
            get { return accountName; }
            set { SetProperty(ref accountName, value, "AccountName"); }
        }

        private string emailAddress;
        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string EmailAddress
        {
            get { return emailAddress; }
            set { SetProperty(ref emailAddress, value, "EmailAddress"); }
        }

        private bool isFreeTrial;
        /// <summary>
        /// 是否为免费注册(没有激活)
        /// </summary>
        public bool IsFreeTrial
        {
            get { return isFreeTrial; }
            set { SetProperty(ref isFreeTrial, value, "IsFreeTrial"); }
        }

        private bool isHasHead;
        /// <summary>
        /// 是否具有头像
        /// </summary>
        public bool IsHasHead
        {
            get { return isHasHead; }
            set { SetProperty(ref isHasHead, value, "IsHasHead"); }
        }

        private ImageSource headImage;
        /// <summary>
        /// 头像Image
        /// </summary>
        public ImageSource HeadImage
        {
            get { return headImage; }
            set { SetProperty(ref headImage, value, "HeadImage"); }
        }

        /// <summary>
        /// Stays collapsed until StartAnimate shows it for the closing animation.
        /// </summary>
        private Visibility imgVisibility = Visibility.Collapsed;
        /// <summary>
        /// 图片Image
        /// </summary>
        public Visibility ImgVisibility
        {
            get { return imgVisibility; }
            set { SetProperty(ref imgVisibility, value, "ImgVisibility"); }
        }

        private string setMealName;
        /// <summary>
        /// 套餐名
        /// </summary>
        public string SetMealName
        {
            get { return setMealName; }
            set { SetProperty(ref setMealName, value, "SetMealName"); }
        }

        private string expirationDate;
        /// <summary>
        /// 到期时间
        /// </summary>
        public string ExpirationDate
        {
            get { return expirationDate; }
            set { SetProperty(ref expirationDate, value, "ExpirationDate"); }
        }

        private bool isShowSignOut;
        /// <summary>
        /// 显示退出按钮
        /// </summary>
        public bool IsShowSignOut
        {
            get { return isShowSignOut; }
            set { SetProperty(ref isShowSignOut, value, "IsShowSignOut"); }
        }
        private Brush expirationForeground;
        /// <summary>
        /// 到期文本的颜色
        /// </summary>
        public Brush ExpirationForeground
        {
            get { return expirationForeground; }
            set { SetProperty(ref expirationForeground, value, "ExpirationForeground"); }
        }
        private TextBlock refreshAccountContent;
        /// <summary>
        /// 刷新账户的Content
        /// </summary>
        public TextBlock RefreshAccountContent
        {
            get { return refreshAccountContent; }
            set { SetProperty(ref refreshAccountContent, value, "RefreshAccountContent"); }
        }
        /// <summary>
        /// True while a refresh is in progress. RefreshAccountCanExcute reads it so the refresh
        /// link cannot start a second refresh.
        /// </summary>
        private bool isRefreshAccount;
        /// <summary>
        /// 刷新账户时禁用
        /// </summary>
        public bool IsRefreshAccount
        {
            get { return isRefreshAccount; }
            set { SetProperty(ref isRefreshAccount, value, "IsRefreshAccount"); }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public ICommand SignOutCommand { get; set; }


        /// <summary>
        /// 升级
        /// </summary>
        public ICommand UpgradeCommand { get; set; }

        /// <summary>
        /// 快捷入口(三个按钮)
        /// </summary>
        public ICommand QuickEntryCommand { get; set; }
        /// <summary>
        /// 账户中心
        /// </summary>
        public ICommand AccountCenterCommand { get; set; }

        /// <summary>
        /// 关闭账户窗口
        /// </summary>
        public ICommand AccountCloseCommand { get; set; }
        /// <summary>
        /// OnQuickEntry maps its command parameter to one of these four addresses and appends a
        /// token through GetUrlWidthToken before opening it. The account-center address is opened
        /// as is.
        /// </summary>
        readonly string _url_Order = "https://account.portal.example/#/order";
        readonly string _url_Help = "https://account.portal.example/#/ticket";
        readonly string _url_Device = "https://account.portal.example/#/order";
        readonly string _url_Password = "https://account.portal.example/#/password";
        readonly string _url_AccountCenter = "https://account.portal.example/#/";
        #endregion
        /// <summary>
        /// Order matters here: the head-downloaded event is subscribed before the saved avatar is
        /// loaded, so a download that finishes later still replaces it. SetInfo runs before the
        /// avatar so that the name and initial are set first.
        /// </summary>
        public AccountViewModel()
        {
            SignOutCommand = new DelegateCommand(OnSignOut);
            UpgradeCommand = new DelegateCommand(OnUpgrade);
            AccountCloseCommand = new DelegateCommand(OnAccountClose);
            QuickEntryCommand = new DelegateCommand<string>(OnQuickEntry);
            AccountCenterCommand = new DelegateCommand(OnAccountCenter);
            // Handlers are delivered on the UI thread because OnHeadChanged sets bound properties.
            // The false argument makes the subscription a weak reference, so it does not keep this
            // view model alive.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DownloadHeaderCompletedEvent>().Subscribe(OnHeadChanged, ThreadOption.UIThread, false);
            string filePath = AccountManage.Instance.GetHeadImagPath();
            SetInfo();
            var bytes = FileTool.ReadFile(filePath);
            // Feeds the saved file bytes through the same handler as a downloaded avatar. Null
            // bytes leave IsHasHead false, so the view falls back to HeadText.
            OnHeadChanged(bytes);
            _lastTracingType = URLManager.Instance.LastTracingType;
            // Switches URL tracking to the account module while the popup is open. The earlier
            // value was saved on the previous line so it can be restored.
            URLManager.Instance.SelectModuleChanged(URLTrackingEnum.账户中心);
            // Builds the clickable "refresh" text. Its command is gated by
            // RefreshAccountCanExcute, and TextWrapping is set afterwards because the helper
            // returns a ready TextBlock.
            RefreshAccountContent = UITool.CreateClickTextBlock(GetResourceValue("Account_Refresh"), GetBrushValue("Brush_Foreground_Explian"), "XXXX", GetResourceValue("Account_Refresh_Button"), new DelegateCommand(OnRefreshAccount, RefreshAccountCanExcute), "StyleCommonFontButton");
            RefreshAccountContent.TextWrapping = TextWrapping.Wrap;
        }
        private bool RefreshAccountCanExcute()
        {
            return !IsRefreshAccount;
        }
        /// <summary>
        /// 刷新账户。
        /// </summary>
        private void OnRefreshAccount()
        {
            // The flag is raised before the work is handed off, so the link is disabled for the
            // whole refresh.
            IsRefreshAccount = true;
            FunctionInvoke.InvokeByThread(
                () =>
                {
                    // Verification runs first so that SetInfo reads account data that is already
                    // updated.
                    RegisterTool.Instance.VerifyCode();
                    SetInfo();
                }, "RefreshAccount", 
                (error) =>
                {
                }, 
                (complete) =>
                {
                    // The completion callback clears the flag so that refresh can be used again.
                    IsRefreshAccount = false;
                });
        }
        /// <summary>
        /// Renders the given element into an image for HeadImage. Elements that have not been laid
        /// out yet (ActualHeight 0) are skipped, and rendering errors are only traced, so HeadImage
        /// keeps its old value.
        /// </summary>
        private void SetHeadBrush(FrameworkElement ui)
        {
            try
            {
                if (ui.ActualHeight > 0)
                {
                    HeadImage = ImageHelper.ConvertToImage(ui);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("VisualBrush Border Exception：" + ex.Message);
            }
        }
        public override void DialogClosed()
        {
            base.DialogClosed();
        }
        private void OnAccountClose()
        {
            URLManager.Instance.SelectModuleChanged(_lastTracingType);
            CloseDialog();
        }
        /// <summary>
        /// Handles both the saved avatar and DownloadHeaderCompletedEvent. A null payload, such as
        /// the one OnSignOut publishes, hides the picture.
        /// </summary>
        private void OnHeadChanged(byte[] obj)
        {
            if (obj == null)
            {
                IsHasHead = false;
            }
            else
            {
                Head = ImageHelper.GetBitMapSource(obj);
                IsHasHead = true;
            }
        }
        private void OnAccountCenter()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.账户窗口, EventAction.Account_Center, "By: Click; Status:" + (RegisterTool.Instance.IsRegisted ? "Activated" : "Inactivated"));
            WebTool.OpenWebPage(_url_AccountCenter);
        }
        /// <summary>
        /// Counts quick-entry clicks since the last URL was opened. Only the click that brings it
        /// to 1 goes through. For example, with two fast clicks the first opens the page and the
        /// second sees 2 and returns; the counter goes back to 0 once the page opens or the call
        /// fails.
        /// </summary>
        private int clickCount;
        private void OnQuickEntry(string obj)
        {
            clickCount++;
            if (clickCount > 1)
            {
                return;
            }
            // Defaults used when the parameter matches no case: an empty URL and the Order
            // tracking action.
            string url = "";
            EventAction type = EventAction.Order;
            switch (obj)
            {
                case "order":
                    {
                        type = EventAction.Order;
                        url = _url_Order;
                        break;
                    }
                case "center":
                    {
                        type = EventAction.Help;
                        url = _url_Help;
                        break;
                    }
                case "device":
                    {
                        type = EventAction.Device;
                        url = _url_Device;
                        break;
                    }
                case "password":
                    {
                        type = EventAction.Change_Password;
                        url = _url_Password;
                        break;
                    }
            }
            // Records which entry was clicked and whether the copy is activated before the URL is
            // built.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.账户窗口, type, "By: Click; Status:" + (RegisterTool.Instance.IsRegisted ? "Activated" : "Inactivated"));
            FunctionInvoke.InvokeByThread(() =>
                {
                    // Getting the tokenized URL is passed to FunctionInvoke.InvokeByThread
                    // together with the browser launch. The counter is reset both here and in the
                    // error callback, so a failure does not leave quick entry blocked.
                    url = AccountManage.Instance.GetUrlWidthToken(url);
                    clickCount = 0;
                    WebTool.OpenWebPage(url);
                }, (x)=> { clickCount = 0; });
        }
        private void OnUpgrade()
        {
            // The popup is closed before the plan window is opened. The account message and the
            // saved tracking type go to that window as dialog parameters.
            CloseDialog();

            // AccountInfo.message may already have been rewritten by SetInfo, for example from
            // failed_order to free_version.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.账户窗口, EventAction.Upgrade, "By: Click; Status:" + AccountInfo.message);

            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Way, "");
            AddDialogWindowParameter(PopupWindowParameter.Advertrise_Status, AccountInfo.message);
            AddDialogWindowParameter(PopupWindowParameter.Advertrise_LastTracing, _lastTracingType);
            OpenDialogWindow(PopupWindowType.ChoosePlanBeta);
        }
        /// <summary>
        /// Sign-out order: record the action, clear local registration, log out of the account,
        /// then publish a null avatar so every subscriber drops the picture, restore tracking and
        /// close.
        /// </summary>
        private void OnSignOut()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.账户窗口, EventAction.LogOut, "By: Click");
            RegisterTool.Instance.CleanRegist();
            AccountManage.Instance.LogOut();
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DownloadHeaderCompletedEvent>().Publish((byte[])null);
            URLManager.Instance.SelectModuleChanged(_lastTracingType);
            CloseDialog();
        }

        public override void DialogOpened(Prism.Services.Dialogs.IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            // Whether the sign-out button is shown is decided by the caller that opens the popup.
            IsShowSignOut = parameters.GetValue<bool>(PopupWindowParameter.AccountInfo_CanSignOut);
            // The animation needs this point later; without it the close animation would target
            // the default point (0, 0).
            _targetPoint = parameters.GetValue<Point>(PopupWindowParameter.AccountInfo_Point);
        }
        /// <summary>
        /// 设置账户信息。
        /// </summary>
        private void SetInfo()
        {
            // If the copy is not verified with an account, nothing is changed, so all bindings
            // keep their previous values.
            if (!RegisterTool.isVerifyWidthAccount)
                return;
            AccountInfo = AccountManage.Instance.AccountInfo;
            AccountName = AccountInfo.user.nickname;//显示的用户名
            EmailAddress = AccountInfo.user.email;//账户邮箱
            IsFreeTrial = AccountInfo.IsFreeTrial;//判断是否为免费版
            // The avatar placeholder is the first character of the nickname, upper-cased; for
            // example "alice" gives "A".
            HeadText = string.IsNullOrEmpty(AccountInfo.user.nickname) ? "" : AccountInfo.user.nickname.Substring(0, 1).ToUpper();//头像文本

            // The plan name comes from the order when there is one; a missing order or empty name
            // falls back to the software name resource.
            SetMealName = AccountInfo.order?.product_name;
            if (string.IsNullOrEmpty(setMealName))
            {
                SetMealName = GetResourceValue("Software_Name");
            }
            // The normal colour is set first. Only a recognised warning message below switches to
            // the warning colour.
            ExpirationForeground = GetBrushValue("Brush_Foreground_Normal");
            if (IsFreeTrial)
            {
                // Free copies start with the free subtitle. A known message replaces it with a
                // warning and returns early.
                ExpirationDate = GetResourceValue("account_free_subTitle");
                if (!string.IsNullOrEmpty(AccountInfo.message))
                {
                    string key = "";
                    switch (AccountInfo.message)
                    {
                        case "equipment_limitations":
                            {
                                key = "AccountWarning_DeviceLimit";
                                break;
                            }
                        case "max_bind":
                            {
                                key = "AccountWarning_MaxBind";
                                break;
                            }
                        case "platform_error":
                            {
                                key = "AccountWarning_Platform";
                                break;
                            }
                        case "expire":
                            {
                                key = "AccountWarning_Expire";
                                break;
                            }
                        case "failed_client":
                            {
                                key = "AccountWarning_Client";
                                break;
                            }
                        // failed_order is shown as a plain free copy, but still in the warning
                        // colour. The message is rewritten to free_version, so the upgrade
                        // tracking reports that value.
                        case "failed_order":
                            {
                                AccountInfo.message = "free_version";
                                key = "account_free_subTitle";
                                break;
                            }
                        // Unrecognised messages leave key empty, so the free subtitle and the
                        // normal colour stay.
                        default:
                            break;
                    }
                    if (!string.IsNullOrEmpty(key))
                    {
                        ExpirationForeground = GetBrushValue("Brush_Foreground_Warning");
                        ExpirationDate = GetResourceValue(key);
                        return;
                    }
                }
            }
            else
            {
                // Matches a leading year-month-day part, with four-digit years and zero to two
                // digits for month and day. When it matches, only that part goes into the subtitle
                // and any time part after it is dropped. Otherwise the raw expiration text is
                // formatted unchanged.
                Regex reg = new Regex(@"^[0-9]{4}-[0-9]{0,2}-[0-9]{0,2}");
                if (reg.IsMatch(AccountInfo.expiration_at))
                {
                    ExpirationDate = GetResourceValue("account_active_subTitle").Format(reg.Match(AccountInfo.expiration_at).Value);
                }
                else
                {
                    ExpirationDate = GetResourceValue("account_active_subTitle").Format(AccountInfo.expiration_at);
                }
            }
        }
        /// <summary>
        /// Set only by StoryBoard_Completed. Until then, CanClose refuses to close the window.
        /// </summary>
        bool _isAnimateFinshed;
        /// <summary>
        /// 窗口关闭之前
        /// </summary>
        /// <returns></returns>
        public override bool CanClose()
        {
            if (!_isAnimateFinshed)
            {
                StartAnimate(ParentWindow);
            }
            return _isAnimateFinshed;
        }

        /// <summary>
        /// 窗口关闭动画
        /// </summary>
        /// <param name="window"></param>
        private void StartAnimate(System.Windows.Window window)
        {
            // All movement and size animations share a 450 ms ease-out. The window's Left and Top
            // animations have no explicit target, so they apply to the window that runs the
            // storyboard.
            int AnimateTimes = 450;
            DoubleAnimation windowLeftAnimation = new DoubleAnimation()
            {
                From = window.Left,
                To = _targetPoint.X-1,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };

            Storyboard.SetTargetProperty(windowLeftAnimation, new PropertyPath(System.Windows.Window.LeftProperty));

            DoubleAnimation windowTopAnimation = new DoubleAnimation()
            {
                From = window.Top,
                To = _targetPoint.Y+1,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };
            Storyboard.SetTargetProperty(windowTopAnimation, new PropertyPath(System.Windows.Window.TopProperty));

            // Before shrinking, the avatar area is made visible and rendered into HeadImage. The
            // window border is removed so that it does not outline the shrinking content.
            ImgVisibility = Visibility.Visible;
            var accountView = ParentWindow.Content as AccountView;
            Grid root = accountView.G_Root;
            Grid img = accountView.Img;
            SetHeadBrush(img);
            ParentWindow.BorderBrush = null;
            Image imgLayout = accountView.ImageLay;
            // The root grid shrinks from its current size to 20×20 while the window moves to the
            // anchor.
            DoubleAnimation layoutImgHeadWidthAnimation = new DoubleAnimation()
            {
                From = root.ActualWidth,
                To = 20,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };
            Storyboard.SetTarget(layoutImgHeadWidthAnimation, root);
            Storyboard.SetTargetProperty(layoutImgHeadWidthAnimation, new PropertyPath(FrameworkElement.WidthProperty));

            DoubleAnimation layoutImgHeadHeightAnimation = new DoubleAnimation()
            {
                From = root.ActualHeight,
                To = 20,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };
            Storyboard.SetTarget(layoutImgHeadHeightAnimation, root);
            Storyboard.SetTargetProperty(layoutImgHeadHeightAnimation, new PropertyPath(FrameworkElement.HeightProperty));
            imgLayout.Visibility = Visibility.Visible;
            // The avatar image fades in starting at 100 ms and lasts 350 ms, so it finishes
            // together with the 450 ms movement. At the same time it shrinks to 19×19, one pixel
            // smaller than the root.
            DoubleAnimation visibilityAnimation = new DoubleAnimation()
            {
                BeginTime = TimeSpan.FromMilliseconds(100),
                To = 1,
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes - 100)),
            };
            Storyboard.SetTarget(visibilityAnimation, imgLayout);
            Storyboard.SetTargetProperty(visibilityAnimation, new PropertyPath(UIElement.OpacityProperty));
            DoubleAnimation layoutImgWidthAnimation = new DoubleAnimation()
            {
                From = root.ActualWidth,
                To = 19,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };
            Storyboard.SetTarget(layoutImgWidthAnimation, imgLayout);
            Storyboard.SetTargetProperty(layoutImgWidthAnimation, new PropertyPath(FrameworkElement.WidthProperty));
            DoubleAnimation layoutImgHeightAnimation = new DoubleAnimation()
            {
                From = root.ActualHeight,
                To = 19,
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut },
                Duration = new Duration(new TimeSpan(0, 0, 0, 0, AnimateTimes)),
            };
            Storyboard.SetTarget(layoutImgHeightAnimation, imgLayout);
            Storyboard.SetTargetProperty(layoutImgHeightAnimation, new PropertyPath(FrameworkElement.HeightProperty));
            // The root content fades out in 150 ms (450 − 300), so mainly the avatar image is
            // visible for the rest of the move.
            DoubleAnimation rootVisibilityAnimation = new DoubleAnimation(
                1, 0,
                new Duration(TimeSpan.FromMilliseconds(AnimateTimes - 300))
                );

            Storyboard.SetTarget(rootVisibilityAnimation, root);
            Storyboard.SetTargetProperty(rootVisibilityAnimation, new PropertyPath(UIElement.OpacityProperty));

            Storyboard storyBoard = new Storyboard();
            // Completed is attached before the storyboard starts; it is what eventually lets
            // CanClose return true.
            storyBoard.Completed += StoryBoard_Completed;
            storyBoard.Children.Add(windowLeftAnimation);
            storyBoard.Children.Add(windowTopAnimation);
            storyBoard.Children.Add(layoutImgHeadWidthAnimation);
            storyBoard.Children.Add(layoutImgHeadHeightAnimation);
            storyBoard.Children.Add(layoutImgWidthAnimation);
            storyBoard.Children.Add(layoutImgHeightAnimation);
            storyBoard.Children.Add(visibilityAnimation);
            storyBoard.Children.Add(rootVisibilityAnimation);
            window.BeginStoryboard(storyBoard);
        }


        /// <summary>
        /// 窗口关闭动画结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StoryBoard_Completed(object sender, EventArgs e)
        {
            // The flag is set before Close so that CanClose lets this close through. The image
            // animations are removed with null so they stop holding the animated values.
            _isAnimateFinshed = true;
            Image imgLayout = (ParentWindow.Content as AccountView).ImageLay;
            if (imgLayout != null)
            {
                imgLayout.BeginAnimation(UIElement.OpacityProperty, null);
                imgLayout.BeginAnimation(FrameworkElement.HeightProperty, null);
                imgLayout.BeginAnimation(FrameworkElement.WidthProperty, null);
            }
            ParentWindow?.Close();
        }
    }
}
