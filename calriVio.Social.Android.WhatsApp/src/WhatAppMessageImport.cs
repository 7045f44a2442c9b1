/*
 * For every chat session that the chat-list import already created in the iOS database, reads that
 * chat's Android messages in time order and writes each one as an iOS message row. Media, location
 * and contact-card messages take a three-step path: insert a media item to get its key, insert the
 * message pointing at it, then point the item back at the message. Thumbnail paths, web media keys
 * and contact card texts come from the lists passed to the constructor, matched by Android message
 * _id. After each chat's inserts, all of that chat's iOS messages are renumbered by date, and the
 * session row gets the last message, count, date and text.
 */
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using calriVio.Social.Android.WhatsApp.tablebean;
using calriVio.Social.Android.WhatsApp.util;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Thought.vCards;

namespace calriVio.Social.Android.WhatsApp
{
    public class WhatAppMessageImport
    {
        private string _androidWhatsAppDbPath;
        private string _iosWhatsAppPath;
        /// <summary>
        /// Searched by Android message _id for a thumbnail path; it is queried directly with Where,
        /// so it must not be null once a chat holds a media message.
        /// </summary>
        private List<calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity.OldWhatsAppMediaData> _localMediaData;
        /// <summary>
        /// May be null; consulted only when a media message has no thumbnail path.
        /// </summary>
        private List<calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity.OldWhatsAppMediaData> _webWhatsAppMediaDatas;
        /// <summary>
        /// May be null or empty, in which case contact-card messages without inline data get no
        /// card text.
        /// </summary>
        private List<calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity.WhatsAppContactData> whatsAppContactDatas;

        public WhatAppMessageImport(string androidWhatsAppDbPath, string iosWhatsAppPath , List<calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity.OldWhatsAppMediaData> localMediaData,List<WhatsAppContactData> whatsAppContactDatas,List<calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity.OldWhatsAppMediaData> webWhatsAppMediaDatas)
        {
            _androidWhatsAppDbPath = androidWhatsAppDbPath;
            _iosWhatsAppPath = iosWhatsAppPath;
            _localMediaData = localMediaData;
            this.whatsAppContactDatas = whatsAppContactDatas;
            _webWhatsAppMediaDatas = webWhatsAppMediaDatas;
        }

