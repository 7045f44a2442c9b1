/*
 * Builds browser history entries by joining history items, which hold the URL and visit counts,
 * with their visits, which hold titles and times, read through ISafariHistory. QueryDataBaseData
 * clears its list on every call, so each call returns only the current read.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.SafariHistoryModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class SafariHistoryService
    {
        private readonly ISafariHistory _safariHistory;
        List<SafariHistoryModel> SafariHistoryList = new List<SafariHistoryModel>();
        public SafariHistoryService(ISafariHistory safariHistory)
        {
            _safariHistory = safariHistory;
        }

        public List<SafariHistoryModel> QueryDataBaseData()
        {
            SafariHistoryList.Clear();
            if (_safariHistory == null)
            {
                Trace.TraceInformation("----Query SadariHistory _safariHistory is Null-----");
                return null;
            }

            //url
            var historyItems = _safariHistory.GetHistoryItems();
            //title time
            var historyVisits = _safariHistory.GetHistoryVisits();

            foreach (var item in historyItems)
            {
                var SafariHistoryModel = new SafariHistoryModel();
                SafariHistoryModel.Url = item.url;
                SafariHistoryModel.RowId = (int)item.id;
                SafariHistoryModel.VisitCount = (int)item.visit_count;
                SafariHistoryModel.DailiyVisitCount = item.daily_visit_counts;
                SafariHistoryModel.DomainExpansion = item.domain_expansion;
                SafariHistoryModel.VisitScore = (int)item.visit_count_score;

                // A visit belongs to an item when history_item equals the item's id, and visits
                // with a null, empty or whitespace title are dropped before the join.
                var modellist = historyVisits.FindAll(p => p.history_item.Equals(item.id) && !String.IsNullOrWhiteSpace(p.title));
                // An item with no titled visits is left out entirely, and an item with titled
                // visits is still left out when its URL is null or empty. An item with three
                // visits, one of them untitled, keeps two visits.
                if (modellist.Any())
                {
                    foreach (var visit in modellist)
                    {
                        // Null redirect ids become the default of their type through
                        // GetValueOrDefault, and History_Item comes from the parent item rather
                        // than from the visit.
                        var SafariHistoryVisitModel = new SafariHistoryVisitModel()
                        {
                            Redirect_Destination = visit.redirect_destination.GetValueOrDefault(),
                            Redirect_Source = visit.redirect_source.GetValueOrDefault(),
                            History_Item = item.id,
                            Generation = visit.generation,
                            Title = visit.title,
                            Score = visit.score,
                            VisitTime = visit.visit_time
                        };
                        SafariHistoryModel.Visits.Add(SafariHistoryVisitModel);
                    }
                    if (!String.IsNullOrEmpty(SafariHistoryModel.Url))
                    {
                        SafariHistoryList.Add(SafariHistoryModel);
                    }
                }
            }

            return SafariHistoryList;
        }
    }
}
