using AppTrans.Interactive.Enums.Transfer;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// This class only declares delegate types and holds no events or state. Publishers and
    /// subscribers must agree on one delegate type for each kind of message.
    /// </summary>
    public static class TransferProgressEvent
    {
        /// <summary>
        /// 传输未知App提示
        /// </summary>
        public delegate void CheckAppTypeValueHandle(int msg);
        /// <summary>
        /// 传输完成
        /// </summary>
        public delegate void TransferCompleteHandle(bool msg);
        /// <summary>
        /// 发生异常提示
        /// </summary>
        public delegate void TransferErrorHandle( string fileName,  string msg);
        /// <summary>
        /// 传输进度百分制
        /// </summary>
        public delegate void TransferProgressValueHandle(double msg);
        /// <summary>
        /// 传输文件信息
        /// </summary>
        public delegate void TransferFileMessageHandle(string msg);
        /// <summary>
        /// 传输步骤信息
        /// </summary>
        public delegate void TransferStepMessageHandle(TransferStepEnums msg);
        /// <summary>
        /// 提示进入备份/恢复流程
        /// </summary>
        public delegate void TransferBackupOrRestoreHandle(int Code,string msg="");
    }
}
