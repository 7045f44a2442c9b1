/*
 * Opens one labels database file and reads three tables whole: labels, proxies and labelled-entity
 * proxy links, leaving the caller to join them.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.WhatsApp.iOSEntity.CallHistory;
using calriVio.DB.WhatsApp.iOSEntity.Labels;
using SqlSugar;
using System.Collections.Generic;

namespace calriVio.DB.WhatsApp
{
    public class iOSWhatsAppLabelsDb : DbContext
    {
        public iOSWhatsAppLabelsDb(string dbPath) : base(dbPath, true)
        {
        }

        public List<ZWASMBLABEL> GetLabels()
        {
            return Db.Queryable<ZWASMBLABEL>().ToList();
        }

        public List<Z_1PROXIES> GetProxies()
        {
            // Each getter runs a fresh query on every call, with no caching, filter or ordering.
            return Db.Queryable<Z_1PROXIES>().ToList();
        }

        public List<ZWASMBLABELEDENTITYPROXY> GetEntityProxy()
        {
            return Db.Queryable<ZWASMBLABELEDENTITYPROXY>().ToList();
        }
    }
}
