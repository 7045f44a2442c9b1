/*
 * Reads whole contact tables and maps each entity list to its model list with iOSEntityToModel:
 * persons, groups, the full-text search content, and the multi-value tables with their labels,
 * entry keys and entries. It has no insert methods. Its IDBBase members only forward to the
 * checkpoint, table-clearing, trigger and transaction members inherited from DbContext.
 */
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.ContactModel;
using calriVio.DBv15.Entity.ContactEntity;

namespace calriVio.DBv15.iOSDeviceDb.Contact
{
    public class ContactDb : DbContext,IContact,IDBBase
    {
        public ContactDb(string dbPath) : base(dbPath, true) { }
    

        #region 获取字段
        public System.Collections.Generic.List<ABPersonModel> GetPersons()
        {
           // Loads the whole ABPerson table unfiltered and maps it in one step. Every getter below
           // follows the same pattern.
           return  iOSEntityToModel<System.Collections.Generic.List<ABPersonModel>>(Db.Queryable<ABPerson>().ToList());
        }

        public System.Collections.Generic.List<ABGroupModel> GetGroup()
        {
           return iOSEntityToModel<System.Collections.Generic.List<ABGroupModel>>(Db.Queryable<ABGroup>().ToList());
        }

        public System.Collections.Generic.List<ABPersonFullTextSearch_contentModel> GetSearchContent()
        {
           return iOSEntityToModel<System.Collections.Generic.List<ABPersonFullTextSearch_contentModel>>(Db.Queryable<ABPersonFullTextSearch_content>().ToList());
        }
        #endregion

        #region New
        public System.Collections.Generic.List<ABMultiValueLabelModel> GetABMultiValueLabel()
        {
            return iOSEntityToModel<System.Collections.Generic.List<ABMultiValueLabelModel>>(Db.Queryable<ABMultiValueLabel>().ToList());
        }

        public System.Collections.Generic.List<ABMultiValueEntryKeyModel> GetABMultiValueEntryKey()
        {
            return iOSEntityToModel<System.Collections.Generic.List<ABMultiValueEntryKeyModel>>(Db.Queryable<ABMultiValueEntryKey>().ToList());
        }

        public System.Collections.Generic.List<ABMultiValueModel> GetABMultiValue()
        {
            return iOSEntityToModel<System.Collections.Generic.List<ABMultiValueModel>>(Db.Queryable<ABMultiValue>().ToList());
        }

        public System.Collections.Generic.List<ABMultiValueEntryModel> GetABMultiValueEntry()
        {
            return iOSEntityToModel<System.Collections.Generic.List<ABMultiValueEntryModel>>(Db.Queryable<ABMultiValueEntry>().ToList());
        }
        #endregion

        #region Idbase实现
        void IDBBase.CheckPoint()
        {
            base.CheckPoint();
        }

        /// <summary>
        /// With no ClearTable of its own, this class routes IDBBase.ClearTable to the DbContext
        /// version. The message and call-history classes instead list their tables in a public
        /// ClearTable.
        /// </summary>
        void IDBBase.ClearTable()
        {
            base.ClearTable();
        }

        void IDBBase.CreateTrigger()
        {
            // An explicit interface member can't be called by simple name, so this unqualified
            // call binds to the CreateTrigger inherited from DbContext, not back to itself. The
            // same holds for the four calls below.
            CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            ClearTrigger();
        }

        void IDBBase.BeginTran()
        {
            BeginTran();
        }

        void IDBBase.CommitTran()
        {
            CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            RollBackTrans();
        }

        #endregion
    }
}
