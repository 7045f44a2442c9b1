/*
 * Base view model for the transfer-result page. It holds the bindable title, animation, tip and
 * two button captions, and exposes check-reason, retry and back commands whose handlers derived
 * pages must supply. The constructor wires the commands and fills the captions from resources, and
 * derived pages then set the visibility flags and content. On navigation it hides retry. When the
 * shared result data shows a success and a navigation parameter reports a successful transfer, it
 * opens the Harassment popup once while the free-trial flag is set. RecordDevice publishes a
 * device's name and number through the event aggregator away from the calling thread.
 */
using System.Windows;
using System.Windows.Controls;
using calriVio.MsgModel;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.UI;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Models;
using PhoneTrans.Module.Base.Mvvm;

namespace PhoneTrans.Module.Base.ViewModel
{
    /// <summary>
    /// 传输完成页面的基类
    /// </summary>
    public abstract class CompletedBaseViewModel:ViewModelBase
    {
        public CompletedBaseViewModel()
        {
            // Each command forwards straight to an abstract handler, so every concrete result page
            // must implement all three.
            _checkReasonCommand = new Prism.Commands.DelegateCommand(OnCheckReasonCommand);
            _retryCommand = new Prism.Commands.DelegateCommand(OnRetryCommand);
            _backCommand = new Prism.Commands.DelegateCommand(OnBackCommand);
            // Captions come from resource lookups, so the left button shows the retry text and the
            // right the OK text until a derived page overrides them.
            ResultLeftButton = GetResourceValue("transferComplete_Retry");
            ResultRightButton = GetResourceValue("Button_Ok");
        }

        /// <summary>
        /// 创建文字提示--目前手机到手机的传输结果页面会使用
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public TextBlock CreateTextBlock(string text)
        {
            // Builds the tip in the explanation foreground brush and centres it, matching what the
            // CompletedTip setter does for any TextBlock assigned there.
            TextBlock textBlock = UITool.CreateTextBlock(text, GetBrushValue("Brush_Foreground_Explian"), true);
            textBlock.TextAlignment = TextAlignment.Center;
            return textBlock;
        }

        /// <summary>
        /// 记录设备
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <param name="deviceName"></param>
        public void RecordDevice(string deviceNumber, string deviceName)
        {
            // Publishing runs through FunctionInvoke.InvokeByThread; a failure does not reach the
            // caller but is written as a warning naming both values, for example "record
            // <name-123> failed: " followed by the error text.
            FunctionInvoke.InvokeByThread(() =>
            {
                EventAggregator.GetEvent<RecordDeviceEvent>().Publish(new RecordModel() { Name = deviceName, Number = deviceNumber });
            }, (string error) =>
            {
                WriteWarning("record <" + deviceName + "-" + deviceNumber + "> failed: " + error);
            });
        }

        /// <summary>
        /// 完成的动画
        /// </summary>
        private object _completedAnimation;

        /// <summary>
        /// 完成的动画
        /// </summary>
        public object CompletedAnimation
        {
            get { return _completedAnimation; }
            set { SetProperty(ref _completedAnimation, value); }
        }

        /// <summary>
        /// 完成的标题
        /// </summary>
        private string _completedTitle;

        /// <summary>
        /// 完成的标题
        /// </summary>
        public string CompletedTitle
        {
            get { return _completedTitle; }
            set { SetProperty(ref _completedTitle, value); }
        }

        /// <summary>
        /// 完成的提示
        /// </summary>
        private FrameworkElement _completedTip;

        /// <summary>
        /// 完成的提示
        /// </summary>
        public FrameworkElement CompletedTip
        {
            get { return _completedTip; }
            set 
            {
                // Any TextBlock assigned here is centred before it is stored, so callers need not
                // set its alignment; other element types keep their own layout.
                TextBlock textBlock = value as TextBlock;
                if (textBlock != null)
                {
                    textBlock.TextAlignment = TextAlignment.Center;
                }
                SetProperty(ref _completedTip, value); 
            }
        }

        /// <summary>
        /// 右边按钮
        /// </summary>
        private string _resultRightButton;

