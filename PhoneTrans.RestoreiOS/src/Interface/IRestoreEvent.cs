/*
 * The events of a restore to an iPhone: overall progress (0 to 100), errors, the category being
 * restored, each step and the final result.
 */
using System;
using calriVio.Core.ErrorCode;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.RestoreiOS.Model;

namespace PhoneTrans.RestoreiOS.Interface
{
    public interface IRestoreEvent
    {
        event Action<double> RestoreProgress;
        event Action<OperationErrorCode> RestoreError;
        event Action<bool> RestoreComplete;
        event Action<MenuItemCategory> RestoreCategory;
        event Action<RestoreStateModel> RestoreStep;
    }
}
