/*
 * Provides the shared base for importers that write transferred data onto a target phone.
 * Subclasses call the internal On… raisers to report start, file name, step tips, category,
 * progress, errors and completion to whoever subscribed through ITransferEvent.
 * CheckDeviceIsSupportSync looks the device up by key and rejects iOS devices older than 5.0.0.
 * ConvertUniversalToData always converts toward the target device, because it passes the target
 * number fixed at construction.
 */
using System;
using PhoneTrans.Transmission.Interface;
using PhoneTrans.Transmission.Transfer.To.Interface;
using calriVio.Utilities.ThreadOperation;
using Shared.BasicData;
using PhoneTrans.Enums.DeviceData;
using calriVio.Core.ErrorCode;
using PhoneTrans.Enums.Transfer;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using PhoneTrans.Transmission.DataConversion;
using calriVio.Utilities.Converts;

namespace PhoneTrans.Transmission.Transfer.To
{
    /// <summary>
    /// 导入数据的抽象基类
    /// </summary>
    abstract class ImportBase : ThreadControl, ITransferEvent
    {
        #region 字段
        /// <summary>
        /// Device keys set once in the constructor; of the two, only the target key is read here,
        /// by the conversion call.
        /// </summary>
        internal string _sourceNumber;
        internal string _targetNumber;

        protected bool _isClone;
        /// <summary>
        /// 总大小
        /// </summary>
        public double _totalSize;

        /// <summary>
        /// 已拷贝大小
        /// </summary>
        public double _copyedSize;
        #endregion

        #region 事件
        public event Action TransferStartEvent;
        public event Action<string> TransferFileNameEvent;
        public event Action<OperationErrorCode> TransferErrorEvent;
        public event Action<string> TransferStepTipEvent;
        public event Action<string, string> TransferStepFileTipEvent;
        public event Action<double> TransferProgressEvent;
        public event Action<bool> TransferCompleteEvent;
        public event Action<MenuItemCategory> TransferCategoryEvent;
        #endregion

        #region 属性
        /// <summary>
        /// 成功迁移数
        /// </summary>
        public double SuccessCount { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportBase(string sourceNumber, string targetNumber, bool isClone)
        {
            _sourceNumber = sourceNumber;
            _targetNumber = targetNumber;
            _isClone = isClone;
        }
        #endregion

        #region 方法
        /// <summary>
        /// Returns false only when the device is iOS and its parsed version is below 5.0.0, so
        /// "4.3.5" fails and "5.1" passes. Non-iOS devices always pass, whatever their version.
        /// </summary>
        public bool CheckDeviceIsSupportSync(string deviceNumber)
        {
            bool ret = true;
            // The result is dereferenced without a check, so the key must name a device the
            // manager already knows.
            IPod ipod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            if ((ipod.DeviceInfo.IsIosDevice) &&
                ConvertTool.ConverStringToVersion(ipod.DeviceInfo.Version) < new Version(5, 0, 0))
            {
                ret = false;
            }

            return ret;
        }        

        #region 触发事件
        internal void OnTransferStartEvent()
        {
            // Every raiser follows this pattern: with no subscriber the call does nothing, so
            // subclasses may report at any time without checking for listeners.
            if (null != TransferStartEvent)
            {
                TransferStartEvent();
            }
        }

        internal void OnTransferFileNameEvent(string fileName)
        {
            if (null != TransferFileNameEvent)
            {
                TransferFileNameEvent(fileName);
            }
        }

        internal void OnTransferProgressEvent(double progress)
        {
            if (null != this.TransferProgressEvent)
            {
                // The value is forwarded unchanged; the raiser does no scaling or clamping.
                this.TransferProgressEvent(progress);
            }
        }

        internal void OnTransferCompleteEvent(bool isSuccess)
        {
            if (null != this.TransferCompleteEvent)
            {
                this.TransferCompleteEvent(isSuccess);
            }
        }

        internal void OnTransferStepTipEvent(string msg)
        {
            if (null != this.TransferStepTipEvent)
            {
                this.TransferStepTipEvent(msg);
            }
        }

        /// <summary>
        /// The two strings go to handlers together, as a message key and the file it refers to.
        /// </summary>
        internal void OnTransferStepFileTipEvent(string msgKey, string fileName)
        {
            if (null != this.TransferStepFileTipEvent)
            { this.TransferStepFileTipEvent(msgKey, fileName); }
        }

        internal void OnTransferCategoryEvent(MenuItemCategory category)
        {
            if (null != this.TransferCategoryEvent)
            { this.TransferCategoryEvent(category); }
        }

        /// <summary>
        /// 触发传送异常消息
        /// </summary>
        internal void OnTransferErrorEvent(OperationErrorCode errorCode)
        {
            if (null != this.TransferErrorEvent)
            {
                this.TransferErrorEvent(errorCode);
            }
        }
        #endregion // 触发事件

        #region 数据转换
              
        public TOut ConvertUniversalToData<TOut, TIn>(TIn data, TransferDataType toType, DataCategory dataType) where TOut : class where TIn : UniversalBase
        {
            // Delegates to the shared adapter instance and adds _targetNumber. The constraints
            // require TIn to derive from UniversalBase and TOut to be a reference type.
            return DataConvertAdapter.GetInstance().ConvertUniversalToData<TOut, TIn>(data, toType, dataType, _targetNumber);
        }
        #endregion
        #endregion // 方法
    }
}
