/*
 * Base view model for the in-progress transfer page. It holds the title, tip, animation and
 * progress text, clamps the progress value, and broadcasts progress through TransficationPubEvent
 * whenever the progress, waiting or indeterminate state changes. Creating an instance clears the
 * shared result record, so results gathered afterwards belong to this transfer. Derived pages
 * supply StartTransmission and the stop handler, and call TransmisionCompleted to publish a
 * completion event. A small pause helper lets one thread run a skip callback while a worker that
 * calls CheckThread blocks on an AutoResetEvent until the callback returns.
 */
using Prism.Commands;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using calriVio.Core.ErrorCode;
using calriVio.MsgModel;
using calriVio.MsgModel.Models;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.ThreadInvoke;
using PhoneTrans.Enums.PopupWindow;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Utilities.WPF.ResourcesContorler;

namespace PhoneTrans.Module.Base.ViewModel
{
    /// <summary>
    /// 传输过程视图的viewmodel基类
    /// </summary>
    public abstract class TransferingBaseViewModel : ViewModelBase
    {
        public TransferingBaseViewModel()
        {
            _stopCommand = new DelegateCommand(OnStopCommand);
            PTApplication.ResultDataManager.ClearRecord();//没有跳过这一说，如果进入了就清空
        }

        /// <summary>
        /// 用于跳过
        /// </summary>
        public bool IsSkip { get; set; }

        /// <summary>
        /// 用于判断是否已经进入完成页面（不管是返回还是其他情况），记录后可以防止出错
        /// </summary>
        public bool IsCompleteEntered { get; set; }

        /// <summary>
        /// 设备是否在传输的过程中断开连接
        /// </summary>
        public bool IsDeviceDisconnected { get; set; }

        /// <summary>
        /// 是否开始传输
        /// </summary>
        public abstract void StartTransmission();

        /// <summary>
        /// Set after the first progress value above 100, so the warning is written only once per
        /// instance.
        /// </summary>
        private bool _isProgressErrored;

        /// <summary>
        /// 是否可以取消
        /// </summary>
        private bool _isShowCancel = true;

        /// <summary>
        /// 是否可以取消
        /// </summary>
        public bool IsShowCancel
        {
            get { return _isShowCancel; }
            set { SetProperty(ref _isShowCancel, value); }
        }

        /// <summary>
        /// 信号（除传输进度控件不是自动订阅的，需要手动调方法）
        /// </summary>
        private AutoResetEvent _autoReset = new AutoResetEvent(false);

        /// <summary>
        /// 传输动画
        /// </summary>
        private UserControl _transferAnimation;

        /// <summary>
        /// 传输动画
        /// </summary>
        public UserControl TransferAnimation
        {
            get { return _transferAnimation; }
            set { SetProperty(ref _transferAnimation, value); }
        }

        /// <summary>
        /// 传输标题
        /// </summary>
        private string _transferTitle;

        /// <summary>
        /// 传输标题
        /// </summary>
        public string TransferTitle
        {
            get { return _transferTitle; }
            set { SetProperty(ref _transferTitle, value); }
        }

        /// <summary>
        /// 传输提示
        /// </summary>
        private string _transferTip;

        /// <summary>
        /// 传输提示
        /// </summary>
        public string TransferTip
        {
            get { return _transferTip; }
            set { SetProperty(ref _transferTip, value); }
        }

        /// <summary>
        /// 传输进度
        /// </summary>
        private double _transferProgress;

        /// <summary>
        /// 传输进度
        /// </summary>
        public double TransferProgress
        {
            get { return _transferProgress; }
            set
            {
                // Progress is kept between 0 and 99.99. A value of 120 logs the warning the first
                // time and is stored as 99.99, exactly 100 becomes 99.99 without a warning, and -5
                // becomes 0.
                if (value >= 100)
                {
                    if (value > 100 && !_isProgressErrored)
                    {
                        _isProgressErrored = true;
                        WriteWarning("transmission progress goes wrong");
                    }
                    value = 99.99;
                }
                else
                {
                    value = Math.Max(0, value);
                }

                // Each accepted value is published through OnWaitingChanged together with the
                // current waiting-animation flag.
                SetProperty(ref _transferProgress, value, OnWaitingChanged);
            }
        }

        /// <summary>
        /// 是否显示警告icon
        /// </summary>
        private bool _isShowWarningIco = true;

        /// <summary>
        /// 是否显示警告icon
        /// </summary>
        public bool IsShowWarningIco
        {
            get { return _isShowWarningIco; }
            set { SetProperty(ref _isShowWarningIco, value); }
        }

        /// <summary>
        /// 传输进度的提示
        /// </summary>
        private string _transferProgressTip;

        /// <summary>
        /// 传输进度的提示
        /// </summary>
        public string TransferProgressTip
        {
            get { return _transferProgressTip; }
            set { SetProperty(ref _transferProgressTip, value); }
        }

