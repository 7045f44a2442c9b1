/*
 * Holds one browser history entry, with its per-visit rows gathered in Visits; each
 * SafariHistoryVisitModel in that list carries the title and time of a single visit.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// SafariHistory模型
    /// </summary>
    [Serializable]
    public class SafariHistoryModel : DataBaseModel
    {
        /// <summary>
        /// ROWID
        /// </summary>
        public int RowId { get; set; } = -1;
        /// <summary>
        /// 网页图标链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 域名扩展
        /// </summary>
        public string DomainExpansion { get; set; } = "";
        /// <summary>
        /// 点击网站的次数
        /// </summary>
        public int VisitCount { get; set; } = 1;
        /// <summary>
        /// Kept as the raw column bytes; nothing in this class turns them into counts.
        /// </summary>
        public byte[] DailiyVisitCount { get; set; }
        public int VisitScore { get; set; }

        /// <summary>
        /// History_Visits表相关字段
        /// </summary>
        public List<SafariHistoryVisitModel> Visits { get; set; } = new List<SafariHistoryVisitModel>();
    }
}