        /// <summary>
        /// 右边按钮
        /// </summary>
        public string ResultRightButton
        {
            get { return _resultRightButton; }
            set { SetProperty(ref _resultRightButton, value); }
        }

        /// <summary>
        /// 左边按钮
        /// </summary>
        private string _resultLeftButton;

        /// <summary>
        /// 左边按钮
        /// </summary>
        public string ResultLeftButton
        {
            get { return _resultLeftButton; }
            set { SetProperty(ref _resultLeftButton, value); }
        }

        /// <summary>
        /// 原因按钮是否显示
        /// </summary>
        private Visibility _checkReasonVisibility = Visibility.Collapsed;

        /// <summary>
        /// 原因按钮是否显示
        /// </summary>
        public Visibility CheckReasonVisibility
        {
            get { return _checkReasonVisibility; }
            set { SetProperty(ref _checkReasonVisibility, value); }
        }

        /// <summary>
        /// 重试按钮是否显示
        /// </summary>
        private Visibility _retryVisibility = Visibility.Collapsed;

        /// <summary>
        /// 重试按钮是否显示
        /// </summary>
        public Visibility RetryVisibility
        {
            get { return _retryVisibility; }
            set { SetProperty(ref _retryVisibility, value); }
        }

        /// <summary>
        /// 查看原因绑定的命令
        /// </summary>
        private Prism.Commands.DelegateCommand _checkReasonCommand;

        /// <summary>
        /// 查看原因绑定的命令
        /// </summary>
        public Prism.Commands.DelegateCommand CheckReasonCommand
        {
            get { return _checkReasonCommand; }
        }

        /// <summary>
        /// 查看原因命令
        /// </summary>
        public abstract void OnCheckReasonCommand();

        /// <summary>
        ///重试绑定的命令
        /// </summary>
        private Prism.Commands.DelegateCommand _retryCommand;

        /// <summary>
        ///重试绑定的命令
        /// </summary>
        public Prism.Commands.DelegateCommand RetryCommand
        {
            get { return _retryCommand; }
        }

        /// <summary>
        /// 重试命令
        /// </summary>
        public abstract void OnRetryCommand();

        /// <summary>
        ///返回按钮绑定的命令
        /// </summary>
        private Prism.Commands.DelegateCommand _backCommand;

        /// <summary>
        ///返回按钮绑定的命令
        /// </summary>
        public Prism.Commands.DelegateCommand BackCommand
        {
            get { return _backCommand; }
        }

        /// <summary>
        /// 返回按钮命令
        /// </summary>
        public abstract void OnBackCommand();

        /// <summary>
        /// 页面跳转逻辑
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(Prism.Regions.NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // Retry is hidden on every arrival, even when the page instance is reused, so a page
            // that wants the button must set it again after this base call.
            RetryVisibility = Visibility.Collapsed;
            if (navigationContext.Parameters != null)
            {
                // The popup path needs two things: a success count above zero in the shared result
                // data, and at least one parameter that is a ParametersBase with IsTransferSuccess
                // set; parameters of other types are skipped.
                if (PTApplication.ResultDataManager.SuccessCount > 0)
                {
                    foreach (var obj in navigationContext.Parameters)
                    {
                        var paramater = obj.Value as ParametersBase;
                        if (paramater != null && paramater.IsTransferSuccess)
                        {
                            // The free-trial flag is cleared inside the task after the dialog is
                            // opened, so later completions skip the popup; the break ends the scan
                            // at the first successful parameter whether or not the flag was set.
                            if (PTApplication.ApplicationTool._isFreeTrialVersion)
                            {
                                FunctionInvoke.InvokeByTaskFactory(() =>
                                {
                                    AddDialogWindowParameter(PopupWindowParameter.Harassment_OpenType, 1);
                                    OpenDialogWindow(PopupWindowType.Harassment);
                                    PTApplication.ApplicationTool._isFreeTrialVersion = false;
                                });
                            }
                            break;
                        }
                    }
                }               
            }
        }
    }
}
