/*
 * Copies chat list entries from an Android WhatsApp database into an iOS WhatsApp database.
 * importChats first reads every Android chat_list row into memory. It then reads the iOS chat
 * sessions and the members of each iOS group, keyed by JID, and only after that runs chatMigrate,
 * which uses those two maps to skip chats and members that already exist. New one-to-one chats get
 * a session row, and new group chats get a group info row and a session row. Each Android
 * participant not found among the group's known members is inserted through addMissingMember, and
 * the maps are updated as rows are written so later lookups see them.
 */
using calriVio.Social.Android.WhatsApp.tablebean;
using calriVio.Social.Android.WhatsApp.util;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;

namespace calriVio.Social.Android.WhatsApp
{
    public class WhatsAppChatListImport
    {
        private String _androidWhatsAppDbPath;
        private String _iosWhatsAppPath;

        // jid -> bean
        private IDictionary<String, ZWChatSessionBean> _iOSChats;
        // jid -> member_jid -> member bean
        private IDictionary<String, Dictionary<String, ZWAGroupMemberBean>> _chatMembers;
        // chat list from android
        private IList<AdChatListBean> _androidChatLists;
        /// <summary>
        /// Written into Z_OPT of each inserted group member; it starts at 0 and grows by one per
        /// addMissingMember call for the life of this instance.
        /// </summary>
        private int _groupMemberOpt;

        /// <summary>
        /// Filled by loadZWChatSession and extended by chatMigrate; if a caller replaces a
        /// dictionary through the setter, later calls read and write the replacement.
        /// </summary>
        public IDictionary<String, ZWChatSessionBean> IOSChats { get => _iOSChats; set => _iOSChats = value; }
        public IDictionary<String, Dictionary<String, ZWAGroupMemberBean>> ChatMembers { get => _chatMembers; set => _chatMembers = value; }

        /// <summary>
        /// Only stores the two database paths and creates empty maps; no database is opened until
        /// importChats runs.
        /// </summary>
        public WhatsAppChatListImport(String androidWhatsAppDbPath, String iosWhatsAppPath)
        {
            _androidWhatsAppDbPath = androidWhatsAppDbPath;
            _iosWhatsAppPath = iosWhatsAppPath;

            _iOSChats = new Dictionary<String, ZWChatSessionBean>();
            _chatMembers = new Dictionary<String, Dictionary<String, ZWAGroupMemberBean>>();
            _androidChatLists = new List<AdChatListBean>();
        }


