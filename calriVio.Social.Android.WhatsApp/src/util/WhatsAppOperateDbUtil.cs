/*
 * Writes chat data into a SQLite database made of Z-prefixed entity tables (ZWACHATSESSION,
 * ZWAGROUPINFO, ZWAGROUPMEMBER, ZWAMESSAGE, ZWAMEDIAITEM) plus a Z_PRIMARYKEY counter table, and
 * reads a Files table and a messages table. Every method is static, opens its own connection
 * through SqliteUtil, runs one parameterised statement and closes the connection in a finally
 * block, so calls share no connection or state and can be made in any sequence the data allows.
 * Errors are logged with Trace rather than thrown, so callers learn of failure only through a -1
 * key or not at all. The insert methods return the rowid of the new row, read with
 * LAST_INSERT_ROWID on the same connection, and the tables refer to each other through such keys:
 * a message's ZMEDIAITEM, a media item's ZMESSAGE and a session's ZLASTMESSAGE. SetPRIMARYKEYTABLE
 * reads the highest key already present, so it is called after the inserts it should cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Diagnostics;
using calriVio.Social.Android.WhatsApp.tablebean;

namespace calriVio.Social.Android.WhatsApp.util
{
    /// <summary>
    /// Has no fields and every member is static, so an instance carries nothing and the methods can
    /// be called straight on the type.
    /// </summary>
    public class WhatsAppOperateDbUtil
    {
        public WhatsAppOperateDbUtil()
        {
        }
        /// <summary>
        /// Brings the Z_PRIMARYKEY counters in line with rows that were inserted with plain SQL.
        /// One query reads the highest Z_PK of each of the six entity tables, then six UPDATE
        /// statements write those keys into Z_MAX for the matching Z_NAME. For example, sessions up
        /// to key 40 and messages up to key 2500 give Z_MAX=40 for WAChatSession and Z_MAX=2500 for
        /// WAMessage.
        /// Rows inserted after this call are not reflected until it runs again.
        /// </summary>
        public static void SetPRIMARYKEYTABLE(string dbPath)
        {
            // All counters start at 0 and keep that value unless the callback below reads a row.
            int chatSessionCount = 0;
            int groupInfoCount = 0;
            int groupMemberCount = 0;
            int messageCount = 0;
            int mediaItemCount = 0;
            int groupMembersChangeCount = 0;
            // Each subquery is an aggregate and yields exactly one row, so the cross join of the
            // six returns a single row and the loop below runs once; an empty table gives 0, never
            // NULL.
            SqliteUtil.qurey(dbPath, "SELECT CHATSESSION.CHATSESSIONCOUNT,GROUPINFO.GROUPINFOCOUNT,GROUPMENBER.GROUPMEMBERCOUNT,MESSAGE.MESSAGECOUNT,GROUPMENBERCHANGE.GROUPMEMBERSCHANGECOUNT,MEDIAITEM.MEDIAITEMCOUNT FROM(SELECT IFNULL(MAX(ZWACHATSESSION.Z_PK),0) AS CHATSESSIONCOUNT FROM ZWACHATSESSION) CHATSESSION,(SELECT IFNULL(MAX(ZWAGROUPINFO.Z_PK),0) AS GROUPINFOCOUNT  FROM ZWAGROUPINFO) GROUPINFO,(SELECT IFNULL(MAX(ZWAGROUPMEMBER.Z_PK),0) AS GROUPMEMBERCOUNT  FROM ZWAGROUPMEMBER) GROUPMENBER,(SELECT IFNULL(MAX(ZWAMESSAGE.Z_PK),0) AS MESSAGECOUNT  FROM ZWAMESSAGE) MESSAGE,(SELECT IFNULL(MAX(ZWAGROUPMEMBERSCHANGE.Z_PK),0) AS GROUPMEMBERSCHANGECOUNT  FROM ZWAGROUPMEMBERSCHANGE) GROUPMENBERCHANGE,(SELECT IFNULL(MAX(ZWAMEDIAITEM.Z_PK),0) AS MEDIAITEMCOUNT FROM ZWAMEDIAITEM) MEDIAITEM", delegate(SQLiteDataReader dr)
            {
                while (dr.Read())
                {
                    // Columns are looked up by their AS aliases in the query above, so renaming an
                    // alias there means changing the matching string here; the order of these
                    // reads does not matter.
                    chatSessionCount = Convert.ToInt32(dr[@"CHATSESSIONCOUNT"]);
                    groupInfoCount = Convert.ToInt32(dr[@"GROUPINFOCOUNT"]);
                    groupMemberCount = Convert.ToInt32(dr[@"GROUPMEMBERCOUNT"]);
                    groupMembersChangeCount = Convert.ToInt32(dr[@"GROUPMEMBERSCHANGECOUNT"]);
                    messageCount = Convert.ToInt32(dr[@"MESSAGECOUNT"]);
                    mediaItemCount = Convert.ToInt32(dr[@"MEDIAITEMCOUNT"]);
                }
            });
            // Placeholders run {0} sessions, {1} group info, {2} group members, {3} messages, {4}
            // member changes, {5} media items, and the argument list follows that order, which
            // differs from the order the counts were read above. The values are ints formatted
            // into the text, so they need no quoting.
            SqliteUtil.qurey(dbPath, string.Format(@"UPDATE Z_PRIMARYKEY SET Z_MAX={0} WHERE Z_NAME='WAChatSession';" + @"UPDATE Z_PRIMARYKEY SET Z_MAX={1} WHERE Z_NAME='WAGroupInfo';" + @"UPDATE Z_PRIMARYKEY SET Z_MAX={2} WHERE Z_NAME='WAGroupMember';" + @"UPDATE Z_PRIMARYKEY SET Z_MAX={3} WHERE Z_NAME='WAMessage';" + @"UPDATE Z_PRIMARYKEY SET Z_MAX={4} WHERE Z_NAME='WAGroupMembersChange';" + @"UPDATE Z_PRIMARYKEY SET Z_MAX={5} WHERE Z_NAME='WAMediaItem';", chatSessionCount, groupInfoCount, groupMemberCount, messageCount, groupMembersChangeCount, mediaItemCount), delegate(SQLiteDataReader dr)
            {
                // The UPDATE statements return no rows, so the reader callback has nothing to
                // consume.
                return;
            });
        }
        /// <summary>
        /// 获取文本行
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static ulong GetLastLine(string dbPath)
        {
            // Returns the number of rows in the Files table. COUNT(*) always yields one row, so
            // the loop assigns once and an empty table gives 0; line also stays 0 if the callback
            // never reads a row.
            ulong line = 0;
            SqliteUtil.qurey(dbPath, @"select count(*) as line from Files", delegate(SQLiteDataReader dr)
            {
                while (dr.Read())
                {
                    // COUNT(*) comes back as a 64-bit integer, and ToUInt64 takes it without
                    // narrowing.
                    line = Convert.ToUInt64(dr[@"line"]);
                }
            });
            return line;
        }
        /// <summary>
        /// 获取所有好友
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static Dictionary<int, string> getKeyRemoteJid(string dbPath)
        {
            // Maps the _id of every row in the messages table to its key_remote_jid, so one jid
            // appears under many ids when a chat has many messages; each call builds a new
            // dictionary.
            Dictionary<int, string> keyRemoteJidFromId = new Dictionary<int, string>();
            SqliteUtil.qurey(dbPath, @"select _id,key_remote_jid from messages", delegate(SQLiteDataReader dr)
            {
                while (dr.Read())
                {
                    // Dictionary.Add throws on a repeated key, so this depends on _id being unique
                    // per row. A NULL key_remote_jid is stored as an empty string, because
                    // DBNull.ToString returns String.Empty.
                    keyRemoteJidFromId.Add(Convert.ToInt32(dr[@"_id"]), dr["key_remote_jid"].ToString());
                }
            });
            return keyRemoteJidFromId;
        }
//data insert============================================================================================
/// <summary>
/// 插入ChatSession表数据
/// </summary>
/// <param name="dbPath"></param>
/// <returns>chatSessPk</returns>
public
static int insertChatSession(string dbPath, ZWChatSessionBean zWChatSessionBean)
    {
        // A null bean returns -1 without opening the database, the same value callers get when the
        // connection cannot be opened.
        if(zWChatSessionBean == null)
        {
            return -1;
        }
        int chatSessPk = -1;
        // Declared outside the try so that the finally block can close whatever connection was
        // opened, including on the return paths inside the try.
        SQLiteConnection conn = null;
        try
        {
            //打开数据库，并且生成数据库连接资源
            conn = SqliteUtil.openDBConnection(dbPath);
            if(conn == null)
            {
                return -1;
            }
            // 创建操作数据库对象
            using(SQLiteCommand comm = new SQLiteCommand(conn))
            {
                // 与 sql语句产生联系，创建插入sql语句串
                comm.CommandText = @"INSERT INTO ZWACHATSESSION(ZCONTACTJID,ZARCHIVED,ZMESSAGECOUNTER,Z_ENT,Z_OPT,ZCONTACTABID,ZFLAGS,ZHIDDEN,ZIDENTITYVERIFICATIONEPOCH,ZREMOVED,ZSESSIONTYPE,ZUNREADCOUNT,ZLASTMESSAGE,ZPARTNERNAME,ZLASTMESSAGEDATE,ZGROUPINFO) VALUES(@ZCONTACTJID,@ZARCHIVED,@ZMESSAGECOUNTER,@Z_ENT,@Z_OPT,@ZCONTACTABID,@ZFLAGS,@ZHIDDEN,@ZIDENTITYVERIFICATIONEPOCH,@ZREMOVED,@ZSESSIONTYPE,@ZUNREADCOUNT,@ZLASTMESSAGE,@ZPARTNERNAME,@ZLASTMESSAGEDATE,@ZGROUPINFO)";
                comm.Parameters.AddWithValue(@"@ZGROUPINFO",zWChatSessionBean.ZGROUPINFO);
                comm.Parameters.AddWithValue(@"@ZCONTACTJID", zWChatSessionBean.ZCONTACTJID);
                comm.Parameters.AddWithValue(@"@ZARCHIVED", zWChatSessionBean.ZARCHIVED);
                comm.Parameters.AddWithValue(@"@ZMESSAGECOUNTER", zWChatSessionBean.ZMESSAGECOUNTER);
                comm.Parameters.AddWithValue(@"@Z_ENT", zWChatSessionBean.Z_ENT);
                comm.Parameters.AddWithValue(@"@Z_OPT", zWChatSessionBean.Z_OPT);
                comm.Parameters.AddWithValue(@"@ZCONTACTABID", zWChatSessionBean.ZCONTACTABID);
                comm.Parameters.AddWithValue(@"@ZFLAGS", zWChatSessionBean.ZFLAGS);
                comm.Parameters.AddWithValue(@"@ZHIDDEN", zWChatSessionBean.ZHIDDEN);
                comm.Parameters.AddWithValue(@"@ZIDENTITYVERIFICATIONEPOCH", zWChatSessionBean.ZIDENTITYVERIFICATIONEPOCH);
                comm.Parameters.AddWithValue(@"@ZREMOVED", zWChatSessionBean.ZREMOVED);
                comm.Parameters.AddWithValue(@"@ZSESSIONTYPE", zWChatSessionBean.ZSESSIONTYPE);
                comm.Parameters.AddWithValue(@"@ZUNREADCOUNT", zWChatSessionBean.ZUNREADCOUNT);
                comm.Parameters.AddWithValue(@"@ZLASTMESSAGE", zWChatSessionBean.ZLASTMESSAGE);
                comm.Parameters.AddWithValue(@"@ZPARTNERNAME", zWChatSessionBean.ZPARTNERNAME);
                comm.Parameters.AddWithValue(@"@ZLASTMESSAGEDATE", zWChatSessionBean.ZLASTMESSAGEDATE);
                comm.Parameters.AddWithValue(@"@ZGROUPINFO", zWChatSessionBean.ZGROUPINFO);
                // ExecuteNonQuery returns the number of rows affected, so a value above 0 means
                // the row went in; only then is the variable replaced by the new row's id below.
                chatSessPk = comm.ExecuteNonQuery();
                if(chatSessPk > 0)
                {
                    // LAST_INSERT_ROWID is tracked per connection, so it has to run on this same
                    // connection, after the insert and before the finally block closes it; a fresh
                    // connection would not report this row.
                    comm.CommandText = @"select LAST_INSERT_ROWID()"; //获取最后插入数据的ID
                    object result = comm.ExecuteScalar();
                    // Guards the conversion, since Convert.ToInt32 throws on DBNull.
                    if(result != DBNull.Value)
                    {
                        chatSessPk = Convert.ToInt32(result);    //最后插入时的ID
                    }
                }
            }
        }
        catch(Exception e)
        {
            // The exception is only logged. The caller gets whatever chatSessPk held at that
            // point, which is still -1 when the insert itself threw.
            Trace.TraceInformation("Insert ChatSession table  exception:" + e.Message);
        }
        finally
        {
            // Runs on every path, including returns and exceptions inside the try, so the database
            // file is released after each call.
            if(conn != null)
            {
                //关闭数据库，且回收资源
                conn.Close();
                conn = null;
            }
        }
        return chatSessPk;
    }
    /// <summary>
    /// 更新ChatSession表数据
    /// </summary>
    /// <param name="dbPath"></param>
    /// <param name="zWChatSessionBean"></param>
    public
static void updateChatSession(string dbPath, ZWChatSessionBean zWChatSessionBean)
        {
            // Same guard as the insert. The method returns nothing and only logs failures, so a
            // caller cannot tell an updated row from a missing one or from an error.
            if(zWChatSessionBean == null)
            {
                return;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // 与 sql语句产生联系，创建更新sql语句串
                    comm.CommandText = @"UPDATE ZWACHATSESSION SET ZMESSAGECOUNTER=@ZMESSAGECOUNTER,ZLASTMESSAGETEXT=@ZLASTMESSAGETEXT ,ZLASTMESSAGEDATE=@ZLASTMESSAGEDATE,ZFLAGS=@ZFLAGS,Z_ENT=@Z_ENT,Z_OPT=@Z_OPT,ZLASTMESSAGE=@ZLASTMESSAGE WHERE ZCONTACTJID=@ZCONTACTJID";
                    // Rows are matched by ZCONTACTJID, not by key, so every session with that jid
                    // is updated and nothing is added when none matches. ZLASTMESSAGE takes the
                    // key of a message that already exists, so that message is inserted before
                    // this call.
                    comm.Parameters.Add(@"ZMESSAGECOUNTER", System.Data.DbType.Int32).Value = zWChatSessionBean.ZMESSAGECOUNTER;
                    comm.Parameters.Add(@"ZLASTMESSAGETEXT", System.Data.DbType.String).Value = zWChatSessionBean.ZLASTMESSAGETEXT;
                    // The date is bound as a 64-bit integer, while the counters, flags and
                    // ZLASTMESSAGE key are bound as 32-bit.
                    comm.Parameters.Add(@"ZLASTMESSAGEDATE", System.Data.DbType.Int64).Value = zWChatSessionBean.ZLASTMESSAGEDATE;
                    comm.Parameters.Add(@"ZFLAGS", System.Data.DbType.Int32).Value = zWChatSessionBean.ZFLAGS;
                    comm.Parameters.Add(@"Z_OPT", System.Data.DbType.Int32).Value = zWChatSessionBean.Z_OPT;
                    comm.Parameters.Add(@"ZLASTMESSAGE", System.Data.DbType.Int32).Value = zWChatSessionBean.ZLASTMESSAGE;
                    comm.Parameters.Add(@"Z_ENT", System.Data.DbType.Int32).Value = zWChatSessionBean.Z_ENT;
                    // A null jid is bound as an empty string, so the WHERE clause then matches
                    // only sessions whose ZCONTACTJID is empty.
                    comm.Parameters.Add(@"ZCONTACTJID", System.Data.DbType.String).Value = (object)zWChatSessionBean.ZCONTACTJID ?? string.Empty;
                    comm.ExecuteNonQuery();
                }
            }
            catch(Exception e)
            {
                Trace.TraceInformation("Insert ChatSession table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    //关闭数据库，且回收资源
                    conn.Close();
                    conn = null;
                }
            }
        }

        /// <summary>
        /// 插入groupInfo表数据
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns>groupInfoPk</returns>
        public static int insertGroupInfo(string dbPath, ZWAGroupInfoBean wAGroupInfoBean)
        {
            // Starts at -1 and the catch block resets it to -1, so every failure path returns -1
            // and only a successful insert returns a row id.
            int groupInfoPk = -1;
            if(wAGroupInfoBean == null)
            {
                return groupInfoPk;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return groupInfoPk;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // 创建插入sql语句串
                    comm.CommandText = @"INSERT INTO ZWAGROUPINFO(ZCHATSESSION,ZCREATIONDATE,Z_ENT,Z_OPT,ZSTATE,ZSUBJECTTIMESTAMP,ZSUBJECTOWNERJID) VALUES(@ZCHATSESSION,@ZCREATIONDATE,@Z_ENT,@Z_OPT,@ZSTATE,@ZSUBJECTTIMESTAMP,@ZSUBJECTOWNERJID)";
                    // This row's ZCHATSESSION and the session's ZGROUPINFO column refer to each
                    // other's rows.
                    comm.Parameters.AddWithValue(@"@ZCHATSESSION", wAGroupInfoBean.ZCHATSESSION);
                    comm.Parameters.AddWithValue(@"@ZCREATIONDATE", wAGroupInfoBean.ZCREATIONDATE);
                    comm.Parameters.AddWithValue("@Z_ENT", wAGroupInfoBean.Z_ENT);
                    comm.Parameters.AddWithValue("@Z_OPT", wAGroupInfoBean.Z_OPT);
                    comm.Parameters.AddWithValue("@ZSTATE", wAGroupInfoBean.ZSTATE);
                    comm.Parameters.AddWithValue("@ZSUBJECTTIMESTAMP", wAGroupInfoBean.ZSUBJECTTIMESTAMP);
                    comm.Parameters.AddWithValue("@ZSUBJECTOWNERJID", wAGroupInfoBean.ZSUBJECTOWNERJID);
                    groupInfoPk = comm.ExecuteNonQuery();
                    if(groupInfoPk > 0)
                    {
                        // Same per-connection rowid read as in insertChatSession; it has to come
                        // before the connection is closed.
                        comm.CommandText = @"select LAST_INSERT_ROWID()";
                        object result = comm.ExecuteScalar();
                        if(result != DBNull.Value)
                        {
                            groupInfoPk = Convert.ToInt32(result);    //最后插入时的ID
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Overwrites any partial result, so a failure after the row was written still
                // reports -1.
                groupInfoPk = -1;
                Trace.TraceInformation("Insert GroupInfo table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    //关闭数据库，且回收资源
                    conn.Close();
                    conn = null;
                }
            }
            return groupInfoPk;
        }

        /// <summary>
        /// 插入groupMember表数据
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="member"></param>
        public static void insertWAGroupMember(string dbPath, ZWAGroupMemberBean member)
        {
            // A null member is ignored. No key is returned, so later calls in this class cannot
            // refer to the new member row, and failures show up only in the trace log.
            if(member == null)
            {
                return;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // 创建插入sql语句串
                    comm.CommandText = @"INSERT INTO ZWAGROUPMEMBER(ZMEMBERJID,ZISADMIN,ZISACTIVE,ZCONTACTNAME,ZCHATSESSION,Z_ENT,Z_OPT,ZCONTACTABID,ZRECENTGROUPCHAT,ZSENDERKEYSENT) VALUES(@ZMEMBERJID,@ZISADMIN,@ZISACTIVE,@ZCONTACTNAME,@ZCHATSESSION,@Z_ENT,@Z_OPT,@ZCONTACTABID,@ZRECENTGROUPCHAT,@ZSENDERKEYSENT)";
                    comm.Parameters.AddWithValue("@ZMEMBERJID", member.ZMEMBERJID);
                    comm.Parameters.AddWithValue("@ZISADMIN", member.ZISADMIN);
                    comm.Parameters.AddWithValue("@ZISACTIVE", member.ZISACTIVE);
                    comm.Parameters.AddWithValue("@ZCONTACTNAME", member.ZCONTACTNAME);
                    comm.Parameters.AddWithValue("@Z_ENT", member.Z_ENT);
                    comm.Parameters.AddWithValue("@Z_OPT", member.Z_OPT);
                    comm.Parameters.AddWithValue("@ZCONTACTABID", member.ZCONTACTABID);
                    comm.Parameters.AddWithValue("@ZRECENTGROUPCHAT", member.ZRECENTGROUPCHAT);
                    comm.Parameters.AddWithValue("@ZSENDERKEYSENT", member.ZSENDERKEYSENT);
                    // ZCHATSESSION is bound from the bean as given; this method does not check
                    // that a session with that key exists.
                    comm.Parameters.AddWithValue("@ZCHATSESSION", member.ZCHATSESSION);
                    comm.ExecuteNonQuery();
                }
            }
            catch(Exception e)
            {
                Trace.TraceInformation("Insert GroupMember table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    conn.Close();
                    conn = null;
                }
            }
        }

        /// <summary>
        /// 插入message表数据
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns>messagePk</returns>
        public static int insertMessage(string dbPath, ZWAMessageBean zWAMessageBean)
        {
            // Stays -1 for a null bean, when no connection can be opened, and when the insert
            // throws; otherwise it becomes the new row's id.
            int messagePk = -1;
            if(zWAMessageBean == null)
            {
                return messagePk;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return messagePk;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    comm.CommandText = null;
                    // 创建插入sql语句串
                    comm.CommandText = @"INSERT INTO ZWAMESSAGE(ZMESSAGEDATE,ZISFROMME,ZFROMJID,ZTOJID,ZMESSAGESTATUS,ZSORT,ZTEXT,ZCHATSESSION,ZMEDIAITEM,ZSTANZAID,ZLASTSESSION,ZFILTEREDRECIPIENTCOUNT,ZDOCID,Z_ENT,Z_OPT,ZFLAGS,ZGROUPEVENTTYPE,ZSTARRED,ZMESSAGETYPE,ZSPOTLIGHTSTATUS,ZCHILDMESSAGESDELIVEREDCOUNT,ZCHILDMESSAGESPLAYEDCOUNT,ZCHILDMESSAGESREADCOUNT,ZENCRETRYCOUNT,ZMESSAGEERRORSTATUS) VALUES(@ZMESSAGEDATE,@ZISFROMME,@ZFROMJID,@ZTOJID,@ZMESSAGESTATUS,@ZSORT,@ZTEXT,@ZCHATSESSION,@ZMEDIAITEM,@ZSTANZAID,@ZLASTSESSION,@ZFILTEREDRECIPIENTCOUNT,@ZDOCID,@Z_ENT,@Z_OPT,@ZFLAGS,@ZGROUPEVENTTYPE,@ZSTARRED,@ZMESSAGETYPE,@ZSPOTLIGHTSTATUS,@ZCHILDMESSAGESDELIVEREDCOUNT,@ZCHILDMESSAGESPLAYEDCOUNT,@ZCHILDMESSAGESREADCOUNT,@ZENCRETRYCOUNT,@ZMESSAGEERRORSTATUS)";
                    comm.Parameters.AddWithValue("@ZFROMJID", zWAMessageBean.ZFROMJID);
                    comm.Parameters.AddWithValue("@ZTOJID", zWAMessageBean.ZTOJID);
                    comm.Parameters.AddWithValue("@ZMESSAGEDATE", zWAMessageBean.ZMESSAGEDATE);
                    comm.Parameters.AddWithValue("@ZISFROMME", zWAMessageBean.ZISFROMME);
                    comm.Parameters.AddWithValue("@ZMESSAGESTATUS", zWAMessageBean.ZMESSAGESTATUS);
                    comm.Parameters.AddWithValue("@ZSORT", zWAMessageBean.ZSORT);
                    // Null or empty text is stored as SQL NULL, so a message whose ZTEXT is "" is
                    // written with ZTEXT NULL.
                    if(string.IsNullOrEmpty(zWAMessageBean.ZTEXT))
                    {
                        comm.Parameters.AddWithValue("@ZTEXT", DBNull.Value);
                    }
                    else
                    {
                        comm.Parameters.AddWithValue("@ZTEXT", zWAMessageBean.ZTEXT);
                    }
                    comm.Parameters.AddWithValue("@ZCHATSESSION", zWAMessageBean.ZCHATSESSION);
                    // -1 marks a message without a media item and becomes SQL NULL. Any other
                    // value, such as an id returned by insertMsgAttachment, is stored as it is.
                    if(zWAMessageBean.ZMEDIAITEM == -1)
                    {
                        comm.Parameters.AddWithValue("@ZMEDIAITEM", DBNull.Value);
                    }
                    else
                    {
                        comm.Parameters.AddWithValue("@ZMEDIAITEM", zWAMessageBean.ZMEDIAITEM);
                    }
                    comm.Parameters.AddWithValue("@ZSTANZAID", zWAMessageBean.ZSTANZAID);
                    comm.Parameters.AddWithValue("@ZLASTSESSION", zWAMessageBean.ZLASTSESSION);
                    comm.Parameters.AddWithValue("@ZCHATSESSION", zWAMessageBean.ZCHATSESSION);
                    comm.Parameters.AddWithValue("@ZFILTEREDRECIPIENTCOUNT", zWAMessageBean.ZFILTEREDRECIPIENTCOUNT);
                    comm.Parameters.AddWithValue("@ZDOCID", zWAMessageBean.ZDOCID);
                    comm.Parameters.AddWithValue("@Z_ENT", zWAMessageBean.Z_ENT);
                    comm.Parameters.AddWithValue("@Z_OPT", zWAMessageBean.Z_OPT);
                    comm.Parameters.AddWithValue("@ZFLAGS", zWAMessageBean.ZFLAGS);
                    comm.Parameters.AddWithValue("@ZGROUPEVENTTYPE", zWAMessageBean.ZGROUPEVENTTYPE);
                    comm.Parameters.AddWithValue("@ZSTARRED", zWAMessageBean.ZSTARRED);
                    comm.Parameters.AddWithValue("@ZMESSAGETYPE", zWAMessageBean.ZMESSAGETYPE);
                    comm.Parameters.AddWithValue("@ZSPOTLIGHTSTATUS", zWAMessageBean.ZSPOTLIGHTSTATUS);
                    comm.Parameters.AddWithValue("@ZCHILDMESSAGESDELIVEREDCOUNT", zWAMessageBean.ZCHILDMESSAGESDELIVEREDCOUNT);
                    comm.Parameters.AddWithValue("@ZCHILDMESSAGESPLAYEDCOUNT", zWAMessageBean.ZCHILDMESSAGESPLAYEDCOUNT);
                    comm.Parameters.AddWithValue("@ZCHILDMESSAGESREADCOUNT", zWAMessageBean.ZCHILDMESSAGESREADCOUNT);
                    comm.Parameters.AddWithValue("@ZENCRETRYCOUNT", zWAMessageBean.ZENCRETRYCOUNT);
                    comm.Parameters.AddWithValue("@ZMESSAGEERRORSTATUS", zWAMessageBean.ZMESSAGEERRORSTATUS);
                    // Returns the affected-row count first; the branch below swaps it for the row
                    // id.
                    messagePk = comm.ExecuteNonQuery();
                    if(messagePk > 0)
                    {
                        // Read on the same connection as the insert, for the same reason as in
                        // insertChatSession.
                        comm.CommandText = @"select LAST_INSERT_ROWID()";
                        object result = comm.ExecuteScalar();
                        if(result != DBNull.Value)
                        {
                            messagePk = Convert.ToInt32(result);    //最后插入时的ID
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Trace.TraceInformation("Insert Message table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    //关闭数据库，且回收资源
                    conn.Close();
                    conn = null;
                }
            }
            return messagePk;
        }

        /// <summary>
        /// 插入msgAttachment表数据
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns>msgAttachmentPk</returns>
        public static int insertMsgAttachment(string dbPath, ZWAMediaItemBean zWAMediaItemBean)
        {
            // The insert leaves ZMESSAGE unset, and updateAttachment writes it once the message's
            // key exists. The key returned here goes into the message's ZMEDIAITEM, so the
            // sequence is insertMsgAttachment, then insertMessage, then updateAttachment.
            int msgAttachmentPk = -1;
            if(zWAMediaItemBean == null)
            {
                return msgAttachmentPk;
            }
            SQLiteConnection conn = null;
            try
            {
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return msgAttachmentPk;
                }
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // Location, vCard, title and author columns are written for every item from
                    // the bean, whatever kind of media it is.
                    comm.CommandText = @"INSERT INTO ZWAMEDIAITEM(ZMEDIAURL,ZMEDIALOCALPATH,ZFILESIZE,Z_ENT,Z_OPT,ZMEDIAORIGIN,ZMOVIEDURATION,ZASPECTRATIO,ZHACCURACY,ZLATITUDE,ZLONGITUDE,ZVCARDNAME,ZVCARDSTRING,ZTITLE,ZAUTHORNAME,ZMEDIAKEY) VALUES(@ZMEDIAURL,@ZMEDIALOCALPATH,@ZFILESIZE,@Z_ENT,@Z_OPT,@ZMEDIAORIGIN,@ZMOVIEDURATION,@ZASPECTRATIO,@ZHACCURACY,@ZLATITUDE,@ZLONGITUDE,@ZVCARDNAME,@ZVCARDSTRING,@ZTITLE,@ZAUTHORNAME,@ZMEDIAKEY)";
                    comm.Parameters.AddWithValue("@ZMEDIAURL", zWAMediaItemBean.ZMEDIAURL);
                    comm.Parameters.AddWithValue("@ZMEDIALOCALPATH", zWAMediaItemBean.ZMEDIALOCALPATH);
                    comm.Parameters.AddWithValue("@ZFILESIZE", zWAMediaItemBean.ZFILESIZE);
                    comm.Parameters.AddWithValue("@Z_ENT", zWAMediaItemBean.Z_ENT);
                    comm.Parameters.AddWithValue("@Z_OPT", zWAMediaItemBean.Z_OPT);
                    comm.Parameters.AddWithValue("@ZMEDIAORIGIN", zWAMediaItemBean.ZMEDIAORIGIN);
                    comm.Parameters.AddWithValue("@ZMOVIEDURATION", zWAMediaItemBean.ZMOVIEDURATION);
                    comm.Parameters.AddWithValue("@ZASPECTRATIO", zWAMediaItemBean.ZASPECTRATIO);
                    comm.Parameters.AddWithValue("@ZHACCURACY", zWAMediaItemBean.ZHACCURACY);
                    comm.Parameters.AddWithValue("@ZLATITUDE", zWAMediaItemBean.ZLATITUDE);
                    comm.Parameters.AddWithValue("@ZLONGITUDE", zWAMediaItemBean.ZLONGITUDE);
                    comm.Parameters.AddWithValue("@ZVCARDNAME", zWAMediaItemBean.ZVCARDNAME);
                    comm.Parameters.AddWithValue("@ZVCARDSTRING", zWAMediaItemBean.ZVCARDSTRING);
                    comm.Parameters.AddWithValue("@ZTITLE", zWAMediaItemBean.ZTITLE);
                    comm.Parameters.AddWithValue("@ZAUTHORNAME", zWAMediaItemBean.ZAUTHORNAME);
                    comm.Parameters.AddWithValue("@ZMEDIAKEY", zWAMediaItemBean.ZMEDIAKEY);
                    // A value above 0 means the row was written, and only then is the id looked
                    // up.
                    msgAttachmentPk = comm.ExecuteNonQuery();
                    if(msgAttachmentPk > 0)
                    {
                        comm.CommandText = @"select LAST_INSERT_ROWID()";
                        object result = comm.ExecuteScalar();
                        if(result != DBNull.Value)
                        {
                            msgAttachmentPk = Convert.ToInt32(result);    //最后插入时的ID
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // As in insertGroupInfo, any failure returns -1, so callers can test for -1 before
                // linking a message to this item.
                msgAttachmentPk = -1;
                Trace.TraceInformation("Insert MediaItem table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    conn.Close();
                    conn = null;
                }
            }
            return msgAttachmentPk;
        }
        /// <summary>
        /// 更新附件消息信息
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="zWAMediaItemBean"></param>
        public static void updateAttachment(string dbPath, ZWAMediaItemBean zWAMediaItemBean)
        {
            // Sets only ZMESSAGE on the media row whose Z_PK equals the bean's Z_PK. A key that
            // matches no row changes nothing and reports nothing.
            if(zWAMediaItemBean == null)
            {
                return;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // 与 sql语句产生联系，创建更新sql语句串
                    comm.CommandText = @"UPDATE ZWAMEDIAITEM SET ZMESSAGE=@ZMESSAGE WHERE Z_PK=@Z_PK";
                    // Bound as a 32-bit integer, matching the int row id that insertMessage
                    // returns.
                    comm.Parameters.Add(@"ZMESSAGE", System.Data.DbType.Int32).Value = zWAMediaItemBean.ZMESSAGE;
                    // The key comes from the bean, typically the id returned by
                    // insertMsgAttachment.
                    comm.Parameters.AddWithValue(@"@Z_PK", zWAMediaItemBean.Z_PK);
                    comm.ExecuteNonQuery();
                }
            }
            catch(Exception e)
            {
                Trace.TraceInformation("Update ZWAMEDIAITEM table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    //关闭数据库，且回收资源
                    conn.Close();
                    conn = null;
                }
            }
        }
        /// <summary>
        /// 更新消息排序号
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="zWAMessageBean"></param>
        public static void updateMessageSortOrderByTime(string dbPath, ZWAMessageBean zWAMessageBean)
        {
            // Writes the caller's ZSORT and ZDOCID onto the message with the given Z_PK. The order
            // values are computed by the caller; this method only stores them, one row per call,
            // each on its own connection.
            if(zWAMessageBean == null)
            {
                return;
            }
            SQLiteConnection conn = null;
            try
            {
                //打开数据库，并且生成数据库连接资源
                conn = SqliteUtil.openDBConnection(dbPath);
                if(conn == null)
                {
                    return;
                }
                // 创建操作数据库对象
                using(SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    // 与 sql语句产生联系，创建更新sql语句串
                    comm.CommandText = @"UPDATE ZWAMESSAGE SET ZSORT=@ZSORT,ZDOCID=@ZDOCID WHERE Z_PK=@Z_PK";
                    // Both values are bound as 64-bit integers, so sort numbers beyond the 32-bit
                    // range are stored without truncation.
                    comm.Parameters.Add(@"ZSORT", System.Data.DbType.Int64).Value = zWAMessageBean.ZSORT;
                    comm.Parameters.Add(@"ZDOCID", System.Data.DbType.Int64).Value = zWAMessageBean.ZDOCID;
                    // Rows are matched by key, unlike updateChatSession, so exactly one message
                    // changes when the key exists and none otherwise.
                    comm.Parameters.AddWithValue(@"@Z_PK", zWAMessageBean.Z_PK);
                    comm.ExecuteNonQuery();
                }
            }
            catch(Exception e)
            {
                // The failure is only logged, and the message keeps its earlier ZSORT and ZDOCID.
                Trace.TraceInformation("Update ZWAMEDIAITEM table  exception:" + e.Message);
            }
            finally
            {
                if(conn != null)
                {
                    //关闭数据库，且回收资源
                    conn.Close();
                    conn = null;
                }
            }
        }
    }
}
