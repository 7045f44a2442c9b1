/*
 * Reads and writes an Android messaging database through SqlSugar queries on the Db connection
 * inherited from DbContext. The Insert methods first look up a row by a natural key (jid string,
 * key_id, gjid plus jid, or a chat's jid_row_id) and return that row's _id instead of inserting,
 * so inserting the same record twice yields one row. Message and link reads first query the flat
 * messages and messages_links tables. When that query throws with one particular HResult, they
 * switch to GetMessagesNew or GetMessagesLinksNew, which join the message, message_media, chat and
 * jid tables and map each dynamic row into the same entity shape with Tstring, Tlong and Tint.
 * UpdateChatList and UpdateChat point all of a conversation's message-pointer columns at one
 * message id.
 */
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DB.WhatsApp
{
    public class AndroidWhatsAppDb : DbContext
    {
        /// <summary>
        /// Keeps dbPath in DbPath as well as passing it, with true, to the base constructor.
        /// </summary>
        public AndroidWhatsAppDb(string dbPath) : base(dbPath, true)
        {
            DbPath = dbPath;
        }
        /// <summary>
        /// Matches key_remote_jid exactly and takes the first row; InsertChat_List reads a null
        /// result as no such chat.
        /// </summary>
        public chat_list GetChat_List_By_jid(string key_remote_jid)
        {
            return Db.Queryable<chat_list>().Where(it => it.key_remote_jid == key_remote_jid).First();
        }
        /// <summary>
        /// When a chat_list row with the same key_remote_jid exists, its _id is returned and none
        /// of the passed object's other fields are written; otherwise the new identity comes back
        /// as a long.
        /// </summary>
        public long InsertChat_List(chat_list chat_List)
        {
            var chat_Lis = GetChat_List_By_jid(chat_List.key_remote_jid);

            if (chat_Lis!=null)
            {
                return chat_Lis._id;
            }
            return Db.Insertable(chat_List).ExecuteReturnBigIdentity();
        }
        /// <summary>
        /// Reads from the flat messages table with an explicit column list; thumb_image is cast to
        /// BLOB so that column is read as binary data for the thumb_image property.
        /// </summary>
        public messages GetMessage(string key_id)
        {
            messages data = null;
            bool isNewDb = false;
            try
            {
                data = Db.Queryable<messages>().Select(@"_id
                            , key_remote_jid
                            , key_from_me
                            , key_id
                            , status
                            , needs_push
                            , data
                            , timestamp
                            , media_url
                            , media_mime_type
                            , media_wa_type
                            , media_size
                            , media_name
                            , media_caption
                            , media_hash
                            , media_duration
                            , origin
                            , latitude
                            , longitude
                            , CAST(thumb_image AS BLOB) AS thumb_image
                            , remote_resource
                            , received_timestamp
                            , send_timestamp
                            , receipt_server_timestamp
                            , receipt_device_timestamp
                            , read_device_timestamp
                            , played_device_timestamp
                            , raw_data
                            , recipient_count
                            , participant_hash
                            , starred
                            , quoted_row_id
                            , mentioned_jids
                            , multicast_id
                            , edit_version
                            , media_enc_hash
                            , payment_transaction_id
                            , forwarded
                            , preview_type
                            , send_count")
               .Where(it => it.key_id.Equals(key_id)).First();
            }
            catch (Exception ex)
            {
                // Only this exact HResult triggers the fallback to the joined schema; any other
                // exception is swallowed and the method returns null.
                if (ex.HResult == -2147467259)
                {
                    isNewDb = true;
                }
            }
            if (isNewDb)
            {
                // The callback adds a parameterised filter on the message alias "a", so only
                // matching rows are loaded; FirstOrDefault yields null when none match.
                data = GetMessagesNew((a, b, q) => { q.Where(a + ".key_id=@key_id", new { key_id }); }).FirstOrDefault();
            }
            return data;
        }
        /// <summary>
        /// Same column list and fallback as GetMessage, but without a filter, so every message row
        /// is returned.
        /// </summary>
        public List<messages> GetMessages()
        {
            List<messages> messages = null;
            bool isNewDb = false;
            try
            {
                messages = Db.Queryable<messages>().Select(@" _id
    , key_remote_jid
    , key_from_me
    , key_id
    , status
    , needs_push
    , data
    , timestamp
    , media_url
    , media_mime_type
    , media_wa_type 
    , media_size 
    , media_name 
    , media_caption 
    , media_hash 
    , media_duration 
    , origin 
    , latitude 
    , longitude 
    ,CAST(thumb_image AS BLOB) AS thumb_image
    , remote_resource 
    , received_timestamp 
    , send_timestamp 
    , receipt_server_timestamp 
    , receipt_device_timestamp 
    , read_device_timestamp 
    , played_device_timestamp 
    , raw_data 
    , recipient_count 
    , participant_hash 
    , starred 
    , quoted_row_id 
    , mentioned_jids 
    , multicast_id 
    , edit_version 
    , media_enc_hash 
    , payment_transaction_id 
    , forwarded 
    , preview_type 
    , send_count").ToList();
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2147467259)
                {
                    isNewDb = true;
                }
            }
            if (isNewDb)
            {
                messages = GetMessagesNew();
            }
            // Turns a null result into an empty list, so this overload never returns null, even
            // after a swallowed non-fallback exception.
            messages = messages == null ? new List<messages>() : messages;
            return messages;
        }
        public List<message_media> GetMessage_Medias()
        {
            return Db.Queryable<message_media>().ToList();
        }

        public message_media GetMessageMedia(long message_row_id)
        {
            // The first media row for the message, or null; InsertMessageMedia uses it as the
            // existence check.
            return Db.Queryable<message_media>().Where(it => it.message_row_id == message_row_id).First();
        }
        /// <summary>
        /// A message keeps one media row: when its message_row_id has one already, nothing is
        /// inserted and 0 is returned.
        /// </summary>
        public long InsertMessageMedia(message_media message_Media)
        {
            if (GetMessageMedia(message_Media.message_row_id) != null)
            {
                return 0;
            }
            // ExecuteCommand returns the affected-row count, so a successful insert returns 1
            // rather than a row id.
            return Db.Insertable(message_Media).ExecuteCommand();
        }

        public List<chat_list> GetChat_Session_Lists(string SessionName)
        {
            // An exact jid match returned as a list, so duplicate chat_list rows for one jid all
            // appear.
            return Db.Queryable<chat_list>().Where(j => j.key_remote_jid == SessionName).ToList();
        }

        public List<chat_list> GetChat_Lists()
        {
            return Db.Queryable<chat_list>().ToList();
        }
        public List<WACall> GetCalls()
        {
            // The left join keeps calls whose jid_row_id has no jid row; for those calls JidString
            // and PhoneNumber are null. Null timestamp, duration and call_result become 0, and a
            // null video_call becomes false. IsIncoming is true unless from_me is exactly true, so
            // a null from_me counts as incoming; for example, from_me false or null gives
            // IsIncoming true.
            return Db.Queryable<call_log, jid>((cl, j) => new SqlSugar.JoinQueryInfos(SqlSugar.JoinType.Left, cl.jid_row_id == j._id))
                .Select((cl, j) => new WACall()
                {
                    CallDate = SqlSugar.SqlFunc.ToDouble(cl.timestamp ?? 0),
                    Duration = SqlSugar.SqlFunc.ToDouble(cl.duration ?? 0),
                    CallResult = cl.call_result ?? 0,
                    IsVideo = cl.video_call ?? false,
                    IsIncoming = cl.from_me == true ? false : true,
                    JidString = j.raw_string,
                    PhoneNumber = j.user
                })
                .ToList();
        }
        /// <summary>
        /// Unlike the parameterless overload, this can return null when a non-fallback exception is
        /// swallowed.
        /// </summary>
        public List<messages> GetMessages(string key_remote_jid)
        {
            List<messages> messages = null;
            bool isNewDb = false;
            try
            {
                messages = Db.Queryable<messages>().Select(@" _id
    , key_remote_jid
    , key_from_me
    , key_id
    , status
    , needs_push
    , data
    , timestamp
    , media_url
    , media_mime_type
    , media_wa_type 
    , media_size 
    , media_name 
    , media_caption 
    , media_hash 
    , media_duration 
    , origin 
    , latitude 
    , longitude 
    ,CAST(thumb_image AS BLOB) AS thumb_image
    , remote_resource 
    , received_timestamp 
    , send_timestamp 
    , receipt_server_timestamp 
    , receipt_device_timestamp 
    , read_device_timestamp 
    , played_device_timestamp 
    , raw_data 
    , recipient_count 
    , participant_hash 
    , starred 
    , quoted_row_id 
    , mentioned_jids 
    , multicast_id 
    , edit_version 
    , media_enc_hash 
    , payment_transaction_id 
    , forwarded 
    , preview_type 
    , send_count").Where(p => p.key_remote_jid == key_remote_jid).ToList();
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2147467259)
                {
                    isNewDb = true;
                }
            }
            if (isNewDb)
            {
                // In the joined schema, messages have no jid column. The subquery maps the jid
                // string to chat ids through chat.jid_row_id = jid._id, and messages are kept when
                // chat_row_id is among those ids.
                messages = GetMessagesNew((a, b, q) => { q.Where(a + ".chat_row_id IN (SELECT c._id FROM chat c JOIN jid j ON c.jid_row_id=j._id WHERE j.raw_string=@key_remote_jid)", new { key_remote_jid }); });
            }
            return messages;
        }

        public List<messages_links> GetLinks()
        {
            // Stays null when a non-fallback exception is swallowed, since only the matching
            // HResult reaches the fallback.
            List<messages_links> messages_Links = null;
            bool isNewDb = false;
            try
            {
                messages_Links = Db.Queryable<messages_links>().ToList();
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2147467259)
                {
                    isNewDb = true;
                }
            }
            if (isNewDb)
            {
                messages_Links = GetMessagesLinksNew();
            }
            return messages_Links;
        }
        

        public jid GetJid(string chatAccout)
        {
            // Exact match on raw_string; InsertJid relies on a null result to decide to insert.
            return Db.Queryable<jid>().Where(it => it.raw_string.Equals(chatAccout)).First();
        }

        /// <summary>
        /// The id is compared with jid_row_id, not the chat's own _id; the first matching chat is
        /// returned.
        /// </summary>
        public chat GetChat(long id)
        {
            return Db.Queryable<chat>().Where(it => it.jid_row_id.Equals(id)).First();
        }
        public List<chat> GetChats(long id)
        {
            // Returns every chat sharing the jid_row_id, which is the row set UpdateChat touches.
            return Db.Queryable<chat>().Where(it => it.jid_row_id.Equals(id)).ToList();
        }
        public long InsertMessage(messages message)
        {
            // Deduplicates on key_id through GetMessage, so on the joined schema the lookup goes
            // through the fallback query as well.
            var messages = GetMessage(message.key_id);

            if (messages != null)
            {
                return messages._id;
            }
            return Db.Insertable(message).ExecuteReturnBigIdentity();
        }
        public long InsertJid(jid androidJid)
        {
            // Deduplicates on raw_string, so a second insert of the same jid returns the first
            // row's _id.
            var jid = GetJid(androidJid.raw_string);

            if (jid != null)
            {
                return jid._id;
            }
            return Db.Insertable(androidJid).ExecuteReturnBigIdentity();
        }
        public List<group_participants> GetGroup_Participants(string key_remote_jid)
        {
            // All participants whose gjid equals the given jid.
            return Db.Queryable<group_participants>().Where(it => it.gjid.Equals(key_remote_jid)).ToList();
        }
        public group_participants GetGroup_Participant(string key_remote_jid, string jid)
        {
            // Participants are unique on the pair gjid plus jid; the same jid in two groups gives
            // two rows.
            return Db.Queryable<group_participants>().Where(it => it.gjid.Equals(key_remote_jid)&&it.jid.Equals(jid)).First();
        }
        public long InsertGroup_Participant(group_participants group_Participants)
        {
            // An existing pair returns its _id unchanged; the passed object's other fields are not
            // written.
            var group_Participant = GetGroup_Participant(group_Participants.gjid,group_Participants.jid);

            if (group_Participant != null)
            {
                return group_Participant._id;
            }
            return Db.Insertable(group_Participants).ExecuteReturnBigIdentity();
        }
        public List<receipts> GetReceipts()
        {
            return Db.Queryable<receipts>().ToList();
        }
        public receipts GetReceipts(string key_id)
        {
            // Named like the list overload but filters on key_id and returns only the first
            // receipt, or null.
            return Db.Queryable<receipts>().Where(it => it.key_id.Equals(key_id)).First();
        }
        public long InsertReceipt(receipts receipt)
        {
            // One receipt per key_id: a repeat returns the stored _id.
            var receipts = GetReceipts(receipt.key_id);

            if (receipts != null)
            {
                return receipts._id;
            }
            return Db.Insertable(receipt).ExecuteReturnBigIdentity();
        }
        public long UpdateChatList(long chat_id, long messageid)
        {
            // Sets all four message pointers of the chat_list row with _id chat_id to messageid;
            // the result is the affected-row count, so 0 means no row had that _id.
            return Db.Updateable<chat_list>().SetColumns(it => it.message_table_id == messageid)
                .SetColumns(it => it.last_message_table_id == messageid)
                .SetColumns(it => it.last_read_message_table_id == messageid)
                .SetColumns(it => it.last_read_receipt_sent_message_table_id == messageid)
                .Where(it => it._id.Equals(chat_id)).ExecuteCommand();
        }

        /// <summary>
        /// The chat row's counterpart of UpdateChatList: its message pointers all take messageid.
        /// </summary>
        public long UpdateChat(long messageid, long jid_row_id)
        {
            // Filters on jid_row_id, so every chat row for that jid is updated; the parameter
            // order is message id first, the reverse of UpdateChatList.
            return Db.Updateable<chat>().SetColumns(it => it.display_message_row_id == messageid)
                .SetColumns(it => it.last_message_row_id == messageid)
                .SetColumns(it => it.last_read_message_row_id == messageid)
                .SetColumns(it => it.last_read_receipt_sent_message_row_id == messageid)
                .Where(it => it.jid_row_id == jid_row_id).ExecuteCommand();
        }

        public long InsertChat(chat androidChat)
        {
            // jid_row_id must be set, because .Value on a null long? throws
            // InvalidOperationException before any lookup.
            var chat = GetChat(androidChat.jid_row_id.Value);

            if (chat != null)
            {
                return chat._id;
            }
            return Db.Insertable(androidChat).ExecuteReturnBigIdentity();
        }
        /// <summary>
        /// 新版数据库结构
        /// </summary>
        List<messages> GetMessagesNew(Action<string,string, SqlSugar.ISugarQueryable<object>> whereCallBack=null)
        {
            List<messages> messages = new List<messages>();
            // Message rows are aliased a, and left joins add media (b), chat (c) and the chat's
            // jid (d), so messages without media or chat still appear with null join columns.
            var query = Db.Queryable<object>("a").AS("message").AddJoinInfo("message_media", "b", "a._id=b.message_row_id", SqlSugar.JoinType.Left)
                .AddJoinInfo("chat", "c", "a.chat_row_id=c._id", SqlSugar.JoinType.Left)
                .AddJoinInfo("jid", "d", "c.jid_row_id=d._id", SqlSugar.JoinType.Left);
            if (whereCallBack!=null)
            {
                // Filters must be added here, before Select and ToList run the query; the callers
                // shown only use alias "a" in their filters.
                whereCallBack("a","b", query);
            }
            var objMessages = query
                .Select("a.*,b.message_url,b.mime_type,b.file_size,b.media_name,b.file_hash,b.media_duration,b.enc_file_hash,d.raw_string AS chat_raw_jid").ToList();
            if (objMessages != null)
            {
                foreach (dynamic msg in objMessages)
                {
                    // Maps joined columns onto the flat shape: text_data fills data, and timestamp
                    // fills both timestamp and send_timestamp. from_me counts as mine only when it
                    // parses to 1, so "1" gives true and null gives false. Flat fields without a
                    // source here, such as thumb_image, keep their defaults.
                    messages msg1 = new messages()
                    {
                        _id = Tlong(msg._id),
                        data = Tstring(msg.text_data),
                        key_from_me = Tlong(msg.from_me) == 1,
                        key_id = Tstring(msg.key_id),
                        key_remote_jid = Tstring(msg.chat_raw_jid),
                        media_duration = Tlong(msg.media_duration),
                        media_enc_hash = Tstring(msg.enc_file_hash),
                        media_hash = Tstring(msg.file_hash),
                        media_mime_type = Tstring(msg.mime_type),
                        media_name = Tstring(msg.media_name),
                        media_size = Tlong(msg.file_size),
                        media_url = Tstring(msg.message_url),
                        origin = Tint(msg.origin),
                        participant_hash = Tstring(msg.participant_hash),
                        recipient_count = Tlong(msg.recipient_count),
                        received_timestamp = Tlong(msg.received_timestamp),
                        receipt_server_timestamp = Tlong(msg.receipt_server_timestamp),
                        send_timestamp = Tlong(msg.timestamp),
                        status = Tlong(msg.status),
                        timestamp = Tlong(msg.timestamp)
                    };
                    messages.Add(msg1);
                }
            }
            return messages;
        }
        /// <summary>
        /// 新版数据库结构
        /// </summary>
        List<messages_links> GetMessagesLinksNew()
        {
            List<messages_links> messages_Links = new List<messages_links>();
            // Link rows are joined to chat only to pick up jid_row_id.
            var objMessagesLinks = Db.Queryable<object>("a").AS("message_link").AddJoinInfo("chat", "b", "a.chat_row_id=b._id", SqlSugar.JoinType.Left)
                .Select("a.*,b.jid_row_id").ToList();
            if (objMessagesLinks != null)
            {
                foreach (dynamic obj in objMessagesLinks)
                {
                    // key_remote_jid receives the jid_row_id number as text (42 becomes "42"), not
                    // a jid string.
                    messages_links message_ =new messages_links()
                    {
                        _id=Tlong(obj._id),
                         key_remote_jid= Tstring(obj.jid_row_id),
                          link_index=Tlong(obj.link_index),
                           message_row_id=Tlong(obj.message_row_id),
                    };
                    messages_Links.Add(message_);
                }
            }
            return messages_Links;
        }
        /// <summary>
        /// Converts any value to text and turns an empty result into null, so Tlong and Tint see
        /// null for missing columns.
        /// </summary>
        string Tstring(dynamic value)
        {
            var str = Convert.ToString(value);
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            return str;
        }
        /// <summary>
        /// Parses the text form, so 123 or "123" give 123, while null, "", "abc" or 1.5 (text
        /// "1.5") give null.
        /// </summary>
        long? Tlong(dynamic value)
        {
            long result;
            if (long.TryParse(Tstring(value), out result))
            {
                return result;
            }
            return null;
        }
        /// <summary>
        /// Like Tlong, but a value that won't parse gives 0 instead of null, so origin is never
        /// null.
        /// </summary>
        int Tint(dynamic value)
        {
            int result;
            if (int.TryParse(Tstring(value), out result))
            {
                return result;
            }
            return 0;
        }
    }
}