        /// <summary>
        /// Queries the table according to Chatjid
        /// </summary>
        /// <param name="chatJID"></param>
        /// <returns></returns>
        private IList<AdMessagesBean> queryByChatJID(string chatJID)
        {

            IList<AdMessagesBean> amsgs = new List<AdMessagesBean>();
            string escapedJID = chatJID == null ? null : chatJID.Replace("'", "''");
            // Single quotes in the JID are doubled so it stays inside the SQL literal, rows with
            // status 6 are left out, and ordering by timestamp makes the list's last element the
            // newest row.
            string qurey = $"SELECT * FROM messages where key_remote_jid == '{escapedJID}' AND status != 6 " +
                                                " ORDER BY timestamp";
            // If the query fails, qurey swallows the error, so this returns an empty or partial
            // list rather than throwing.
            SqliteUtil.qurey(_androidWhatsAppDbPath, qurey, (dr) =>
            {
                while (dr.Read())
                {
                    AdMessagesBean amsg = new AdMessagesBean();
                    amsg.key_remote_jid = chatJID;
                    // Null or unconvertible integer columns become 0 through GetIntNotNull.
                    amsg._id = Convert.ToInt32(GetIntNotNull(dr["_id"]));
                    amsg.key_id = dr["key_id"].ToString();
                    amsg.key_from_me = Convert.ToInt32(GetIntNotNull(dr["key_from_me"])) == 1;
                    amsg.timestamp = Convert.ToInt64(GetIntNotNull(dr["timestamp"]));
                    
                    amsg.remote_resource = dr["remote_resource"] != DBNull.Value ? dr["remote_resource"].ToString() : null;

                    amsg.media_wa_type = Convert.ToInt32(GetIntNotNull(dr["media_wa_type"]));

                    amsg.latitude = Convert.ToSingle(dr["latitude"]);
                    amsg.longitude = Convert.ToSingle(dr["longitude"]);
                    // DBNull.ToString() gives an empty string, so missing text arrives as ""
                    // rather than null; later checks use IsNullOrEmpty for that reason.
                    amsg.data = dr["data"].ToString();

                    // These columns keep null for DBNull because the branch tests below compare
                    // them with null.
                    amsg.media_url = dr["media_url"] != DBNull.Value ? dr["media_url"].ToString() : null;
                    amsg.media_hash = dr["media_hash"] != DBNull.Value ? dr["media_hash"].ToString() : null;

                    // A missing size becomes 0.
                    amsg.media_size = dr["media_size"] != DBNull.Value ? Convert.ToInt64(dr["media_size"]) : 0;

                    amsg.media_mime_type = dr["media_mime_type"] != DBNull.Value ? dr["media_mime_type"].ToString() : null;
                    amsg.media_caption = dr["media_caption"] != DBNull.Value ? dr["media_caption"].ToString() : null;

                    amsg.media_name = dr["media_name"] != DBNull.Value ? dr["media_name"].ToString() : null;

                    amsg.media_duration = Convert.ToInt32(GetIntNotNull(dr["media_duration"]));
                    amsg.origin = Convert.ToInt32(GetIntNotNull(dr["origin"]));

                    amsgs.Add(amsg);

                }

            });

            return amsgs;
        }

        /// <summary>
        /// Tries converting to long only as a test: on success it returns the original object for
        /// the caller to convert, and on any failure, including DBNull, it returns a boxed 0; for
        /// example, "12" comes back as "12" and DBNull as 0.
        /// </summary>
        private object GetIntNotNull(object item)
        {
            try
            {
                Convert.ToInt64(item);
                return item;
            }catch(Exception e)
            {
                return 0;

            }

        }