        /// <summary>
        /// Reads every Android chat_list row into _androidChatLists; each call appends to what is
        /// already there.
        /// </summary>
        private void loadAdChatList()
        {
            String sql = "SELECT * FROM chat_list";
            SqliteUtil.qurey(_androidWhatsAppDbPath, sql, (dr) =>
            {
                while (dr.Read())
                {
                    AdChatListBean chat = new AdChatListBean();
                    // Numeric columns go through GetIntNotNull, so a NULL or non-numeric value
                    // becomes 0 instead of throwing.
                    chat._id = Convert.ToInt32(GetIntNotNull(dr["_id"]));
                    chat.key_remote_jid = dr["key_remote_jid"].ToString();
                    chat.message_table_id = Convert.ToInt32(GetIntNotNull(dr["message_table_id"]));
                    // A NULL subject stays null and a NULL creation becomes 0; chatMigrate treats
                    // that pair, together with my_messages of -1 and no last message, as an empty
                    // chat to skip, and uses a non-empty subject to mark a new chat as a group.
                    if (dr["subject"] != DBNull.Value)
                        chat.subject = dr["subject"].ToString();
                    else
                        chat.subject = null;
                    if (dr["creation"] != DBNull.Value)
                        chat.creation = Convert.ToInt64(dr["creation"]);
                    else
                        chat.creation = 0;
                    chat.last_important_message_table_id = Convert.ToInt32(GetIntNotNull(dr["last_important_message_table_id"]));
                    chat.last_read_receipt_sent_message_table_id = Convert.ToInt32(GetIntNotNull(dr["last_read_receipt_sent_message_table_id"]));
                    chat.archived = Convert.ToInt32(GetIntNotNull(dr["archived"])) != 0;
                    chat.sort_timestamp = Convert.ToInt64(GetIntNotNull(dr["sort_timestamp"]));
                    chat.mod_tag = Convert.ToInt32(GetIntNotNull(dr["mod_tag"]));
                    chat.gen = Convert.ToInt32(GetIntNotNull(dr["gen"]));
                    chat.my_messages = Convert.ToInt32(GetIntNotNull(dr["my_messages"]));
                    // Only a stored 1 counts as true; 0, NULL or any other number gives false.
                    chat.plaintext_disabled = Convert.ToInt32(GetIntNotNull(dr["plaintext_disabled"])) == 1;
                    chat.last_message_table_id = Convert.ToInt32(GetIntNotNull(dr["last_message_table_id"]));
                    chat.unseen_message_count = Convert.ToInt32(GetIntNotNull(dr["unseen_message_count"]));
                    chat.unseen_missed_calls_count = Convert.ToInt32(GetIntNotNull(dr["unseen_missed_calls_count"]));
                    chat.unseen_row_count = Convert.ToInt32(GetIntNotNull(dr["unseen_row_count"]));
                    chat.vcard_ui_dismissed = Convert.ToInt32(GetIntNotNull(dr["vcard_ui_dismissed"]));
                    chat.change_number_notified_message_id = Convert.ToInt32(GetIntNotNull(dr["change_number_notified_message_id"]));
                    chat.last_important_message_table_id = Convert.ToInt32(GetIntNotNull(dr["last_important_message_table_id"]));
                    chat.show_group_description = Convert.ToInt32(GetIntNotNull(dr["show_group_description"]));
                    // Unlike the fields above, these two use -1 rather than 0 to stand for NULL.
                    chat.ephemeral_expiration = dr["ephemeral_expiration"] != DBNull.Value ? Convert.ToInt32(dr["ephemeral_expiration"]) : -1;
                    chat.last_read_ephemeral_message_table_id = dr["last_read_ephemeral_message_table_id"] != DBNull.Value ? Convert.ToInt32(dr["last_read_ephemeral_message_table_id"]) : -1;
                    _androidChatLists.Add(chat);
                }
            });


        }

