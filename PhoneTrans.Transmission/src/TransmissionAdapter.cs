/*
 * Sends the chosen categories of phone data to one kind of target. It picks a concrete
 * TransferBase route from the target type and relays that route's events to its own subscribers.
 * StartTransmission drops null categories, builds the route, wires its events and starts it. When
 * the route reports completion, the adapter unwires the events and passes the result on. Pause and
 * skip requests from the thread control base go to whichever route is current.
 */
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission.Transfer;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using PhoneTrans.Transmission.Interface;
using System;
using calriVio.Core.ErrorCode;

namespace PhoneTrans.Transmission
{
    public class TransmissionAdapter : ThreadControl, ITransferEvent
    {
        #region private field
        /// <summary>
        /// Stays null when the target-only constructor is used, and is passed to the route as it
        /// is.
        /// </summary>
        private string _sourceNumber;
        private string _targetNumber;
        private TransferDataType _fromType;
        private TransferDataType _toType;
        /// <summary>
        /// The active route, replaced on every StartTransmission call; until the first call it is
        /// null, so pause and skip do nothing.
        /// </summary>
        private TransferBase _transfer;
        #endregion

        #region public event

        /// <summary>
        /// 记录当前备份的文件夹名称
        /// </summary>
        public event Action<string> PrepareFileEvent;

        /// <summary>
        /// 转换文件的进度
        /// </summary>
        public event Action<string, double> ConvertFileEvent;

        /// <summary>
        /// 备份开始事件
        /// </summary>
        public event Action TransferStartEvent;

        /// <summary>
        /// 记录导入的文件名
        /// </summary>
        public event Action<string> TransferFileNameEvent;

        /// <summary>
        /// 记录备份过程出现错误
        /// </summary>
        public event Action<OperationErrorCode> TransferErrorEvent;

        public event Action<string> TransferStepTipEvent;

        public event Action<string, string> TransferStepFileTipEvent;

        /// <summary>
        /// 进度条
        /// </summary>
        public event Action<double> TransferProgressEvent;

        /// <summary>
        /// 备份完成事件
        /// </summary>
        public event Action<bool> TransferCompleteEvent;

        public event Action<MenuItemCategory> TransferCategoryEvent;
        #endregion


        public TransmissionAdapter(string sourceNumber, string targetNumber, TransferDataType from, TransferDataType to)
        {
            _sourceNumber = sourceNumber;
            _targetNumber = targetNumber;
            _fromType = from;
            _toType = to;
        }

        public TransmissionAdapter(string targetNumber, TransferDataType from, TransferDataType to)
        {
            _targetNumber = targetNumber;
            _fromType = from;
            _toType = to;
        }

        public void StartTransmission(Dictionary<MenuItemCategory, List<object>> datas)
        {
            StartTransmission(datas, true);
        }

        public void StartTransmission(Dictionary<MenuItemCategory, List<object>> datas, bool isMerge)
        {
            // Null entries are collected first and removed after the loop, because removing from a
            // Dictionary while enumerating it throws. The removal changes the caller's dictionary,
            // so afterwards a category whose list was null is gone from it.
            List<MenuItemCategory> nullData = new List<MenuItemCategory>();
            foreach (var item in datas)
            {
                if (item.Value == null)
                {
                    Trace.TraceWarning(string.Format("start transmission: the data of <{0}> is null",item.Key));
                    nullData.Add(item.Key);
                }
            }
            nullData.ForEach(p =>
            {
                datas.Remove(p);
            });
            switch (_toType)
            {
                case TransferDataType.Android:
                    // Device routes get the inverse of isMerge, so merge true passes false; the
                    // cloud routes' own constructors always pass false.
                    _transfer = new TransferToAndroid(_sourceNumber, _targetNumber, !isMerge);
                    break;
                case TransferDataType.iOS:
                    _transfer = new TransferToiOS(_sourceNumber, _targetNumber, !isMerge);
                    break;
                case TransferDataType.iCloud:
                    _transfer = new TransferToiCloud(_sourceNumber, _targetNumber);
                    break;
                case TransferDataType.Google:
                    _transfer = new TransferToGoogle(_sourceNumber, _targetNumber);
                    break;
                default:
                    break;
            }
            try
            {
                // Handlers are wired before the start, so events raised while StartTransfer is
                // still running already reach the adapter's subscribers.
                EventRegister(true);
                _transfer.StartTransfer(datas, _fromType);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously by StartTransfer land here; the failure
                // reaches subscribers as a completion with false.
                EventRegister(false);
                Trace.TraceError("Transfer <{0}> to <{1}> failed", _fromType, _toType);
                Trace.TraceError("Message:" + ex.Message);
                TransferCompleteEvent?.Invoke(false);
            }
        }

        void EventRegister(bool register)
        {
            if (register)
            {
                // Adding an event's delegate copies its invocation list as it stands now, so
                // handlers attached to the adapter after this point are not forwarded; subscribers
                // must attach before StartTransmission.
                _transfer.PrepareFileEvent += PrepareFileEvent;
                _transfer.ConvertFileEvent += ConvertFileEvent;
                _transfer.TransferStartEvent += TransferStartEvent;
                _transfer.TransferFileNameEvent += TransferFileNameEvent;
                _transfer.TransferErrorEvent += TransferErrorEvent;
                _transfer.TransferStepTipEvent += TransferStepTipEvent;
                _transfer.TransferStepFileTipEvent += TransferStepFileTipEvent;
                _transfer.TransferProgressEvent += TransferProgressEvent;
                // Completion goes through a local handler instead, which reads the adapter's
                // subscribers at the moment it fires.
                _transfer.TransferCompleteEvent += _transfer_TransferCompleteEvent;
                _transfer.TransferCategoryEvent += TransferCategoryEvent;
            }
            else
            {
                _transfer.PrepareFileEvent -= PrepareFileEvent;
                _transfer.ConvertFileEvent -= ConvertFileEvent;
                _transfer.TransferStartEvent -= TransferStartEvent;
                _transfer.TransferFileNameEvent -= TransferFileNameEvent;
                _transfer.TransferErrorEvent -= TransferErrorEvent;
                _transfer.TransferStepTipEvent -= TransferStepTipEvent;
                _transfer.TransferStepFileTipEvent -= TransferStepFileTipEvent;
                _transfer.TransferProgressEvent -= TransferProgressEvent;
                _transfer.TransferCompleteEvent -= _transfer_TransferCompleteEvent;
                _transfer.TransferCategoryEvent -= TransferCategoryEvent;
            }
        }

        /// <summary>
        /// Runs when the route finishes, whatever the result; forwarding is detached first, then
        /// the result is passed on unchanged.
        /// </summary>
        private void _transfer_TransferCompleteEvent(bool obj)
        {
            EventRegister(false);
            TransferCompleteEvent?.Invoke(obj);
        }

        public override void OnThreadPaused()
        {
            _transfer?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            // The skip is handed to the route with null as its second argument.
            _transfer?.SkipThread(handle, null);
        }
    }
}
