/*
 * Reads call history from the database file given by path, returning one WACallModel per joined
 * row.
 */
using calriVio.DB.DataAccessBase.Database;

using System.Collections.Generic;
using calriVio.DB.WhatsApp.Entity.CallHistory;
using SqlSugar;
using System.Linq;
using calriVio.DB.WhatsApp.Model;

namespace calriVio.DB.WhatsApp
{
    public class iOSWhatsAppCallDb : DbContext
    {
        public iOSWhatsAppCallDb(string dbPath): base(dbPath, true)
        {
        }

        public List<WACallModel> GetWhatsAppCalls()
        {
            // The left joins keep each call event even when no aggregate or participant row
            // matches; in that case JidString stays null, and a missing duration or date becomes
            // 0. A call with three participants yields three models.
            var calls = Db.Queryable<ZWACDCALLEVENT, ZWAAGGREGATECALLEVENT, ZWACDCALLEVENTPARTICIPANT>((we, wg, wp) => new JoinQueryInfos(
                //串联条件
                 SqlSugar.JoinType.Left, we.Z1CALLEVENTS == wg.Z_PK,
                 SqlSugar.JoinType.Left, wg.Z_PK == wp.Z1PARTICIPANTS
                )).Select((we, wg, wp) =>
                new WACallModel()
                {
                    JidString = wp.ZJIDSTRING,
                    Duration = we.ZDURATION??0,
                    CallDate = we.ZDATE??0,
                    IsMissed = SqlFunc.ToBool(wg.ZMISSED),
                    IsIncoming = SqlFunc.ToBool(wg.ZINCOMING),
                    IsVideo = SqlFunc.ToBool(wg.ZVIDEO),
                }).ToList();
            return calls;
        }
    }
}