        /// <summary>
        /// Returns the original value when Convert.ToInt64 accepts it, and the boxed integer 0
        /// otherwise; Convert throws on DBNull, so NULL columns come back as 0. The caller converts
        /// the result again to its own width, so a value that fits Int64 but not Int32 still throws
        /// there.
        /// </summary>
        private object GetIntNotNull(object item)
        {
            try
            {
                var tmp = Convert.ToInt64(item);
                return item;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads every iOS chat session into _iOSChats keyed by ZCONTACTJID, keeping the first row
        /// when a JID repeats. For a session that has group info it runs two nested queries. The
        /// first gets the ZCHATSESSION value of the ZWAGROUPINFO row. The second collects the
        /// ZWAGROUPMEMBER rows with that value into ChatMembers under the chat's JID.
        /// </summary>
        private void loadZWChatSession()
        {
            String sql = "SELECT * FROM ZWACHATSESSION";
            SqliteUtil.qurey(_iosWhatsAppPath, sql, (dr) =>
            {
                ZWAGroupInfoBean groupInfo;

                while (dr.Read())
                {

                    ZWChatSessionBean chatSession = new ZWChatSessionBean();
                    chatSession.Z_PK = Convert.ToInt32(dr["Z_PK"]);
                    chatSession.ZARCHIVED = Convert.ToInt32(dr["ZARCHIVED"]);
                    chatSession.ZMESSAGECOUNTER = Convert.ToInt32(dr["ZMESSAGECOUNTER"]);
                    // -1 stands for a NULL ZGROUPINFO, meaning a one-to-one chat; chatMigrate uses
                    // the same test to tell groups apart.
                    chatSession.ZGROUPINFO = (dr["ZGROUPINFO"] != DBNull.Value) ? Convert.ToInt32(dr["ZGROUPINFO"]) : -1;
                    chatSession.ZCONTACTJID = dr["ZCONTACTJID"].ToString();

                    if (!_iOSChats.ContainsKey(chatSession.ZCONTACTJID))
                    {
                        _iOSChats.Add(chatSession.ZCONTACTJID, chatSession);
                    }

                    if (chatSession.ZGROUPINFO != -1)
                    {
                        // load group info
                        groupInfo = null;
                        String groupInfoSql = String.Format("SELECT * FROM ZWAGROUPINFO where Z_PK == '{0}'", chatSession.ZGROUPINFO);
                        SqliteUtil.qurey(_iosWhatsAppPath, groupInfoSql, (dr1) =>
                        {
                            // Only the first matching row is read; if none matches, groupInfo
                            // stays null and the chat gets no member map.
                            if (dr1.Read())
                            {
                                groupInfo = new ZWAGroupInfoBean();
                                groupInfo.ZCHATSESSION = Convert.ToInt32(dr1["ZCHATSESSION"]);
                            }
                        });

                        if (groupInfo != null)
                        {
                            var members = new Dictionary<String, ZWAGroupMemberBean>();
                            if (!ChatMembers.ContainsKey(chatSession.ZCONTACTJID))
                            {
                                ChatMembers.Add(chatSession.ZCONTACTJID, members);
                            }

                            String sql_1 = String.Format("SELECT * FROM ZWAGROUPMEMBER where ZCHATSESSION == '{0}'", groupInfo.ZCHATSESSION);
                            SqliteUtil.qurey(_iosWhatsAppPath, sql_1, (dr2) =>
                            {
                                while (dr2.Read())
                                {
                                    ZWAGroupMemberBean bean = new ZWAGroupMemberBean();
                                    String memberJID = dr2["ZMEMBERJID"].ToString();
                                    bean.ZMEMBERJID = memberJID;
                                    // Dictionary.Add throws if the same ZMEMBERJID appears twice
                                    // within one group.
                                    members.Add(memberJID, bean);
                                }
                            });
                        }
                    }
                }

            });
        }


        /// <summary>
        /// Counts, for each member JID, how many iOS groups list it, and returns the JID with the
        /// highest count. Example: groups A {x, y} and B {x, z} count x twice and y and z once
        /// each, so x is returned. With no members at all it returns an empty string. chatMigrate
        /// uses the result in place of an empty participant JID.
        /// </summary>
        private String guessOurJID()
        {
            IDictionary<String, int> counts = new Dictionary<String, int>();
            foreach (var dictionary in ChatMembers.Values)
            {
                foreach (String key in dictionary.Keys)
                {
                    if (counts.ContainsKey(key))
                    {
                        counts[key] += 1;
                    }
                    else
                    {
                        counts.Add(key, 1);
                    }
                }
            }

            if (counts.Count == 0)
            {
                return "";
            }
            // Highest count comes first; among equal counts the dictionary's enumeration order
            // decides, because OrderByDescending keeps input order for ties.
            return counts.OrderByDescending((pair) => { var p = pair; return p.Value; }).First().Key;
        }

        /// <summary>
        /// Walks the loaded Android chats once, in load order, and writes only what the iOS side
        /// lacks. loadAdChatList and loadZWChatSession must have run first, since an empty
        /// _iOSChats would make every chat look new.
        /// </summary>
        public void chatMigrate()
        {
            String ourJID = guessOurJID();

            foreach (AdChatListBean chat in _androidChatLists)
            {
                // Skips JIDs without an '@', and those whose part after the first '@' (up to any
                // next '@') is exactly temp.
                if (chat.key_remote_jid.Contains("@") && !chat.key_remote_jid.Split('@')[1].Equals("temp"))
                {

                    // A chat with no subject, no creation time, my_messages of -1 and no last
                    // message id above 0 is left out.
                    if (chat.subject == null && chat.creation == 0 && chat.my_messages == -1 && chat.last_message_table_id <= 0)
                    {
                        continue;
                    }

                    var chatSessionPk = 0;
                    var GRP_JID = chat.key_remote_jid;
                    // A chat already present on iOS is never inserted again; only its missing
                    // group members can be added.
                    ZWChatSessionBean chatSession = _iOSChats.ContainsKey(chat.key_remote_jid) ? _iOSChats[GRP_JID] : null;
                    Dictionary<String, ZWAGroupMemberBean> members = null;
                    var groupChat = false;

                    if (chatSession == null)
                    {
                        chatSession = new ZWChatSessionBean();
                        chatSession.ZCONTACTJID = GRP_JID;
                        chatSession.Z_ENT = 4;
                        chatSession.ZIDENTITYVERIFICATIONSTATE = 0;
                        chatSession.ZSPOTLIGHTSTATUS = 0;
                        chatSession.ZFLAGS = 272;
                        chatSession.ZARCHIVED = chat.archived ? 1 : 0;
                        chatSession.ZMESSAGECOUNTER = 0;
                        String chatName = (chat.subject);
                        // A non-empty Android subject is what marks a new chat as a group;
                        // otherwise the session is named after the part of the JID before '@', so
                        // 123@x becomes 123.
                        groupChat = !String.IsNullOrEmpty(chatName);
                        if (!groupChat)
                        {
                            chatName = GRP_JID.Split('@')[0];
                        }
                        chatSession.ZPARTNERNAME = chatName;

                        // The session is registered before the insert, so it stays in _iOSChats
                        // even when an insert below returns -1.
                        _iOSChats.Add(GRP_JID, chatSession);

                        int insertId = -1;
                        if (!groupChat)
                        {
                            insertId = WhatsAppOperateDbUtil.insertChatSession(_iosWhatsAppPath, chatSession);
                            // -1 from insertChatSession means nothing was inserted; the chat is
                            // then skipped, with no group handling.
                            if (insertId == -1)
                            {
                                continue;
                            }
                            chatSession.Z_PK = insertId;
                        }
                        else
                        {
                            // The new group's ZCHATSESSION is one above the largest value already
                            // in ZWAGROUPINFO, so 41 gives 42; chatSessionPk keeps it for the
                            // members added below.
                            String maxSessionSql = "SELECT max(ZCHATSESSION) AS tmp FROM ZWAGROUPINFO";
                            int maxChatSession = 0;
                            SqliteUtil.qurey(_iosWhatsAppPath, maxSessionSql, (dr) =>
                            {
                                if (dr.Read() && dr["tmp"] != DBNull.Value)
                                {
                                    maxChatSession = Convert.ToInt32(dr["tmp"]);
                                }
                            });

                            chatSessionPk = maxChatSession + 1;

                            ZWAGroupInfoBean groupInfo = new ZWAGroupInfoBean();
                            groupInfo.ZCREATIONDATE = SqliteUtil.convertAndroidTimestamp((long)chat.creation);
                            groupInfo.ZCHATSESSION = chatSessionPk;
                            groupInfo.Z_ENT = 5;
                            groupInfo.Z_OPT = 10;
                            groupInfo.ZSTATE = 0;
                            groupInfo.ZSUBJECTOWNERJID = chat.key_remote_jid;
                            groupInfo.ZSUBJECTTIMESTAMP = groupInfo.ZCREATIONDATE;
                            insertId = WhatsAppOperateDbUtil.insertGroupInfo(_iosWhatsAppPath, groupInfo);
                            // The session row is written only after its group info row succeeds,
                            // because it stores that row's id in ZGROUPINFO; if the session insert
                            // fails, Z_PK keeps its default.
                            if (insertId != -1)
                            {
                                chatSession.ZGROUPINFO = insertId;
                                chatSession.ZLASTMESSAGEDATE = 0;
                                chatSession.ZSESSIONTYPE = 1;
                                insertId = WhatsAppOperateDbUtil.insertChatSession(_iosWhatsAppPath, chatSession);
                                if (insertId != -1)
                                {
                                    chatSession.Z_PK = insertId;
                                }
                            }
                            // A new, empty member map is stored for the group, so every Android
                            // participant counts as missing and addMissingMember can find the map
                            // by JID.
                            members = new Dictionary<String, ZWAGroupMemberBean>();
                            _chatMembers.Add(GRP_JID, members);
                        }

                    }
                    else
                    {
                        // For an existing chat, group status comes from ZGROUPINFO, not from the
                        // Android subject. members stays null when loadZWChatSession stored no map
                        // for the chat, and then no participant is added.
                        groupChat = (chatSession.ZGROUPINFO != -1);
                        if (groupChat)
                        {
                            chatSessionPk = chatSession.Z_PK;
                            if (_chatMembers.ContainsKey(GRP_JID))
                            {
                                members = _chatMembers[GRP_JID];
                            }
                        }
                    }

                    if (groupChat)
                    {
                        // group chat
                        Trace.TraceInformation("\\t is group chat");
                        IList<AdgroupParticipantsBean> participants = new List<AdgroupParticipantsBean>();
                        // Single quotes in the JID are doubled so the value stays one SQL string
                        // literal.
                        String sql = String.Format("SELECT * from group_participants WHERE gjid == '{0}'", GRP_JID.Replace("'", "''"));
                        SqliteUtil.qurey(_androidWhatsAppDbPath, sql, (dr) =>
                        {
                            while (dr.Read())
                            {
                                AdgroupParticipantsBean participant = new AdgroupParticipantsBean();
                                participant.jid = dr["jid"].ToString();
                                participant.admin = Convert.ToInt32(dr["admin"]);
                                participants.Add(participant);
                            }
                        });

                        foreach (AdgroupParticipantsBean participant in participants)
                        {
                            String participantJid = participant.jid;
                            // An empty participant JID is replaced with the JID from guessOurJID;
                            // if that is empty too, the participant is skipped.
                            if (String.IsNullOrEmpty(participantJid))
                            {
                                participantJid = ourJID;
                            }
                            // This check reads the same map that addMissingMember adds to, so a
                            // JID listed twice for one group is inserted only once.
                            if (!(String.IsNullOrEmpty(participantJid)) && members != null && !members.ContainsKey(participantJid))
                            {
                                Trace.TraceInformation("\\t not found member %@", participantJid);
                                addMissingMember(participantJid, GRP_JID, (int)participant.admin, chatSessionPk);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a member row for an iOS group, writes it and records it in the group's member
        /// map. The chat JID must already be a key of both _chatMembers and _iOSChats, or the
        /// lookups throw KeyNotFoundException. Each call uses the current _groupMemberOpt as Z_OPT
        /// and then increments it, so members get 0, 1, 2 and so on in insertion order.
        /// </summary>
        public ZWAGroupMemberBean addMissingMember(String memberJID, String chatJID, int isAdmin, int zchatsession)
        {
            IDictionary<String, ZWAGroupMemberBean> chatMembers = _chatMembers[chatJID];
            ZWChatSessionBean chatSession = _iOSChats[chatJID];
            ZWAGroupMemberBean member = new ZWAGroupMemberBean();
            member.Z_ENT = 6;
            member.Z_OPT = _groupMemberOpt;
            member.ZCONTACTABID = 0;
            member.ZRECENTGROUPCHAT = 0;
            member.ZSENDERKEYSENT = 0;
            member.ZMEMBERJID = memberJID;
            member.ZISADMIN = isAdmin;
            member.ZISACTIVE = 1;
            // The contact name is the JID part before the first '@', so 555@x gives 555.
            String memberName = memberJID.Split('@')[0];
            member.ZCONTACTNAME = memberName;
            member.ZCHATSESSION = zchatsession;
            WhatsAppOperateDbUtil.insertWAGroupMember(_iosWhatsAppPath, member);
            // The ContainsKey check keeps Add from throwing when the JID is already recorded.
            if (!chatMembers.ContainsKey(memberJID))
            {
                chatMembers.Add(memberJID, member);
            }
            _groupMemberOpt++;

            return member;
        }

        /// <summary>
        /// Both loads must finish before chatMigrate, which reads the maps they fill. Each call
        /// appends again to the Android list, while iOS JIDs already in the maps are not added a
        /// second time.
        /// </summary>
        public void importChats()
        {
            loadAdChatList();
            loadZWChatSession();
            chatMigrate();
        }
    }
}
