using System;
using System.Data.SQLite;
using System.Linq;

namespace calriVio.Service.WhatsApp.util
{
    class WhatsAppOperateDbUtil
    {
        public static UInt64 GetLastLine(string dbPath)
        {
            UInt64 line = 0;
            // Counts rows rather than reading the highest id, so gaps from deleted rows make this
            // smaller than the largest existing number.
            SqliteUtil.qurey(dbPath, "select count(*) as line from Files", dr =>
            {
                while (dr.Read())
                {
                    // count(*) yields exactly one row, so the loop assigns once.
                    line = Convert.ToUInt64(dr["line"]);
                }
            });

            return line;
        }

        /// <summary>
        /// Sets each entity's Z_MAX in Z_PRIMARYKEY to that table's row count, so the next key
        /// handed out follows the restored rows.
        /// </summary>
        public static void SetPRIMARYKEYTABLE(string dbPath)
        {
            int CHATSESSIONCOUNT=0 ;
            int GROUPINFOCOUNT = 0;
            int GROUPMEMBERCOUNT = 0;
            int MESSAGECOUNT = 0;
            int MEDIAITEMCOUNT = 0;
            int GROUPMEMBERSCHANGECOUNT = 0;

             // One row of six counts from cross-joined single-row subqueries; if any table is
             // missing the query fails, is only traced, and all counts stay 0.
             SqliteUtil.qurey(dbPath,  @"SELECT CHATSESSION.CHATSESSIONCOUNT,GROUPINFO.GROUPINFOCOUNT,GROUPMENBER.GROUPMEMBERCOUNT,MESSAGE.MESSAGECOUNT,GROUPMENBERCHANGE.GROUPMEMBERSCHANGECOUNT,MEDIAITEM.MEDIAITEMCOUNT FROM(SELECT COUNT(ZWACHATSESSION.Z_PK) AS CHATSESSIONCOUNT FROM ZWACHATSESSION) CHATSESSION,(SELECT COUNT(ZWAGROUPINFO.Z_PK) AS GROUPINFOCOUNT  FROM ZWAGROUPINFO) GROUPINFO,(SELECT COUNT(ZWAGROUPMEMBER.Z_PK) AS GROUPMEMBERCOUNT  FROM ZWAGROUPMEMBER) GROUPMENBER,(SELECT COUNT(ZWAMESSAGE.Z_PK) AS MESSAGECOUNT  FROM ZWAMESSAGE) MESSAGE,(SELECT COUNT(ZWAGROUPMEMBERSCHANGE.Z_PK) AS GROUPMEMBERSCHANGECOUNT  FROM ZWAGROUPMEMBERSCHANGE) GROUPMENBERCHANGE,(SELECT COUNT(ZWAMEDIAITEM.Z_PK) AS MEDIAITEMCOUNT FROM ZWAMEDIAITEM) MEDIAITEM"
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

             // The updates run through the query helper with an empty callback; if the first query
             // failed, every Z_MAX is set to 0.
             SqliteUtil.qurey(dbPath, string.Format(@"UPDATE Z_PRIMARYKEY SET Z_MAX={0} WHERE Z_NAME='WAChatSession';UPDATE Z_PRIMARYKEY SET Z_MAX={1} WHERE Z_NAME='WAGroupInfo';UPDATE Z_PRIMARYKEY SET Z_MAX={2} WHERE Z_NAME='WAGroupMember';UPDATE Z_PRIMARYKEY SET Z_MAX={3} WHERE Z_NAME='WAMessage';UPDATE Z_PRIMARYKEY SET Z_MAX={4} WHERE Z_NAME='WAGroupMembersChange';UPDATE Z_PRIMARYKEY SET Z_MAX={5} WHERE Z_NAME='WAMediaItem';", CHATSESSIONCOUNT, GROUPINFOCOUNT, GROUPMEMBERCOUNT, MESSAGECOUNT,GROUPMEMBERSCHANGECOUNT,MEDIAITEMCOUNT)
                 , dr =>
                 {
                     
                 }
                  );
        }
    }
}
