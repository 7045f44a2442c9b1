/*
 * Serves as the abstract base for the transfer step, holding the progress, step bar, warning and
 * completion state that the view binds to. Progress reports go through
 * _transferBase_ProgressValueEvent into TransferProgress, which formats the message, caps the
 * value at 99.99 and publishes TransficationPubEvent; changes to the indeterminate and waiting
 * flags publish the same event. TransmisionCompleted sets IsCompleteEntered so later progress
 * writes are dropped, and OnNavigatedTo clears it again. SkipThread and CheckThread let a worker
 * thread pause on an AutoResetEvent while a callback decides whether to skip.
 */
using AppTrans.Interactive.EventMessage;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.ViewModel.Window;
using AppTrans.Theme.Default.Controls;
using calriVio.Interactive.Models;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.WPF;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using calriVio.Utilities.Extensions;

namespace AppTrans.Module.Base.ViewModel
{
    public abstract class TransferingBaseViewMode : StepModuleBase
    {
        #region Field

        /// <summary>
        /// Makes the over-100 warning get logged only once per instance; nothing shown resets it.
        /// </summary>
        bool _isProgressErrored = false;

        /// <summary>
        /// Starts unsignaled; CheckThread waits on it while _isPaused is true, and ResetThread
        /// signals it.
        /// </summary>
        private AutoResetEvent _autoReset = new AutoResetEvent(false);
        private bool _isPaused = false;
        private bool isShowComplete;
        /// <summary>
        /// Divisor for step widths. InitProgressStep sets it to one less than the number of steps,
        /// which is the count of gaps between them.
        /// </summary>
        protected int _ProgressStepCount = 2;
        private UserControl _transferAnimation;
        private string _transferTitle;
        protected ProcessStepModel _currentStep;
        protected AppTrans.Interactive.Enums.Transfer.TransferStepEnums _currentStepEnum;
        private bool _isShowWarningTip = true;
        private string _warningTip;
        private string _transferSubTitle;
        private string _transferMsg;

        private string _transferProgressMsg;
        private double _transferProgress;
        private ObservableCollection<ProcessStepModel> _stepCollection = new ObservableCollection<ProcessStepModel>();

        private bool _isShowCancel = true;
        private bool enIsIndeterminate = true;
        private bool isWaittingAnimation = false;
        private bool _isEnableCanel = true;
        private string _transferWarningTip;
        private DelegateCommand _stopCommand;
        private object _completedAnimation;
        private string _completedTitle;
        private FrameworkElement _completedTip;
        private string _resultRightButton;
        private Visibility _checkReasonVisibility = Visibility.Collapsed;
        private Visibility _retryVisibility = Visibility.Collapsed;

        public bool IsShowComplete
        {
            get => isShowComplete;
            // ToCompleteEvent runs when the value changes, enabling Back and Home once completion
            // is shown.
            set => SetProperty(ref isShowComplete, value, ToCompleteEvent);
        }

        public bool IsShowWarningTip
        {
            get => _isShowWarningTip;
            set => SetProperty(ref _isShowWarningTip, value);
        }

        public ObservableCollection<ProcessStepModel> StepCollection
        {
            get => _stepCollection;
            set => SetProperty(ref _stepCollection, value);
        }

        public UserControl TransferAnimation
        {
            get => _transferAnimation;
            set => SetProperty(ref _transferAnimation, value);
        }

        public string TransferTitle
        {
            get => _transferTitle;
            set => SetProperty(ref _transferTitle, value);
        }

        public string WarningTip
        {
            get => _warningTip;
            set => SetProperty(ref _warningTip, value);
        }

        public string TransferSubTitle
        {
            get => _transferSubTitle;
            set => SetProperty(ref _transferSubTitle, value);
        }

        /// <summary>
        /// TransferMsg+ProgressMemory
        /// </summary>
        public string TransferMsg
        {
            get => _transferMsg;
            set => SetProperty(ref _transferMsg, value);
        }

        public string TransferProgressMsg
        {
            get => _transferProgressMsg;
            set => SetProperty(ref _transferProgressMsg, value);
        }

        public double TransferProgress
        {
            get => _transferProgress;
            set
            {
                // Once completion is entered, later progress reports are ignored so the final
                // state is not overwritten.
                if (IsCompleteEntered)
                {
                    return;
                }

                // The message uses the uncapped value rounded to two places (e.g. 45.678 gives
                // "45.68%"), passed to the Format extension on the Transfer_Transfer_Progress
                // resource text.
                TransferProgressMsg = GetResourceValue("Transfer_Transfer_Progress").Format(string.Format("{0:0.00}%", Math.Round(value, 2)));

                // The stored value is capped at 99.99, so this setter never stores 100 or more.
                // Example: 101.5 yields a "101.50%" message, a warning on the first such value and
                // 99.99 stored; OnWaitingChanged then publishes Convert.ToInt32(99.99), which is
                // 100.
                if (value >= 100)
                {
                    if (value > 100 && false == _isProgressErrored)
                    {
                        _isProgressErrored = true;
                        WriteWarning("transmission progress goes wrong");
                    }
                    value = 99.99;
                }
                SetProperty(ref _transferProgress, value, OnWaitingChanged);
            }
        }

