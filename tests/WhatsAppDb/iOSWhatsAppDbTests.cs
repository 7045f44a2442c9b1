using System.IO;
using System.Linq;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.Entity;
using Xunit;
using Sql = Tests.Database.DbContextTests;

namespace Tests.WhatsAppDb
{
    public class iOSWhatsAppDbTests
    {
        /// <summary>
        /// A ChatStorage.sqlite with the WhatsApp tables as iOSWhatsAppDb's queries name them; dates
        /// are Core Data TIMESTAMP columns (seconds since 2001).
        /// </summary>
        internal static string NewChatStorage(params string[] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
            Sql.Run(path, new[]
            {
                "CREATE TABLE ZWACHATSESSION (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZARCHIVED INTEGER, ZCONTACTABID INTEGER, ZFLAGS INTEGER, ZHIDDEN INTEGER, ZIDENTITYVERIFICATIONEPOCH INTEGER, ZIDENTITYVERIFICATIONSTATE INTEGER, ZMESSAGECOUNTER INTEGER, ZREMOVED INTEGER, ZSESSIONTYPE INTEGER, ZSPOTLIGHTSTATUS INTEGER, ZUNREADCOUNT INTEGER, ZGROUPINFO INTEGER, ZLASTMESSAGE INTEGER, ZPROPERTIES INTEGER, ZLASTMESSAGEDATE TIMESTAMP, ZLOCATIONSHARINGENDDATE TIMESTAMP, ZCONTACTIDENTIFIER VARCHAR, ZCONTACTJID VARCHAR, ZETAG VARCHAR, ZLASTMESSAGETEXT VARCHAR, ZPARTNERNAME VARCHAR, ZSAVEDINPUT VARCHAR)",
                "CREATE TABLE ZWAMESSAGE (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZCHILDMESSAGESDELIVEREDCOUNT INTEGER, ZCHILDMESSAGESPLAYEDCOUNT INTEGER, ZCHILDMESSAGESREADCOUNT INTEGER, ZDATAITEMVERSION INTEGER, ZDOCID INTEGER, ZENCRETRYCOUNT INTEGER, ZFILTEREDRECIPIENTCOUNT INTEGER, ZFLAGS INTEGER, ZGROUPEVENTTYPE INTEGER, ZISFROMME INTEGER, ZMESSAGEERRORSTATUS INTEGER, ZMESSAGESTATUS INTEGER, ZMESSAGETYPE INTEGER, ZSORT INTEGER, ZSPOTLIGHTSTATUS INTEGER, ZSTARRED INTEGER, ZCHATSESSION INTEGER, ZGROUPMEMBER INTEGER, ZLASTSESSION INTEGER, ZMEDIAITEM INTEGER, ZMESSAGEINFO INTEGER, ZPARENTMESSAGE INTEGER, ZMESSAGEDATE TIMESTAMP, ZSENTDATE TIMESTAMP, ZFROMJID VARCHAR, ZMEDIASECTIONID VARCHAR, ZPHASH VARCHAR, ZPUSHNAME VARCHAR, ZSTANZAID VARCHAR, ZTEXT VARCHAR, ZTOJID VARCHAR)",
                "CREATE TABLE ZWAMEDIAITEM (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZCLOUDSTATUS INTEGER, ZFILESIZE INTEGER, ZMEDIAORIGIN INTEGER, ZMOVIEDURATION INTEGER, ZMESSAGE INTEGER, ZASPECTRATIO FLOAT, ZHACCURACY FLOAT, ZLATITUDE FLOAT, ZLONGITUDE FLOAT, ZMEDIAURLDATE TIMESTAMP, ZAUTHORNAME VARCHAR, ZCOLLECTIONNAME VARCHAR, ZMEDIALOCALPATH VARCHAR, ZMEDIAURL VARCHAR, ZTHUMBNAILLOCALPATH VARCHAR, ZTITLE VARCHAR, ZVCARDNAME VARCHAR, ZVCARDSTRING VARCHAR, ZXMPPTHUMBPATH VARCHAR, ZMEDIAKEY BLOB, ZMETADATA BLOB)",
                "CREATE TABLE ZWAGROUPINFO (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZSTATE INTEGER, ZCHATSESSION INTEGER, ZLASTMESSAGEOWNER INTEGER, ZCREATIONDATE TIMESTAMP, ZSUBJECTTIMESTAMP TIMESTAMP, ZCREATORJID VARCHAR, ZOWNERJID VARCHAR, ZPICTUREID VARCHAR, ZPICTUREPATH VARCHAR, ZSOURCEJID VARCHAR, ZSUBJECTOWNERJID VARCHAR)",
                "CREATE TABLE ZWAGROUPMEMBER (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZCONTACTABID INTEGER, ZISACTIVE INTEGER, ZISADMIN INTEGER, ZCHATSESSION INTEGER, ZRECENTGROUPCHAT INTEGER, ZSENDERKEYSENT INTEGER, ZCONTACTNAME VARCHAR, ZMEMBERJID VARCHAR)",
                "CREATE TABLE ZWAGROUPMEMBERSCHANGE (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, Z_OPT INTEGER, ZCHANGETYPE INTEGER, ZCHANGEDATE TIMESTAMP, ZGROUPJID VARCHAR, ZMEMBERJIDS VARCHAR, ZPHASHBEFORECHANGE VARCHAR)",
                "CREATE TABLE Z_PRIMARYKEY (Z_ENT INTEGER PRIMARY KEY, Z_NAME VARCHAR, Z_SUPER INTEGER, Z_MAX INTEGER)",
            }.Concat(rows).ToArray());
            return path;
        }

