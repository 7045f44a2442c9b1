using AppTrans.Interactive.Enums.Transfer;

namespace AppTrans.Interactive.EventMessage.Models
{
    /// <summary>
    /// 传输进度UI更新
    /// </summary>
    public class TransficationProgressInfo
    {
        /// <summary>
        /// 进度条最大值
        /// </summary>
        public int MaximumValue { get; set; } = 100;

        /// <summary>
        /// 进度条当前值
        /// </summary>
        public int ProgressValue { get; set; }
        /// <summary>
        /// 传输任务是否已经完成
        /// </summary>
        public bool Completed { get; set; }
        /// <summary>
        /// 弹窗是否在等待回复询问框
        /// </summary>
        public bool IsWaiting { get; set; }
    }
}
