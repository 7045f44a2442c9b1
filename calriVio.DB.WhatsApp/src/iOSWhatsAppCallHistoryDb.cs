/*
 * Opens one call-history database file and reads three tables whole: call events, aggregate call
 * events and participants. The methods share only the inherited Db, may run in any order, and
 * leave joining the lists to the caller.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.WhatsApp.Entity.CallHistory;
using SqlSugar;
using System.Collections.Generic;

namespace calriVio.DB.WhatsApp
{
    public class iOSWhatsAppCallHistoryDb : DbContext
    {
        public iOSWhatsAppCallHistoryDb(string dbPath) : base(dbPath, true)
        {
        }

        public List<ZWACDCALLEVENT> GetCDCALLEVENT()
        {
            // Returns every row with no filter or ordering; an empty table gives an empty list.
            return Db.Queryable<ZWACDCALLEVENT>().ToList();
        }
        
        public List<ZWAAGGREGATECALLEVENT> GetZWAAGGREGATECALLEVENT()
        {
            return Db.Queryable<ZWAAGGREGATECALLEVENT>().ToList();
        }
        
        public List<ZWACDCALLEVENTPARTICIPANT> GetZWACDCALLEVENTPARTICIPANTs()
        {
            return Db.Queryable<ZWACDCALLEVENTPARTICIPANT>().ToList();
        }
    }
}