        [Fact]
        public void ReadsTwoChatsWithTheirMessagesMembersAndMedia()
        {
            string path = NewChatStorage(
                "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZLASTMESSAGE, ZLASTMESSAGEDATE) VALUES (1, 0, '111@s.whatsapp.net', 'Ann', 2, 700000100.5)",
                "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZLASTMESSAGE, ZLASTMESSAGEDATE) VALUES (2, 1, '222-333@g.us', 'Team', 3, 700000300)",
                "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZTEXT) VALUES (2, 1, 700000100.5, 1, 0, 'see you')",
                "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZTEXT) VALUES (1, 1, 700000000, 0, 0, 'hello')",
                "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZGROUPMEMBER, ZMEDIAITEM) VALUES (3, 2, 700000300, 0, 1, 5, 9)",
                "INSERT INTO ZWAMEDIAITEM (Z_PK, ZMESSAGE, ZFILESIZE, ZMEDIALOCALPATH, ZTHUMBNAILLOCALPATH, ZTITLE) VALUES (9, 3, 2048, 'Media/222-333@g.us/a.jpg', 'Media/222-333@g.us/a.thumb', 'beach')",
                "INSERT INTO ZWAGROUPINFO (Z_PK, ZCHATSESSION, ZCREATORJID, ZPICTUREPATH) VALUES (4, 2, '222@s.whatsapp.net', 'Media/Profile/222-333.thumb')",
                "INSERT INTO ZWAGROUPMEMBER (Z_PK, ZCHATSESSION, ZISADMIN, ZCONTACTNAME, ZMEMBERJID) VALUES (5, 2, 1, 'Bob', '222@s.whatsapp.net')",
                "INSERT INTO ZWAGROUPMEMBER (Z_PK, ZCHATSESSION, ZISADMIN, ZCONTACTNAME, ZMEMBERJID) VALUES (6, 2, 0, 'Cid', '333@s.whatsapp.net')");

            var chats = new iOSWhatsAppDb(path).GetChatSessionList();

            Assert.Equal(new[] { "Ann", "Team" }, chats.Select(c => c.ChatName));
            var friend = chats[0];
            Assert.Equal("111@s.whatsapp.net", friend.ContactJid);
            Assert.Equal(700000100.5m, friend.LastMessageDate);
            Assert.Null(friend.Groupinfo);
            Assert.Empty(friend.GroupmemberlList);
            Assert.Equal(new[] { "hello", "see you" }, friend.MsgModelList.Select(m => m.MsgText));
            Assert.Equal(new[] { 0, 1 }, friend.MsgModelList.Select(m => m.IsFromMe));
            Assert.Equal("see you", friend.LastMsgText);

            var group = chats[1];
            Assert.Equal(1, group.SessionType);
            Assert.Equal("Media/Profile/222-333.thumb", group.Groupinfo.PicturePath);
            Assert.Equal(new[] { "Bob", "Cid" }, group.GroupmemberlList.Select(m => m.ContactName));
            Assert.Equal(1, group.GroupmemberlList[0].IsAdmin);
            var photo = Assert.Single(group.MsgModelList);
            Assert.Equal(5, photo.GroupMemberID);
            Assert.Equal(9, photo.AttachmentItem);
            Assert.Equal("Media/222-333@g.us/a.jpg", photo.MsgAttachMedia.AttachDevicePath);
            Assert.Equal("Media/222-333@g.us/a.thumb", photo.MsgAttachMedia.AttachThumbDevicePath);
            Assert.Equal(2048, photo.MsgAttachMedia.AttachFileSize);
            Assert.Equal("<Photo>@beach", group.LastMsgText);
        }