        public bool IsShowCancel
        {
            get => _isShowCancel;
            set => SetProperty(ref _isShowCancel, value);
        }

        public bool EnIsIndeterminate
        {
            get => enIsIndeterminate;
            set => SetProperty(ref enIsIndeterminate, value, OnIndeterminateChanged);
        }
        public bool IsWaittingAnimation
        {
            get => isWaittingAnimation;
            set
            {
                // While progress is zero or below, the value is not stored and the bar is forced
                // indeterminate. Example: with reports of 5 then 10, the first finds progress
                // still at 0 and keeps the bar indeterminate; the second finds 5, turns
                // indeterminate off and stores false.
                if (TransferProgress <= 0)
                {
                    EnIsIndeterminate = true;
                    return;
                }
                else
                {
                    EnIsIndeterminate = false;
                }

                SetProperty(ref isWaittingAnimation, value, OnWaitingChanged);
            }
        }

        public bool IsEnableCanel
        {
            get => _isEnableCanel;
            set => SetProperty(ref _isEnableCanel, value);
        }

        /// <summary>
        /// Holds the result of the last SkipThread callback.
        /// </summary>
        public bool IsSkip { get; set; }

        public bool IsCancel { get; set; }

        /// <summary>
        /// Set by TransmisionCompleted and cleared on navigation; while true, TransferProgress
        /// ignores new values.
        /// </summary>
        public bool IsCompleteEntered { get; set; }
        public string TransferWarningTip
        {
            get => _transferWarningTip;
            set => SetProperty(ref _transferWarningTip, value);
        }


        public bool IsDeviceDisconnected { get; set; } = false;

        public DelegateCommand StopCommand => _stopCommand;

        public object CompletedAnimation
        {
            get => _completedAnimation;
            set => SetProperty(ref _completedAnimation, value);
        }

        public string CompletedTitle
        {
            get => _completedTitle;
            set => SetProperty(ref _completedTitle, value);
        }

        public FrameworkElement CompletedTip
        {
            get => _completedTip;
            set
            {
                if (value is TextBlock tb)
                {
                    tb.TextAlignment = TextAlignment.Center;
                }

                SetProperty(ref _completedTip, value);
            }
        }

        /// <summary>
        /// Gets or sets the result right button.
        /// </summary>
        /// <value>The result right button.</value>
        public string ResultRightButton
        {
            get => _resultRightButton;
            set => SetProperty(ref _resultRightButton, value);
        }

        /// <summary>
        /// Gets or sets the check reason visibility.
        /// </summary>
        /// <value>The check reason visibility.</value>
        public Visibility CheckReasonVisibility
        {
            get => _checkReasonVisibility;
            set => SetProperty(ref _checkReasonVisibility, value);
        }

        /// <summary>
        /// Gets or sets the retry visibility.
        /// </summary>
        /// <value>The retry visibility.</value>
        public Visibility RetryVisibility
        {
            get => _retryVisibility;
            set => SetProperty(ref _retryVisibility, value);
        }

        /// <summary>
        /// Gets or sets the home title.
        /// </summary>
        /// <value>The home title.</value>
        public override string HomeTitle { get; set; }

        public DelegateCommand CheckReasonCommand { get; }
        public DelegateCommand RetryCommand { get; }


        #endregion

        #region Constructor

        /// <summary>
        /// The commands are bound to the abstract handlers, so each subclass decides what stop,
        /// retry and check-reason do.
        /// </summary>
        public TransferingBaseViewMode()
        {
            _stopCommand = new DelegateCommand(OnStopCommand);
            RetryCommand = new DelegateCommand(OnRetryCommand);
            CheckReasonCommand = new DelegateCommand(OnCheckReasonCommand);
            ResultRightButton = GetResourceValue("PT_Ok_Button");
            RetryVisibility = Visibility.Collapsed;
        }

        #endregion

        #region Overrides
        public override Step CurrentStep => Step.Transfer;

        /// <summary>
        /// After the base back handling, the recorded results are cleared through
        /// ResultDataManager.
        /// </summary>
        public override void OnBack(bool isDefault = true)
        {
            base.OnBack(isDefault);
            ResultDataManager.ClearRecord();
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
        }

        /// <summary>
        /// Each arrival resets the completion and cancel flags and disables Back and Home until
        /// IsShowComplete turns true.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            IsCompleteEntered = false;
            IsBackEnable = false;
            IsHomeEnable = false;
            IsCancel = false;
        }

        #endregion

