using System.Collections.Generic;
using calriVio.DB.iOSModel.ContactModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's AddressBook database.
    /// </summary>
    public interface IContact : IDBBase
    {
        List<ABPersonModel> GetPersons();

        List<ABPersonFullTextSearch_contentModel> GetSearchContent();

        List<ABMultiValueLabelModel> GetABMultiValueLabel();

        List<ABMultiValueEntryKeyModel> GetABMultiValueEntryKey();

        List<ABMultiValueModel> GetABMultiValue();

        List<ABMultiValueEntryModel> GetABMultiValueEntry();
    }
}
