using System.Collections.Generic;
using calriVio.DB.iOSModel.BookModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's Books library database.
    /// </summary>
    public interface IBooks : IDBBase
    {
        List<ZBKLIBRARYASSETModel> GetZBKLIBRARYASSET();
    }
}
