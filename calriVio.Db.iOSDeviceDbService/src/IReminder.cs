using System.Collections.Generic;
using calriVio.DB.iOSModel.CalendarModel;
using calriVio.DB.iOSModel.ReminderModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's reminders: below iOS 13 they sit in the calendar store, from 13 in
    /// stores of their own; CheckIsReal tells whether a store holds the reminder tables.
    /// </summary>
    public interface IReminder : IDBBase
    {
        bool CheckIsReal();

        List<CalendarItemModel> GetCalendarItems();

        List<LocationModel> GetLocations();

        List<ZREMCDOBJECTModel> GetREMOBJECTS();

        List<Z_PRIMARYKEYModel> GetZ_PRIMARYKEYModels();

        long InsertREMOBJECT(ZREMCDOBJECTModel REMCDobject);

        void UpdatePrimryKey(string Name, long Value);

        string GetDbPath();
    }
}
