/*
 * Reads and adjusts bookkeeping in SQLite databases through SqliteUtil.qurey. GetLastLine returns
 * the row count of a Files table. SetPRIMARYKEYTABLE reads the highest Z_PK of six WhatsApp entity
 * tables in one query, then writes each value into the matching Z_PRIMARYKEY row. The second step
 * embeds the first step's results, so the two must run in that order.
 */
using System;
using System.Data.SQLite;
using System.Linq;

namespace calriVio.Service.WhatsApp.util
{
    class WhatsAppOperateDbUtil
    {
        public static UInt64 GetLastLine(string dbPath)
        {
            // Stays 0 when the query fails or the callback never runs; count(*) yields exactly one
            // row, so the loop sets the value once.
            UInt64 line = 0;
            SqliteUtil.qurey(dbPath, "select count(*) as line from Files", dr =>
            {
                while (dr.Read())
                {
                    line = Convert.ToUInt64(dr["line"]);
                }
            });

            return line;
        }

        /// <summary>
        /// Sets each entity's Z_MAX in Z_PRIMARYKEY to that table's highest Z_PK, so the next key
        /// handed out follows the restored rows.
        /// </summary>
        public static void SetPRIMARYKEYTABLE(string dbPath)
        {
            // These are ints, so Convert.ToInt32 throws on a key above Int32.MaxValue. qurey
            // catches and traces that, and any values not yet read stay 0.
            int CHATSESSIONCOUNT=0 ;
            int GROUPINFOCOUNT = 0;
            int GROUPMEMBERCOUNT = 0;
            int MESSAGECOUNT = 0;
            int MEDIAITEMCOUNT = 0;
            int GROUPMEMBERSCHANGECOUNT = 0;

             // One row of six highest keys (0 for an empty table) from cross-joined single-row subqueries; if any table is
             // missing the query fails, is only traced, and all counts stay 0.
             SqliteUtil.qurey(dbPath,  @"SELECT CHATSESSION.CHATSESSIONCOUNT,GROUPINFO.GROUPINFOCOUNT,GROUPMENBER.GROUPMEMBERCOUNT,MESSAGE.MESSAGECOUNT,GROUPMENBERCHANGE.GROUPMEMBERSCHANGECOUNT,MEDIAITEM.MEDIAITEMCOUNT FROM(SELECT IFNULL(MAX(ZWACHATSESSION.Z_PK),0) AS CHATSESSIONCOUNT FROM ZWACHATSESSION) CHATSESSION,(SELECT IFNULL(MAX(ZWAGROUPINFO.Z_PK),0) AS GROUPINFOCOUNT  FROM ZWAGROUPINFO) GROUPINFO,(SELECT IFNULL(MAX(ZWAGROUPMEMBER.Z_PK),0) AS GROUPMEMBERCOUNT  FROM ZWAGROUPMEMBER) GROUPMENBER,(SELECT IFNULL(MAX(ZWAMESSAGE.Z_PK),0) AS MESSAGECOUNT  FROM ZWAMESSAGE) MESSAGE,(SELECT IFNULL(MAX(ZWAGROUPMEMBERSCHANGE.Z_PK),0) AS GROUPMEMBERSCHANGECOUNT  FROM ZWAGROUPMEMBERSCHANGE) GROUPMENBERCHANGE,(SELECT IFNULL(MAX(ZWAMEDIAITEM.Z_PK),0) AS MEDIAITEMCOUNT FROM ZWAMEDIAITEM) MEDIAITEM"
                 , dr =>
                 {
                     while (dr.Read())
                     {
                         CHATSESSIONCOUNT = Convert.ToInt32(dr["CHATSESSIONCOUNT"]);
                         GROUPINFOCOUNT = Convert.ToInt32(dr["GROUPINFOCOUNT"]);
                         GROUPMEMBERCOUNT = Convert.ToInt32(dr["GROUPMEMBERCOUNT"]);
                         GROUPMEMBERSCHANGECOUNT = Convert.ToInt32(dr["GROUPMEMBERSCHANGECOUNT"]);
                         MESSAGECOUNT = Convert.ToInt32(dr["MESSAGECOUNT"]);
                         MEDIAITEMCOUNT = Convert.ToInt32(dr["MEDIAITEMCOUNT"]);
                     }
                 }
               );

             // The six values are formatted straight into six UPDATE statements run through
             // qurey's reader path, and the empty callback reads nothing. After a failed read,
             // every Z_MAX is set to 0. A Z_NAME with no row is simply left unmatched.
             SqliteUtil.qurey(dbPath, string.Format(@"UPDATE Z_PRIMARYKEY SET Z_MAX={0} WHERE Z_NAME='WAChatSession';UPDATE Z_PRIMARYKEY SET Z_MAX={1} WHERE Z_NAME='WAGroupInfo';UPDATE Z_PRIMARYKEY SET Z_MAX={2} WHERE Z_NAME='WAGroupMember';UPDATE Z_PRIMARYKEY SET Z_MAX={3} WHERE Z_NAME='WAMessage';UPDATE Z_PRIMARYKEY SET Z_MAX={4} WHERE Z_NAME='WAGroupMembersChange';UPDATE Z_PRIMARYKEY SET Z_MAX={5} WHERE Z_NAME='WAMediaItem';", CHATSESSIONCOUNT, GROUPINFOCOUNT, GROUPMEMBERCOUNT, MESSAGECOUNT,GROUPMEMBERSCHANGECOUNT,MEDIAITEMCOUNT)
                 , dr =>
                 {
                     
                 }
                  );
        }
    }
}
