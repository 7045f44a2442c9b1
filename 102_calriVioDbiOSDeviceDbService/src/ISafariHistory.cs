using System.Collections.Generic;
using calriVio.DB.iOSModel.SafariHistoryModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's Safari History.db.
    /// </summary>
    public interface ISafariHistory : IDBBase
    {
        List<history_itemsModel> GetHistoryItems();

        List<history_visitsModel> GetHistoryVisits();
    }
}
