using System.Collections.Generic;
using calriVio.DB.iOSModel.SafariHistoryModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader and writer of a backup's Safari History.db.
    /// </summary>
    public interface ISafariHistory : IDBBase
    {
        List<history_itemsModel> GetHistoryItems();

        List<history_visitsModel> GetHistoryVisits();

        long InsertHistoryItem(history_itemsModel history_item);

        long InsertHistoryVisit(history_visitsModel history_visit);
    }
}
