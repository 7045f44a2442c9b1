/*
 * Holds one visit row for a history entry: the item it belongs to, any redirect source and
 * destination, its score, the page title and the visit time.
 */
using System;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// SafariHistory模型
    /// </summary>
    [Serializable]
    public class SafariHistoryVisitModel
    {
        /// <summary>
        /// 点击历史条目
        /// </summary>
        public long History_Item { get; set; }
        /// <summary>
        /// 重定向资源
        /// </summary>
        public long Redirect_Source { get; set; }
        /// <summary>
        /// Paired with Redirect_Source. Like the other id fields here it is a plain long that reads
        /// 0 when a row leaves it unset.
        /// </summary>
        public long Redirect_Destination { get; set; }
        public long Generation { get; set; }
        /// <summary>
        /// 访问分数
        /// </summary>
        public long Score { get; set; }
        /// <summary>
        /// 网站标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 访问网页的时间
        /// </summary>
        public double VisitTime { get; set; }
    }
}