        /// <summary>
        /// 是否在进行等待
        /// </summary>
        private bool isWaittingAnimation;

        /// <summary>
        /// 是否在进行等待
        /// </summary>
        public bool IsWaittingAnimation
        {
            get { return isWaittingAnimation; }
            set
            {
                // While no progress has been made, the setter only switches the bar to
                // indeterminate and returns, leaving the stored waiting flag and its event
                // untouched. Once progress is above zero, it turns indeterminate off and stores
                // the value.
                if (TransferProgress <= 0)
                {
                    EnIsIndeterminate = true; return;
                }
                else
                    EnIsIndeterminate = false;
                SetProperty(ref isWaittingAnimation, value, OnWaitingChanged);
            }
        }

        /// <summary>
        /// 控制进度条的动画
        /// </summary>
        private bool enIsIndeterminate = true;

        /// <summary>
        /// 控制进度条的动画
        /// </summary>
        public bool EnIsIndeterminate
        {
            get { return enIsIndeterminate; }
            set
            {
                SetProperty(ref enIsIndeterminate, value, OnIndeterminateChanged);
            }
        }

        /// <summary>
        /// 当进度变为等待状态
        /// </summary>
        private void OnIndeterminateChanged()
        {
            // The value is clamped again and rounded before publishing; Convert.ToInt32 rounds to
            // the nearest integer, so a stored 99.99 is sent as 100.
            var p = Math.Max(0, Math.Min(_transferProgress, 100));
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new TransficationProgressInfo()
            {
                ProgressValue = Convert.ToInt32(p),
                IsWaiting = enIsIndeterminate,
            });
        }

        /// <summary>
        /// 当进度变化
        /// </summary>
        private void OnWaitingChanged()
        {
            // Publishes the same progress as OnIndeterminateChanged, but IsWaiting carries the
            // waiting-animation flag instead of the indeterminate state, so subscribers see
            // whichever of the two changed last.
            var p = Math.Max(0, Math.Min(_transferProgress, 100));
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new TransficationProgressInfo()
            {
                ProgressValue = Convert.ToInt32(p),
                IsWaiting = isWaittingAnimation,
            });
        }

        /// <summary>
        /// 传输警告提示
        /// </summary>
        private string _transferWarningTip;

        /// <summary>
        /// 传输警告提示
        /// </summary>
        public string TransferWarningTip
        {
            get { return _transferWarningTip; }
            set { SetProperty(ref _transferWarningTip, value); }
        }

        /// <summary>
        /// 停止按钮
        /// </summary>
        private DelegateCommand _stopCommand;

        /// <summary>
        /// 停止按钮
        /// </summary>
        public DelegateCommand StopCommand
        {
            get { return _stopCommand; }
        }

        /// <summary>
        /// 停止的事件回调
        /// </summary>
        public abstract void OnStopCommand();

        /// <summary>
        /// 传输完成，统一处理UI
        /// </summary>
        /// <param name="isSuccess"></param>
        public virtual void TransmisionCompleted(bool isSuccess)
        {
            // The event carries only Completed = true and does not use isSuccess; overriding pages
            // can act on the result and call this base to keep the progress subscribers notified.
            EventAggregator.GetEvent<TransficationPubEvent>().Publish(new TransficationProgressInfo()
            {
                Completed = true
            });
        }

        /// <summary>
        /// 匹配message到string资源
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public string MatchErrorCode(OperationErrorCode errorCode)
        {
            string result = "";
            return GetResourceValue(result);
        }

        #region SkipHelper
        /// <summary>
        /// 跳转所需的线程（目前单层跳转机制只能接受一层）
        /// </summary>
        /// <param name="callBack"></param>
        public void SkipThread(Func<bool> callBack)
        {
            // A null callback returns before anything is paused, so waiting threads are
            // unaffected.
            if (callBack == null)
            {
                return;
            }
            // The pause flag is raised before the callback runs, so any thread calling CheckThread
            // meanwhile blocks; after the callback returns, ResetThread signals the event and
            // drops the flag.
            _autoReset?.Reset();
            _isPaused = true;
            // The callback runs on the calling thread, and its boolean result is stored in IsSkip.
            IsSkip = callBack.Invoke();
            ResetThread();
        }

        /// <summary>
        /// 检查是否是跳转线程，跳转线程需要挂起1s中，需要阻塞
        /// </summary>
        public void CheckThread()
        {
            // Blocks the calling thread only while a skip is in progress; otherwise it returns at
            // once.
            if (_isPaused)
            {
                _autoReset?.WaitOne();
            }
        }

        /// <summary>
        /// 恢复线程使用线程可用
        /// </summary>
        private void ResetThread()
        {
            // Signals only while paused, so calling this without an earlier SkipThread leaves the
            // event unsignaled.
            if (_isPaused)
            {
                _autoReset?.Set();
                _isPaused = false;
            }
        }

        /// <summary>
        /// 线程是否挂起
        /// </summary>
        private bool _isPaused;

        #endregion
    }
}
