using System.Collections.Generic;
using System.Linq;
using calriVio.DB.WhatsApp;
using calriVio.Social.Android.WhatsApp;
using Xunit;
using Sql = Tests.Database.DbContextTests;
using Entity = calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;

namespace Tests.AndroidWhatsApp
{
    public class WhatsAppAndroidToiPhoneTests
    {
        private const string Messages = "INSERT INTO messages (_id, key_remote_jid, key_from_me, key_id, status, data, timestamp, media_wa_type, media_mime_type, media_name, remote_resource, latitude, longitude) VALUES ";

        private static string NewMsgStore(params string[] rows)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + "-msgstore.db");
            Sql.Run(path, WhatsAppDb.AndroidWhatsAppDbTests.OldLayout.Concat(rows).ToArray());
            return path;
        }

        private static List<Entity.WhatsAppContactData> Cards(int id, params string[] cards)
        {
            return new List<Entity.WhatsAppContactData> { new Entity.WhatsAppContactData { _id = id, contactList = cards.ToList() } };
        }

        private static string Text(string path, string sql)
        {
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                return System.Convert.ToString(new System.Data.SQLite.SQLiteCommand(sql, connection).ExecuteScalar());
            }
        }

        [Fact]
        public void MovesAndroidChatsMessagesMembersAndContactCardsIntoChatStorage()
        {
            string android = NewMsgStore(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, my_messages, last_message_table_id, archived) VALUES ('111@s.whatsapp.net', NULL, NULL, 1, 2, 1), ('222-333@g.us', 'Team', 1600000000000, 0, 5, 0), ('444@temp', NULL, NULL, 1, 9, 0), ('555@s.whatsapp.net', NULL, NULL, -1, 0, 0)",
                "INSERT INTO group_participants (gjid, jid, admin) VALUES ('222-333@g.us', '222@s.whatsapp.net', 1), ('222-333@g.us', '333@s.whatsapp.net', 0)",
                Messages + "(1, '111@s.whatsapp.net', 0, 'K1', 0, 'hello', 978307260000, '0', NULL, NULL, NULL, 0, 0)",
                Messages + "(2, '111@s.whatsapp.net', 1, 'K2', 0, 'see you', 978307320000, '0', NULL, NULL, NULL, 0, 0)",
                Messages + "(3, '111@s.whatsapp.net', 1, 'K3', 6, 'gone', 978307330000, '0', NULL, NULL, NULL, 0, 0)",
                Messages + "(4, '111@s.whatsapp.net', 0, 'K4', 0, NULL, 978307300000, '4', 'text/x-vcard', 'Ann', NULL, 0, 0)",
                Messages + "(5, '222-333@g.us', 0, 'K5', 0, 'hi team', 978307400000, '0', NULL, NULL, '222@s.whatsapp.net', 0, 0)",
                Messages + "(6, '222-333@g.us', 0, 'K6', 0, NULL, 978307500000, '11', NULL, NULL, '222@s.whatsapp.net', 0, 0)");
            string ios = WhatsAppDb.iOSWhatsAppDbTests.NewChatStorage(
                "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (4, 'WAChatSession', 0), (9, 'WAMessage', 0), (6, 'WAGroupMember', 0)");
            string annCard = "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Lee;Ann;;;\r\nFN:Ann Lee\r\nTEL:+15550100\r\nEND:VCARD";
            string unnamedCard = "BEGIN:VCARD\r\nVERSION:3.0\r\nTEL:+15550101\r\nEND:VCARD";

            new WhatsAppAndroidToiPhone().MergeData(android, ios, new List<Entity.OldWhatsAppMediaData>(), Cards(4, annCard, unnamedCard), null);

            var chats = new iOSWhatsAppDb(ios).GetChatSessionList();
            Assert.Equal(new[] { "111", "Team" }, chats.Select(c => c.ChatName));
            var friend = chats[0];
            Assert.Equal(new[] { "hello", null, "see you" }, friend.MsgModelList.Select(m => m.MsgText));
            Assert.Equal(new[] { 0, 0, 1 }, friend.MsgModelList.Select(m => m.IsFromMe));
            Assert.Equal(new[] { 60m, 100m, 120m }, friend.MsgModelList.Select(m => (decimal)m.MsgDate));
            Assert.Equal("111@s.whatsapp.net", friend.MsgModelList[0].FromJID);
            var card = friend.MsgModelList[1];
            Assert.Equal(4, card.MsgType);
            Assert.Equal("Ann_$!<Name-Separator>!$_Ann Lee", card.MsgAttachMedia.AttachVcardName);
            Assert.Equal(annCard + "_$!<VCard-Separator>!$_" + unnamedCard, Text(ios, "SELECT ZVCARDSTRING FROM ZWAMEDIAITEM WHERE ZMESSAGE = " + card.ZPK));
            Assert.Equal(120m, friend.LastMessageDate);
            Assert.Equal(friend.MsgModelList.Last().ZPK, friend.LastMsgId);
            Assert.Equal(3, Sql.Scalar(ios, "SELECT ZMESSAGECOUNTER FROM ZWACHATSESSION WHERE ZCONTACTJID = '111@s.whatsapp.net'"));
            Assert.Equal(1, Sql.Scalar(ios, "SELECT ZARCHIVED FROM ZWACHATSESSION WHERE ZCONTACTJID = '111@s.whatsapp.net'"));
            Assert.Equal("1,2,3", Text(ios, "SELECT group_concat(ZSORT) FROM (SELECT ZSORT FROM ZWAMESSAGE WHERE ZCHATSESSION = 1 ORDER BY ZMESSAGEDATE)"));

            var group = chats[1];
            Assert.Equal(1, group.SessionType);
            var groupText = Assert.Single(group.MsgModelList);
            Assert.Equal("222@s.whatsapp.net", groupText.FromJID);
            Assert.Equal("222@s.whatsapp.net:1,333@s.whatsapp.net:0", Text(ios, "SELECT group_concat(ZMEMBERJID || ':' || ZISADMIN) FROM ZWAGROUPMEMBER"));
            Assert.Equal(4, Sql.Scalar(ios, "SELECT Z_MAX FROM Z_PRIMARYKEY WHERE Z_NAME = 'WAMessage'"));
        }

        [Fact]
        public void AddsOnlyTheMissingMembersToAGroupThatIsAlreadyOnThePhone()
        {
            string android = NewMsgStore(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, my_messages, last_message_table_id) VALUES ('222-333@g.us', 'Team', 1600000000000, 0, 0)",
                "INSERT INTO group_participants (gjid, jid, admin) VALUES ('222-333@g.us', '222@s.whatsapp.net', 1), ('222-333@g.us', '333@s.whatsapp.net', 0), ('222-333@g.us', '', 0)");
            string ios = WhatsAppDb.iOSWhatsAppDbTests.NewChatStorage(
                "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZGROUPINFO, ZARCHIVED, ZMESSAGECOUNTER) VALUES (7, 1, '222-333@g.us', 'Old name', 3, 0, 0)",
                "INSERT INTO ZWAGROUPINFO (Z_PK, ZCHATSESSION) VALUES (3, 7)",
                "INSERT INTO ZWAGROUPMEMBER (Z_PK, ZCHATSESSION, ZISADMIN, ZMEMBERJID) VALUES (1, 7, 1, '222@s.whatsapp.net')");

            var import = new WhatsAppChatListImport(android, ios);
            import.importChats();

            Assert.Equal(1, Sql.Scalar(ios, "SELECT count(*) FROM ZWACHATSESSION"));
            Assert.Equal("Old name", Text(ios, "SELECT ZPARTNERNAME FROM ZWACHATSESSION"));
            // The empty participant is taken for the phone's own JID, the member most groups list.
            Assert.Equal("222@s.whatsapp.net:7,333@s.whatsapp.net:7", Text(ios, "SELECT group_concat(ZMEMBERJID || ':' || ZCHATSESSION) FROM ZWAGROUPMEMBER"));
            Assert.Equal(new[] { "222@s.whatsapp.net", "333@s.whatsapp.net" }, import.ChatMembers["222-333@g.us"].Keys);
        }
    }
}
