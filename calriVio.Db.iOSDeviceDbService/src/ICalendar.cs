using System.Collections.Generic;
using calriVio.DB.iOSModel.CalendarModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's Calendar.sqlitedb.
    /// </summary>
    public interface ICalendar : IDBBase
    {
        List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties();

        List<CalendarItemModel> GetCalendarItems();

        List<DB.iOSModel.CalendarModel.CalendarModel> GetCalendars();

        List<LocationModel> GetLocations();

        List<StoreModel> GetStores();
    }
}