        /// <summary>
        /// Needs importChats to have run on the argument first, since both dictionaries are read
        /// from it and each chat's Z_PK is used as the session key for new messages.
        /// </summary>
        public void import(WhatsAppChatListImport whatsAppChatListImport)
        {

            /// Read all dialog data
            IDictionary<string, ZWChatSessionBean> allChats = whatsAppChatListImport.IOSChats;
            IDictionary<string, Dictionary<string, ZWAGroupMemberBean>> allChatMembers = whatsAppChatListImport.ChatMembers;
            
            foreach (var chatJid in allChats.Keys)
            {
                //Per-session data
                ZWChatSessionBean IOSChat = allChats[chatJid];
                Dictionary<string, ZWAGroupMemberBean> ChatMembers = null;
                if (allChatMembers.ContainsKey(chatJid))
                {
                    ChatMembers = allChatMembers[chatJid];
                }


               //Query according to session ID to message information
               IList<AdMessagesBean> messages = queryByChatJID(chatJid);

                var subject = IOSChat.ZGROUPINFO;
                // A chat with no Android rows is left untouched, including its session row.
                if (messages != null && messages.Count > 0)
                {
                    //Conversion message type
                    WhatsAppMediaTypeConvert convert = new WhatsAppMediaTypeConvert();
                    ZWAMessageBean lastMessageBean =null;
                    // Holds the key from the most recent insert call, either attachment or
                    // message; after the loop it is the result of the last insert, or -1 if
                    // nothing was inserted.
                    int zlastMessageId = -1;
                    int messageCounter = 0;
                    foreach (AdMessagesBean amsg in messages)
                    {
                        bool isFromMe = amsg.key_from_me;
                       
                        //create message
                        ZWAMessageBean zwaMessageBean = new ZWAMessageBean();
                        // Assigned before the skip checks, so it tracks the last Android row read,
                        // which supplies the session's last date and text.
                        lastMessageBean = zwaMessageBean;
                        zwaMessageBean.ZMESSAGEDATE = SqliteUtil.convertAndroidTimestamp((long)amsg.timestamp);
                        zwaMessageBean.ZSENTDATE = zwaMessageBean.ZMESSAGEDATE;
                        zwaMessageBean.ZISFROMME = amsg.key_from_me ? 1 : 0;
                        
                        // Incoming messages take remote_resource as the sender when it is present,
                        // and the chat JID otherwise; outgoing messages set only the recipient.
                        if (!isFromMe)
                        {
                            if (!string.IsNullOrEmpty(amsg.remote_resource))
                            {
                                zwaMessageBean.ZFROMJID = amsg.remote_resource;
                            }
                            else
                            {
                                zwaMessageBean.ZFROMJID = chatJid;
                            }
                        }
                        else
                        {
                            zwaMessageBean.ZTOJID = chatJid;
                        }

                        // Fixed values written to every message; ZSORT and ZDOCID start at 0 and
                        // are overwritten by the renumbering after the loop.
                        zwaMessageBean.Z_ENT = 9;//message
                        zwaMessageBean.Z_OPT = 4;//WAMessageTreasurer
                        zwaMessageBean.ZFILTEREDRECIPIENTCOUNT = 1;
                        zwaMessageBean.ZSTANZAID = amsg.key_id;
                        zwaMessageBean.ZMESSAGESTATUS = 8;
                        zwaMessageBean.ZSPOTLIGHTSTATUS = -32768;
                        zwaMessageBean.ZDATAITEMVERSION = 2;
                        zwaMessageBean.ZCHILDMESSAGESDELIVEREDCOUNT = 0;
                        zwaMessageBean.ZCHILDMESSAGESPLAYEDCOUNT = 0;
                        zwaMessageBean.ZCHILDMESSAGESREADCOUNT = 0;
                        zwaMessageBean.ZENCRETRYCOUNT = 0;
                        zwaMessageBean.ZMESSAGEERRORSTATUS = 0;
                        zwaMessageBean.ZTEXT = amsg.data;
                        zwaMessageBean.ZSORT = 0;
                        zwaMessageBean.ZDOCID = 0;

                        // Rows of type 11 or -1 are neither inserted nor counted as a chat's
                        // inserts.
                        if (amsg.media_wa_type == 11 || amsg.media_wa_type == -1)
                        {
                            continue;
                        }
                       
                       
                        // A row is imported only if it has type 0 or 5, has a media URL or MIME
                        // type, or has type 14 or 4 with a media name; for example, a type 9 row
                        // with none of these is skipped without any insert.
                        if (amsg.media_wa_type == 0 || amsg.media_wa_type == 5 || amsg.media_url != null || amsg.media_mime_type != null || ((amsg.media_wa_type == 14 || amsg.media_wa_type == 4) &&!string.IsNullOrEmpty(amsg.media_name)))
                        {
                            //fix ios bug : message is null but the table dosn't has data
                            if (amsg.media_wa_type == 0 && string.IsNullOrEmpty(amsg.data))
                            {
                                continue;
                            }

                            // VCard may be only display type but empty content
                            if (amsg.media_url == null && amsg.media_mime_type == "application/octet-stream")
                            {
                                continue;
                            }
                           
                            // The converted type decides below whether the row is handled as a
                            // contact card (type 4).
                            zwaMessageBean.ZMESSAGETYPE = convert.GetIosMediaType((int)amsg.media_wa_type);
                            zwaMessageBean.ZCHATSESSION = IOSChat.Z_PK;

                            // Rows with a URL, location types 5 and 16, and contact cards go
                            // through the media item path; all others are inserted as plain
                            // messages below.
                            if (!string.IsNullOrEmpty(amsg.media_url)||amsg.media_wa_type==5||amsg.media_wa_type==16 ||zwaMessageBean.ZMESSAGETYPE ==4)
                            {
                                // For media, the caption replaces the message text.
                                zwaMessageBean.ZTEXT = amsg.media_caption;
                                
                                ZWAMediaItemBean zwaMediaItemBean = new ZWAMediaItemBean();

                                //get thumb image local path
                                zwaMediaItemBean.ZMEDIALOCALPATH = _localMediaData.Where(t => t._id == amsg._id)
                                    ?.FirstOrDefault()
                                    ?.thumb_image;

                                //get hex media key from web,vaild when no thumb image
                                if(string.IsNullOrEmpty(zwaMediaItemBean.ZMEDIALOCALPATH) && _webWhatsAppMediaDatas!=null)
                                {
                                   String hexMediaKey= _webWhatsAppMediaDatas.Where(t => t._id == amsg._id)
                                    ?.FirstOrDefault()
                                        ?.hexMediaKey;
                                    if (hexMediaKey!=null)
                                    {
                                        // The hex text is read two digits at a time into bytes;
                                        // for example, "0aff" becomes {0x0A, 0xFF}.
                                        zwaMediaItemBean.ZMEDIAKEY = StringToByteArray(hexMediaKey);
                                    }
                                }

                                // Media messages carry a recipient count of 0 instead of the 1 set
                                // above.
                                zwaMessageBean.ZFILTEREDRECIPIENTCOUNT = 0;
                                zwaMediaItemBean.ZMEDIAURL = amsg.media_url;
                                zwaMediaItemBean.ZTITLE = amsg.media_caption;
                                // Title and author both start as the caption; type 16 later
                                // replaces the author with the size text.
                                zwaMediaItemBean.ZAUTHORNAME = amsg.media_caption;
                                //Positioning message processing
                                if (amsg.media_wa_type == 5||amsg.media_wa_type==16)
                                {
                                    zwaMediaItemBean.ZLATITUDE = (float?)amsg.latitude;
                                    zwaMediaItemBean.ZLONGITUDE = (float?)amsg.longitude;

                                    // A fresh lower-cased id names the map image, and its first
                                    // two characters become subfolders; for example, an id
                                    // starting "ab" gives Media/<chatJid>/a/b/<id>.jpg.
                                    string thumbId = GenerateUniqueId.Generate(32).ToLower();
                                    zwaMediaItemBean.ZMEDIALOCALPATH = "Media/" + chatJid + "/" + thumbId[0] + "/" + thumbId[1] + "/" + thumbId + ".jpg";
                                    zwaMediaItemBean.Z_OPT = 3;
                                    if (amsg.media_wa_type == 16)
                                    {
                                        // Type 16 additionally takes its URL date from the message
                                        // time and stores the size as text in the author field.
                                        zwaMediaItemBean.ZMEDIAURLDATE= SqliteUtil.convertAndroidTimestamp((long)amsg.timestamp);
                                        zwaMediaItemBean.ZAUTHORNAME = amsg.media_size.ToString();
                                        zwaMessageBean.ZMESSAGEINFO = 17;
                                    }


                                }
                                else
                                {
                                    // Non-location media items get zero coordinates.
                                    zwaMediaItemBean.ZLATITUDE = 0f;
                                    zwaMediaItemBean.ZLONGITUDE = 0f;
                                    
                                }

                                //The VCard information is treated separately
                                if (zwaMessageBean.ZMESSAGETYPE == 4)
                                {
                                    // A contact card carries no message text; its content goes
                                    // into the media item's vCard fields.
                                    zwaMessageBean.ZTEXT = null;
                                    if (!string.IsNullOrEmpty(amsg.data))
                                    {
                                        // Inline data is taken as the card text as it stands,
                                        // named by media_name.
                                        zwaMediaItemBean.ZVCARDSTRING = amsg.data;
                                        zwaMediaItemBean.ZVCARDNAME = amsg.media_name;
                                    }
                                    else
                                    {
                                        string vCardSeparator= "_$!<VCard-Separator>!$_";
                                        string NameSeparator = "_$!<Name-Separator>!$_";
                                        // Without inline data, the name starts from media_name and
                                        // each parsed card's formatted name is appended after the
                                        // name separator, while the raw card texts are joined with
                                        // the card separator; for example, cards A and B named Ann
                                        // and Bob give name "media_name + sep + Ann + sep + Bob"
                                        // and text "A + sep + B".
                                        if (whatsAppContactDatas != null && whatsAppContactDatas.Count > 0)
                                        {
                                            var contactList = whatsAppContactDatas.Where(t => t._id == amsg._id)
                                                ?.FirstOrDefault()
                                                ?.contactList;
                                            zwaMediaItemBean.ZVCARDNAME = amsg.media_name;
                                            if (contactList != null)
                                            {
                                                foreach (var contact in contactList)
                                                {
                                                    
                                                    // Each card is parsed only to read its formatted
                                                    // name; the stored card text is the raw string,
                                                    // unchanged.
                                                    Thought.vCards.vCard vdata = new Thought.vCards.vCard(new StringReader(contact));
                                                    
                                                    if (!string.IsNullOrEmpty(vdata.FormattedName))
                                                    {
                                                        zwaMediaItemBean.ZVCARDNAME = zwaMediaItemBean.ZVCARDNAME + NameSeparator + vdata.FormattedName;
                                                       
                                                    }
                                                    if (!string.IsNullOrEmpty(zwaMediaItemBean.ZVCARDSTRING))
                                                    {
                                                        zwaMediaItemBean.ZVCARDSTRING = zwaMediaItemBean.ZVCARDSTRING+vCardSeparator+contact;
                                                    }
                                                    else
                                                    {
                                                        zwaMediaItemBean.ZVCARDSTRING = contact;
                                                       
                                                    }

                                                }
                                            }

                                        }

                                    }

                                    
                                    //create thumbImage path
                                    string thumbId = GenerateUniqueId.Generate(32).ToLower();
                                    // This generated path replaces any thumbnail path found
                                    // earlier for the card.
                                    zwaMediaItemBean.ZMEDIALOCALPATH = "Media/" + chatJid + "/" + thumbId[0] + "/" + thumbId[1] + "/" + thumbId + ".jpg";
                                   
                                    zwaMediaItemBean.Z_ENT = 8;
                                    zwaMediaItemBean.Z_OPT = 1;
                                    zwaMessageBean.ZFLAGS = 16;


                                }
                                else
                                {
                                    // For other media, including type 5 locations, the hash and
                                    // MIME type are stored in the vCard name and string columns.
                                    zwaMediaItemBean.ZVCARDNAME = amsg.media_hash;
                                    zwaMediaItemBean.ZVCARDSTRING = amsg.media_mime_type;// type : image/jpeg
                                    zwaMediaItemBean.Z_ENT = 8;
                                    zwaMediaItemBean.Z_OPT = 3;
  
                                }

                                // Size, origin and duration are copied for every media item,
                                // whatever its type.
                                zwaMediaItemBean.ZFILESIZE = amsg.media_size;
                                zwaMediaItemBean.ZMEDIAORIGIN = amsg.origin;
                                zwaMediaItemBean.ZMOVIEDURATION = (int?)amsg.media_duration;

                                zwaMediaItemBean.ZASPECTRATIO = 0f;
                                zwaMediaItemBean.ZHACCURACY = 0f;

                                // The media item is inserted first so the message can store its
                                // key; if this insert returns -1, the message is still inserted,
                                // just without a media item reference.
                                zlastMessageId = WhatsAppOperateDbUtil.insertMsgAttachment(_iosWhatsAppPath, zwaMediaItemBean);

                                //insert successlu
                                if (zlastMessageId != -1)
                                {
                                    zwaMessageBean.ZMEDIAITEM = zlastMessageId;
                                }

                                // The same variable now takes the message key, which is what the
                                // session row later records as its last message.
                                zlastMessageId = WhatsAppOperateDbUtil.insertMessage(_iosWhatsAppPath, zwaMessageBean);

                                //insert successlu
                                if (zlastMessageId != -1)
                                {
                                    // The update carries only the item key and the new message
                                    // key, linking the item back to its message; it runs only when
                                    // the message insert succeeded.
                                    ZWAMediaItemBean updateBean = new ZWAMediaItemBean();
                                    updateBean.Z_PK = zwaMessageBean.ZMEDIAITEM ?? -1;
                                    updateBean.ZMESSAGE = zlastMessageId;

                                    WhatsAppOperateDbUtil.updateAttachment(_iosWhatsAppPath, updateBean);
                                }


                            }
                            else
                            {
                                // Plain text rows need no media item and are inserted directly.
                                zlastMessageId = WhatsAppOperateDbUtil.insertMessage(_iosWhatsAppPath, zwaMessageBean);
                            }


                        }

                    }

                    //Update history record
                    messageCounter = queryMessageByChatIdOrderByTime(IOSChat.Z_PK);

                    // Fixed flag and entity values for the session row, plus the last-insert key,
                    // the renumbered count, and the date and text of the last Android row read.
                    ZWChatSessionBean zwChatSessionBean = new ZWChatSessionBean();
                    zwChatSessionBean.ZCONTACTJID = chatJid;
                    zwChatSessionBean.ZFLAGS = 1296;
                    zwChatSessionBean.Z_ENT = 4;
                    zwChatSessionBean.Z_OPT = 12;
                    zwChatSessionBean.ZLASTMESSAGE = zlastMessageId;
                    zwChatSessionBean.ZMESSAGECOUNTER = messageCounter;
                    zwChatSessionBean.ZLASTMESSAGEDATE = lastMessageBean.ZMESSAGEDATE;
                    zwChatSessionBean.ZLASTMESSAGETEXT = lastMessageBean.ZTEXT;

                    WhatsAppOperateDbUtil.updateChatSession(_iosWhatsAppPath, zwChatSessionBean);



                }

            }

        }

