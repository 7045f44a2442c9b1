/*
 * Holds one transfer job's settings and outcome. It records the source and target device type and
 * serial number, the backup password state for each side, the chosen items grouped by menu
 * category, and the result fields filled in after the transfer. It is a plain property bag that
 * raises no change notifications.
 */
using calriVio.Core.ErrorCode;
using PhoneTrans.Enums.Transfer;
using System.Collections.Generic;
using PhoneTrans.Enums.DeviceData;

namespace PhoneTrans.Module.Base.Mvvm
{
    public class ParametersBase
    {
        /// <summary>
        /// 源设备类型
        /// </summary>
        public TransferDataType SourceType
        {
            get;set;
        }
        /// <summary>
        /// 源设备序列号
        /// </summary>
        public string SourceNumber
        {
            get;set;
        }

        /// <summary>
        /// 源设备是否是加密的
        /// </summary>
        public bool IsSourceEncrypted
        {
            get;set;
        }
        /// <summary>
        /// 是否需要重置源设备备份密码
        /// </summary>
        public bool IsNeedResetSourceBackupPassword
        {
            get;set;
        }
        /// <summary>
        /// 源话备份旧密码
        /// </summary>
        public string SourceOldBackupPassword
        {
            get; set;
        }
        /// <summary>
        /// 源设备备份新密码
        /// </summary>
        public string SourceNewBackupPassword
        {
            get; set;
        }

        /// <summary>
        /// 目标设备类型
        /// </summary>
        public TransferDataType TargetType
        {
            get; set;
        }
        /// <summary>
        /// 目标设备序列号
        /// </summary>
        public string TargetNumber
        {
            get; set;
        }

        /// <summary>
        /// 目标设备备份密码
        /// </summary>
        public string TargetBackupPassword
        {
            get; set;
        }

        /// <summary>
        /// 传输的数据
        /// </summary>
        public Dictionary<MenuItemCategory, List<object>> Data
        {
            // Starts as an empty dictionary, so callers can add categories without a null check;
            // each key maps to the items chosen for that category.
            get;set;
        } = new Dictionary<MenuItemCategory, List<object>>();

        /// <summary>
        /// 传输错误码
        /// </summary>
        public OperationErrorCode ErrorCode
        {
            // Stays User_Operation until the transfer assigns another code.
            get;set;
        } = OperationErrorCode.User_Operation;

        /// <summary>
        /// 是否传输成功
        /// </summary>
        public bool IsTransferSuccess
        {
            get;set;
        }

        public bool IsTransferSkiped
        {
            get;set;
        }

        /// <summary>
        /// 失败的原因
        /// </summary>
        public string Reason
        {
            get;set;
        }
    }
}