        #region Method

        public virtual void ToCompleteEvent()
        {
            // Only enables; setting IsShowComplete back to false leaves Back and Home as they are.
            if (isShowComplete)
            {
                IsBackEnable = true;
                IsHomeEnable = true;
            }
        }

        /// <summary>
        /// IsCompleteEntered is set first so that progress arriving afterwards is dropped.
        /// Subscribers then get a Completed message, and cache clearing is handed to
        /// InvokeByTaskFactory instead of running inline.
        /// </summary>
        public virtual void TransmisionCompleted(bool isSuccess)
        {
            IsCompleteEntered = true;
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new Interactive.EventMessage.Models.TransficationProgressInfo() { Completed = true });

            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByTaskFactory(() =>
            {
                ApplicationTool.ClearCachePath();
            });
        }

        /// <summary>
        /// Publishes the current progress, converted to an int, with the indeterminate flag as
        /// IsWaiting; OnWaitingChanged publishes the same event with the waiting flag instead.
        /// </summary>
        private void OnIndeterminateChanged()
        {
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new Interactive.EventMessage.Models.TransficationProgressInfo() { ProgressValue = Convert.ToInt32(_transferProgress), IsWaiting = enIsIndeterminate });
        }
        /// <summary>
        /// An existing collection is cleared, not replaced, so bound views keep the same instance.
        /// Step names come from resources keyed by each enum's name, and the first step has width 0
        /// and starts as Processing. Each later step gets 614 / (count − 1) in integer division:
        /// three steps give 0, 307, 307 and four give 0, 204, 204, 204. A single step never
        /// divides, and an empty array adds nothing.
        /// </summary>
        protected void InitProgressStep(params AppTrans.Interactive.Enums.Transfer.TransferStepEnums[] steps)
        {
            if (StepCollection == null)
            {
                StepCollection = new ObservableCollection<ProcessStepModel>();
            }
            else
            {
                StepCollection.Clear();
            }

            if (steps != null)
            {
                _ProgressStepCount = steps.Length - 1;
                for (int step = 0; step < steps.Length; step++)
                {
                    StepCollection.Add(new ProcessStepModel()
                    {
                        StepName = GetResourceValue(steps[step].ToString()),
                        StepWidth = step == 0 ? 0 : 614 / _ProgressStepCount,
                        TransferStep = steps[step],
                        Processing = step == 0
                    });
                }
            }
        }

        /// <summary>
        /// Marks waiting as over and updates the current step's own value if one is set. It then
        /// feeds the overall progress, so the waiting check sees the progress from before this
        /// report.
        /// </summary>
        protected virtual void _transferBase_ProgressValueEvent(double msg)
        {
            IsWaittingAnimation = false;
            if (_currentStep != null)
            {
                _currentStep.ProcessValue = msg;
            }
            TransferProgress = msg;
        }
        private void OnWaitingChanged()
        {
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new Interactive.EventMessage.Models.TransficationProgressInfo() { ProgressValue = Convert.ToInt32(_transferProgress), IsWaiting = isWaittingAnimation });
        }

        /// <summary>
        /// A null callback does nothing. Otherwise the event is reset and the pause flag set before
        /// the callback runs, so worker threads calling CheckThread in the meantime block. The
        /// callback's result becomes IsSkip, and ResetThread then releases one waiting thread.
        /// </summary>
        public void SkipThread(Func<bool> callBack)
        {
            if (callBack == null)
            {
                return;
            }
            _autoReset?.Reset();
            _isPaused = true;
            IsSkip = callBack();
            ResetThread();
        }

        /// <summary>
        /// Called from the worker thread. It returns at once unless a SkipThread callback is in
        /// progress; in that case it blocks until the event is signaled.
        /// </summary>
        public void CheckThread()
        {
            if (_isPaused)
            {
                _autoReset?.WaitOne();
            }
        }

        /// <summary>
        /// Acts only while paused, so a second call does not signal the event again.
        /// </summary>
        private void ResetThread()
        {
            if (_isPaused)
            {
                _autoReset?.Set();
                _isPaused = false;
            }
        }
        #endregion

        #region 设备剔除事件
        /// <summary>
        /// Both platform disconnect handlers run the base handling first, then pass the device to
        /// CheckDevice.
        /// </summary>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            CheckDevice(devPtr);
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            CheckDevice(devPtr);
        }

        /// <summary>
        /// Empty hook that subclasses override to react to a device removed during the transfer.
        /// </summary>
        protected virtual void CheckDevice(string devPtr)
        {

        }

        #endregion

        #region Commond

        /// <summary>
        /// Bound in the constructor to CheckReasonCommand, RetryCommand and StopCommand.
        /// </summary>
        public abstract void OnCheckReasonCommand();
        public abstract void OnRetryCommand();
        public abstract void OnStopCommand();
        #endregion
    }
}
