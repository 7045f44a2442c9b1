using calriVio.Core.ErrorCode;
using PhoneTrans.Enums.DeviceData;
using System;

namespace PhoneTrans.Transmission.Interface
{
    /// <summary>
    /// 数据传输相关事件
    /// </summary>
    public interface ITransferEvent
    {
        /// <summary>
        /// 数据传输开始触发事件
        /// </summary>
        event Action TransferStartEvent;

        /// <summary>
        /// 文件名通知
        /// </summary>
        event Action<string> TransferFileNameEvent;

        /// <summary>
        /// 传送数据出现异常
        /// </summary>
        event Action<OperationErrorCode> TransferErrorEvent;
        /// <summary>
        /// 迁移步骤通知
        /// </summary>
        event Action<string> TransferStepTipEvent;
        /// <summary>
        /// 迁移步骤通知
        /// </summary>
        event Action<string, string> TransferStepFileTipEvent;
        /// <summary>
        /// 迁移进度，范围0~100
        /// </summary>
        event Action<double> TransferProgressEvent;
        /// <summary>
        /// 当前正在迁移的数据类型编号
        /// </summary>
        event Action<MenuItemCategory> TransferCategoryEvent;
        /// <summary>
        /// 迁移完成后触发的事件
        /// </summary>
        event Action<bool> TransferCompleteEvent;
    }
}
