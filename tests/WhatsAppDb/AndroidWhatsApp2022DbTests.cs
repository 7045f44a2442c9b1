using System.IO;
using System.Linq;
using calriVio.DB.WhatsApp;
using Xunit;
using Sql = Tests.Database.DbContextTests;

namespace Tests.WhatsAppDb
{
    public class AndroidWhatsApp2022DbTests
    {
        [Fact]
        public void ReadsMessagesChatsJidsMembersAndCallsOfThe2022Layout()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "-msgstore.db");
            Sql.Run(path,
                "CREATE TABLE message (_id INTEGER PRIMARY KEY AUTOINCREMENT, chat_row_id INTEGER NOT NULL, from_me INTEGER NOT NULL, key_id TEXT NOT NULL, sender_jid_row_id INTEGER, status INTEGER, timestamp INTEGER, received_timestamp INTEGER, message_type INTEGER, text_data TEXT, sort_id INTEGER NOT NULL DEFAULT 0)",
                "CREATE TABLE chat (_id INTEGER PRIMARY KEY AUTOINCREMENT, jid_row_id INTEGER UNIQUE, hidden INTEGER, subject TEXT, created_timestamp INTEGER, archived INTEGER, sort_timestamp INTEGER, group_type INTEGER NOT NULL DEFAULT 0)",
                "CREATE TABLE jid (_id INTEGER PRIMARY KEY AUTOINCREMENT, user TEXT NOT NULL, server TEXT NOT NULL, agent INTEGER, device INTEGER, type INTEGER, raw_string TEXT)",
                "CREATE TABLE group_participant_user (_id INTEGER PRIMARY KEY AUTOINCREMENT, group_jid_row_id INTEGER NOT NULL, user_jid_row_id INTEGER NOT NULL, rank INTEGER, pending INTEGER)",
                "CREATE TABLE message_link (_id INTEGER PRIMARY KEY AUTOINCREMENT, chat_row_id INTEGER, message_row_id INTEGER, link_index INTEGER)",
                "CREATE TABLE call_log (_id INTEGER PRIMARY KEY AUTOINCREMENT, jid_row_id INTEGER, from_me INTEGER, call_id TEXT, transaction_id INTEGER, timestamp INTEGER, video_call INTEGER, duration INTEGER, call_result INTEGER, bytes_transferred INTEGER, group_jid_row_id INTEGER NOT NULL DEFAULT 0, is_joinable_group_call INTEGER, call_creator_device_jid_row_id INTEGER NOT NULL DEFAULT 0, call_random_id TEXT, call_link_row_id INTEGER NOT NULL DEFAULT 0)",
                "INSERT INTO jid (user, server, raw_string) VALUES ('111', 's.whatsapp.net', '111@s.whatsapp.net'), ('222-333', 'g.us', '222-333@g.us')",
                "INSERT INTO chat (jid_row_id, subject, archived) VALUES (1, NULL, 0), (2, 'Team', 1)",
                "INSERT INTO message (chat_row_id, from_me, key_id, sender_jid_row_id, timestamp, message_type, text_data, sort_id) VALUES (1, 1, 'K1', 0, 1600000001000, 0, 'hello', 1), (2, 0, 'K2', 1, 1600000002000, 0, 'hi team', 2)",
                "INSERT INTO group_participant_user (group_jid_row_id, user_jid_row_id, rank) VALUES (2, 1, 2)",
                "INSERT INTO message_link (chat_row_id, message_row_id, link_index) VALUES (1, 1, 0)",
                "INSERT INTO call_log (jid_row_id, from_me, timestamp, video_call, duration, call_result) VALUES (1, 1, 1600000700000, 1, 30, 5), (9, 0, 1600000800000, 0, NULL, 2)");
            var db = new AndroidWhatsApp2022Db(path);

            var messages = db.GetMessage();
            Assert.Equal(new[] { "hello", "hi team" }, messages.Select(m => m.text_data));
            Assert.Equal(new[] { 1, 2 }, messages.Select(m => m.chat_row_id));
            Assert.Equal(1, messages[0].from_me);
            Assert.Equal(new[] { null, "Team" }, db.GetChats().Select(c => c.subject));
            Assert.Equal(new[] { "111@s.whatsapp.net", "222-333@g.us" }, db.GetJids().Select(j => j.raw_string));
            Assert.Equal(2, Assert.Single(db.GetGroup_Participant_Users(1)).group_jid_row_id);
            Assert.Empty(db.GetGroup_Participant_Users(2));
            Assert.Equal(1, Assert.Single(db.GetMessage_Links()).message_row_id);
            // No message_text table and no older messages table in this layout.
            Assert.Empty(db.GetMessage_Texts());
            Assert.Null(db.GetMessages());

            var calls = db.GetCalls();
            Assert.Equal("111", calls[0].PhoneNumber);
            Assert.False(calls[0].IsIncoming);
            Assert.True(calls[0].IsVideo);
            Assert.Equal(30, calls[0].Duration);
            Assert.Null(calls[1].JidString);
            Assert.True(calls[1].IsIncoming);
            Assert.False(calls[1].IsVideo);
            Assert.Equal(2, calls[1].CallResult);
        }
    }
}
