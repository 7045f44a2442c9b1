/*
 * Browser history entry keyed by URL, with visit totals and a list of individual visits; the
 * static Clone copies the entry and rebuilds each visit as a new object.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalSafariHistory : UniversalBase
    {
        /// <summary>
        /// android的浏览器用这个。
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// IPhone备份需要用的，iPhone浏览器用这个
        /// </summary>
        public int RowId { get; set; } = -1;
        /// <summary>
        /// IPhone用的
        /// </summary>
        public string DomainExpansion { get; set; } = "";
        /// <summary>
        /// 每天的访问次数（7位435列）
        /// </summary>
        public byte[] DailiyVisitCount { get; set; }
        /// <summary>
        /// 访问次数
        /// </summary>
        public int VisitCount { get; set; } = 1;
        /// <summary>
        /// 访问分数
        /// </summary>
        public int VisitScore { get; set; }
        /// <summary>
        /// Iphone存储
        /// </summary>
        public List<UniversalSafariVisitHistory> Visits { get; set; } = new List<UniversalSafariVisitHistory>();

        /// <summary>
        /// Copies the entry's scalar fields and RiginalData, and the copy shares the
        /// DailiyVisitCount array with the source. The defaults RowId -1, DomainExpansion "" and
        /// VisitCount 1 are overwritten by the source's values, so a source with RowId -1 yields a
        /// copy with -1 as well.
        /// </summary>
        public static UniversalSafariHistory Clone(UniversalSafariHistory source)
        {
            var tRet = new UniversalSafariHistory
            {
                RowId = source.RowId,
                Url = source.Url,
                DailiyVisitCount = source.DailiyVisitCount,
                DomainExpansion = source.DomainExpansion,
                RiginalData = source.RiginalData,
                VisitCount = source.VisitCount,
                VisitScore = source.VisitScore
            };
            // Each visit becomes a new UniversalSafariVisitHistory with its item, redirect,
            // generation, score, title and time fields copied; a null Visits list makes the loop
            // throw.
            foreach (var item in source.Visits)
            {
                var h = item;
                var nh = new UniversalSafariVisitHistory
                {
                    History_Item = h.History_Item,
                    Generation = h.Generation,
                    Redirect_Destination = h.Redirect_Destination,
                    Redirect_Source = h.Redirect_Source,
                    Score = h.Score,
                    Title = h.Title,
                    VisitTime = h.VisitTime,
                    RiginalData = h.RiginalData
                };

                tRet.Visits.Add(nh);
            }

            return tRet;
        }
    }

    /// <summary>
    /// A single visit; Redirect_Source and Redirect_Destination are plain numbers, and nothing here
    /// resolves them to other visits.
    /// </summary>
    [Serializable]
    public class UniversalSafariVisitHistory : UniversalBase
    {
        public long History_Item { get; set; }
        public long Redirect_Source { get; set; }
        public long Redirect_Destination { get; set; }
        public long Generation { get; set; }
        public long Score { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Stored as a double, unlike the long time fields elsewhere in this model.
        /// </summary>
        public double VisitTime { get; set; }
    }
}