        private byte[] StringToByteArray(String hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Query message list, and update the sort order of the messages by time
        /// </summary>
        /// <param name="chatSession"> Session ID</param>
        /// <returns></returns>
         private int queryMessageByChatIdOrderByTime(int chatSession)
        {
            // Reads every message key of the session in ascending date order, including rows that
            // existed before this import.
            string qurey = $"SELECT Z_PK FROM ZWAMESSAGE WHERE ZCHATSESSION={chatSession} ORDER BY ZMESSAGEDATE ASC";

            List<int> Z_PK = new List<int>();
            SqliteUtil.qurey(_iosWhatsAppPath, qurey, (dr) =>
            {
                while (dr.Read())
                {
                    Z_PK.Add(Convert.ToInt32(GetIntNotNull(dr["Z_PK"])));
                }

            });

            // Numbering is 1-based and written to both ZSORT and ZDOCID; for example, keys 40, 12,
            // 41 in date order get 1, 2, 3 and the method returns 3, while an empty session
            // returns 0.
            int sortOrder = 0;
            foreach (var pk in Z_PK)
            {
                sortOrder++;
                ZWAMessageBean zwaMessageBean = new ZWAMessageBean();
                zwaMessageBean.Z_PK = pk;
                zwaMessageBean.ZSORT = sortOrder;
                zwaMessageBean.ZDOCID =sortOrder;
                WhatsAppOperateDbUtil.updateMessageSortOrderByTime(_iosWhatsAppPath, zwaMessageBean);
            }

            return sortOrder;
                


        }


    }
}
