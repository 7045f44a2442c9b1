/*
 * Contact contract for a live device service. It extends QueryContacts with insert, modify,
 * delete, delete-all, count and key queries, an iCloud check, and an open and close pair for the
 * service. The device sits in devicePod, and getContactObject returns the service object untyped.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IServiceContact
    /// <summary>
    /// InsertContacts returns a list of ContactEntity, while modify, delete and delete-all return
    /// bool. Callers therefore read its result as entities, not as a success flag.
    /// </summary>
    public interface IServiceContact : IContactBase
    {
        /// <summary>
        /// Get contact service object
        /// </summary>
        /// <returns>contact service object</returns>
        object getContactObject();

        /// <summary>
        /// iPhone device info
        /// </summary>
        IPod devicePod { get; set; }

        /// <summary>
        /// Check whether or not icloud is open in iPhone
        /// </summary>
        /// <returns></returns>
        bool CheckIsIcloudOpen();

        /// <summary>
        /// Insert Contact to device
        /// </summary>
        /// <param name="contacts">contact list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        List<ContactEntity> InsertContacts(List<ContactEntity> contacts);

        /// <summary>
        /// Modify Contact to device
        /// </summary>
        /// <param name="contacts">contact list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        bool ModifyContacts(List<ContactEntity> contacts);

        /// <summary>
        /// Delete Contact to device
        /// </summary>
        /// <param name="contacts">contact list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        bool DeleteContacts(List<ContactEntity> contacts);

        /// <summary>
        /// Query contacts count from device
        /// </summary>
        /// <returns>count</returns>
        int QueryContactsCount();

        /// <summary>
        /// Open contacts ios7 service   打开contacts ios7的服务
        /// </summary>
        /// <returns></returns>
        bool OpenContactService();

        /// <summary>
        /// Close contacts ios7 service  关闭contacts ios7的服务
        /// </summary>
        void CloseContactService();

        /// <summary>
        /// 删除所有联系人
        /// </summary>
        /// <returns></returns>
        bool DeleteAllContacts();

        /// <summary>
        /// Returns only a bool, like the calendar and bookmark key queries.
        /// </summary>
        bool QueryContactKeys();
    }
    #endregion
}
