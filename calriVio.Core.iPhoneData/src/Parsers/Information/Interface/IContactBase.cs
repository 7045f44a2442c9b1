/*
 * Contact query contract shared by the backup and service contact interfaces.
 */
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Contact
    public interface IContactBase
    {
        List<ContactEntity> QueryContacts();
    }
    #endregion
}