        [Fact]
        public void WritesAChatOnceAndKeepsItsSortAndKeysInStep()
        {
            string path = NewChatStorage(
                "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (4, 'WAChatSession', 0)",
                "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (9, 'WAMessage', 0)",
                "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (8, 'WAMediaItem', 0)");
            var db = new iOSWhatsAppDb(path);

            long chat = db.InsertWACHATSESSION(new ZWACHATSESSION { ZCONTACTJID = "111@s.whatsapp.net", ZPARTNERNAME = "Ann" });
            Assert.Equal(chat, db.InsertWACHATSESSION(new ZWACHATSESSION { ZCONTACTJID = "111@s.whatsapp.net", ZPARTNERNAME = "Other" }));

            long late = db.InsertWAMESSAGE(new ZWAMESSAGE { ZCHATSESSION = (int)chat, ZSTANZAID = "S2", ZMESSAGEDATE = 200, ZTEXT = "second" });
            long early = db.InsertWAMESSAGE(new ZWAMESSAGE { ZCHATSESSION = (int)chat, ZSTANZAID = "S1", ZMESSAGEDATE = 100, ZTEXT = "first" });
            Assert.Equal(late, db.InsertWAMESSAGE(new ZWAMESSAGE { ZCHATSESSION = (int)chat, ZSTANZAID = "S2", ZTEXT = "again" }));
            long media = db.InsertWAMEDIAITEM(new ZWAMEDIAITEM { ZMESSAGE = (int)early, ZMEDIALOCALPATH = "Media/a.jpg" });
            Assert.Equal(media, db.InsertWAMEDIAITEM(new ZWAMEDIAITEM { ZMESSAGE = (int)early }));
            Assert.Equal(1, db.UpdateWAMESSAGE(media, early));

            long counter = 0;
            Assert.Equal(late, db.SortMessages(chat, ref counter));
            Assert.Equal(3, counter);
            db.UpdateWACHATSESSION(chat, late, counter);
            db.SetPRIMARYKEYTABLE(path);

            Assert.Equal("Ann", db.GetZWACHATSESSION("111@s.whatsapp.net").ZPARTNERNAME);
            Assert.Equal(3, db.GetZWACHATSESSION("111@s.whatsapp.net").ZMESSAGECOUNTER);
            var messages = db.GetZWAMESSAGEs(chat).OrderBy(m => m.ZSORT).ToList();
            Assert.Equal(new[] { "first", "second" }, messages.Select(m => m.ZTEXT));
            Assert.Equal(new int?[] { 1, 2 }, messages.Select(m => m.ZSORT));
            Assert.Equal((int)media, messages[0].ZMEDIAITEM);
            Assert.Equal(2, Sql.Scalar(path, "SELECT Z_MAX FROM Z_PRIMARYKEY WHERE Z_NAME = 'WAMessage'"));
            Assert.Equal(chat, Sql.Scalar(path, "SELECT Z_MAX FROM Z_PRIMARYKEY WHERE Z_NAME = 'WAChatSession'"));
        }
    }
}
