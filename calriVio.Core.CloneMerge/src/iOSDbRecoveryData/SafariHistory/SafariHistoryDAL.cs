/*
 * Copies Safari history (History.db: history_items, one per address, and their history_visits)
 * from one backup into another through ISafariHistory. A clone empties the target first; a merge
 * adds to it, reusing the target's item of the same address and leaving out visits it already
 * holds (same item and visit time). Items and visits get new ids in the target, so each visit is
 * written with its item's new id, and with the new id of the visit it was redirected from when that
 * one was written before it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.SafariHistoryModel;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.SafariHistory
{
    class SafariHistoryDAL : DALBase
    {
        private ISafariHistory _sourceHistory;
        private ISafariHistory _targetHistory;

        public SafariHistoryDAL(ISafariHistory targetHistory)
        {
            _targetHistory = targetHistory;
        }

        public SafariHistoryDAL(ISafariHistory sourceHistory, ISafariHistory targetHistory) : this(targetHistory)
        {
            _sourceHistory = sourceHistory;
        }

        internal override bool CloneDataBaseTables()
        {
            return CopyHistory(true);
        }

        internal override bool InsertDataBaseTables()
        {
            return CopyHistory(false);
        }

        private bool CopyHistory(bool isClone)
        {
            if (_sourceHistory == null || _targetHistory == null)
            {
                return false;
            }
            try
            {
                _targetHistory.BeginTran();
                if (isClone)
                {
                    _targetHistory.ClearTable();
                }
                _targetHistory.ClearTrigger();
                var items = _sourceHistory.GetHistoryItems();
                var visits = _sourceHistory.GetHistoryVisits();
                TotalCount = items.Count;
                var targetItems = _targetHistory.GetHistoryItems();
                var targetVisits = _targetHistory.GetHistoryVisits();

                var itemMap = new Dictionary<long, long>();
                foreach (var item in items)
                {
                    TransferdCount++;
                    var same = targetItems.Find(p => p.url == item.url);
                    if (same != null)
                    {
                        itemMap[item.id] = same.id;
                        continue;
                    }
                    itemMap[item.id] = _targetHistory.InsertHistoryItem(item);
                    SuccessCount++;
                }

                var visitMap = new Dictionary<long, long>();
                foreach (var visit in visits.Where(p => itemMap.ContainsKey(p.history_item)).OrderBy(p => p.id))
                {
                    long sourceId = visit.id;
                    visit.history_item = itemMap[visit.history_item];
                    if (targetVisits.Any(p => p.history_item == visit.history_item && p.visit_time == visit.visit_time))
                    {
                        continue;
                    }
                    visit.redirect_source = visit.redirect_source.HasValue && visitMap.TryGetValue(visit.redirect_source.Value, out long from) ? from : (long?)null;
                    visit.redirect_destination = null;
                    visitMap[sourceId] = _targetHistory.InsertHistoryVisit(visit);
                }

                _targetHistory.CreateTrigger();
                _targetHistory.CommitTran();
                _targetHistory.CheckPoint();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Copy Safari history failed:" + ex);
                _targetHistory.RollBackTrans();
            }
            return false;
        }

        /// <summary>
        /// History handed in from outside (SafariHistoryModel, or an item whose RiginalData is one):
        /// each address goes in as an item, unless the target has it, and each of its visits the
        /// target lacks is added to it.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            if (datas == null || _targetHistory == null)
            {
                return false;
            }
            var histories = datas.Select(p => p as SafariHistoryModel ?? ((dynamic)p).RiginalData as SafariHistoryModel).Where(p => p != null).ToList();
            TotalCount = histories.Count;
            try
            {
                _targetHistory.BeginTran();
                var targetItems = _targetHistory.GetHistoryItems();
                var targetVisits = _targetHistory.GetHistoryVisits();
                foreach (var history in histories)
                {
                    TransferdCount++;
                    var same = targetItems.Find(p => p.url == history.Url);
                    long itemId = same != null ? same.id : _targetHistory.InsertHistoryItem(new history_itemsModel()
                    {
                        url = history.Url,
                        domain_expansion = history.DomainExpansion,
                        visit_count = history.VisitCount,
                        daily_visit_counts = history.DailiyVisitCount,
                        visit_count_score = history.VisitScore,
                    });
                    foreach (var visit in history.Visits.Where(v => !targetVisits.Any(p => p.history_item == itemId && p.visit_time == v.VisitTime)))
                    {
                        _targetHistory.InsertHistoryVisit(new history_visitsModel()
                        {
                            history_item = itemId,
                            visit_time = visit.VisitTime,
                            title = visit.Title,
                            load_successful = true,
                            generation = visit.Generation,
                            score = visit.Score,
                        });
                    }
                    SuccessCount++;
                }
                _targetHistory.CommitTran();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Insert Safari history failed:" + ex);
                _targetHistory.RollBackTrans();
            }
            return false;
        }
    }
}
