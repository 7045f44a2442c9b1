using calriVio.DB.WhatsApp.Entity;
using calriVio.DB.WhatsApp.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using LogLib;
#if MISSING_SQLITEDAO
using SqliteDAO.DeviceData;
#endif

namespace calriVio.DB.WhatsApp
{
    /// <summary>
    /// Reads and writes the chat tables of one database file. Each insert method returns the key of
    /// an existing matching row, or inserts the row and returns the new key.
    /// </summary>
    public class iOSWhatsAppDb : DbContext
    {
#if MISSING_SQLITEDAO
        private WhatsAppDataDAL whatsAppDataDAL;
#endif
        private List<ZWAMESSAGEDATAITEM> wAMESSAGEDATAITEMs;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbPath"></param>
        public iOSWhatsAppDb(string dbPath) : base(dbPath, true)
        {
#if MISSING_SQLITEDAO
            // Manifest reads and writes are handed to this helper, which is built with a fixed
            // version.
            whatsAppDataDAL = new WhatsAppDataDAL(Version.Parse("10.0"));
#endif
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<ZWACHATSESSION> GetZWACHATSESSIONs()
        {
            // Date columns are cast to DOUBLE so they load into the entity's numeric fields,
            // whatever storage class the row holds.
            return Db.Queryable<ZWACHATSESSION>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZARCHIVED,\r\n\tZCONTACTABID,\r\n\tZFLAGS,\r\n\tZHIDDEN,\r\n\tZIDENTITYVERIFICATIONEPOCH,\r\n\tZIDENTITYVERIFICATIONSTATE,\r\n\tZMESSAGECOUNTER,\r\n\tZREMOVED,\r\n\tZSESSIONTYPE,\r\n\tZSPOTLIGHTSTATUS,\r\n\tZUNREADCOUNT,\r\n\tZGROUPINFO,\r\n\tZLASTMESSAGE,\r\n\tZPROPERTIES,\r\n\tCAST(ZLASTMESSAGEDATE AS DOUBLE) AS ZLASTMESSAGEDATE,\r\n\tCAST(ZLOCATIONSHARINGENDDATE AS DOUBLE) AS ZLOCATIONSHARINGENDDATE,\r\n\tZCONTACTIDENTIFIER,\r\n\tZCONTACTJID,\r\n\tZETAG,\r\n\tZLASTMESSAGETEXT,\r\n\tZPARTNERNAME,\r\n\tZSAVEDINPUT").ToList();
        }
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="ZCONTACTJID"></param>
        /// <returns></returns>
        public ZWACHATSESSION GetZWACHATSESSION(string ZCONTACTJID)
        {
            // First returns null when no session has this JID; the insert methods rely on that
            // null to decide whether to insert.
            return Db.Queryable<ZWACHATSESSION>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZARCHIVED,\r\n\tZCONTACTABID,\r\n\tZFLAGS,\r\n\tZHIDDEN,\r\n\tZIDENTITYVERIFICATIONEPOCH,\r\n\tZIDENTITYVERIFICATIONSTATE,\r\n\tZMESSAGECOUNTER,\r\n\tZREMOVED,\r\n\tZSESSIONTYPE,\r\n\tZSPOTLIGHTSTATUS,\r\n\tZUNREADCOUNT,\r\n\tZGROUPINFO,\r\n\tZLASTMESSAGE,\r\n\tZPROPERTIES,\r\n\tCAST(ZLASTMESSAGEDATE AS DOUBLE) AS ZLASTMESSAGEDATE,\r\n\tCAST(ZLOCATIONSHARINGENDDATE AS DOUBLE) AS ZLOCATIONSHARINGENDDATE,\r\n\tZCONTACTIDENTIFIER,\r\n\tZCONTACTJID,\r\n\tZETAG,\r\n\tZLASTMESSAGETEXT,\r\n\tZPARTNERNAME,\r\n\tZSAVEDINPUT")
                .Where(it => it.ZCONTACTJID.Equals(ZCONTACTJID))
                .First();
        }
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="MediaitemId"></param>
        /// <returns></returns>
        public ZWAMEDIAITEM GetZWAMEDIAITEM(Int64 MediaitemId)
        {
            // Looks a media row up by its own key; the lookup by message is below.
            return Db.Queryable<ZWAMEDIAITEM>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCLOUDSTATUS,\r\n\tZFILESIZE,\r\n\tZMEDIAORIGIN,\r\n\tZMOVIEDURATION,\r\n\tZMESSAGE,\r\n\tZASPECTRATIO,\r\n\tZHACCURACY,\r\n\tZLATITUDE,\r\n\tZLONGITUDE,\r\n\tCAST(ZMEDIAURLDATE AS DOUBLE) AS ZMEDIAURLDATE,\r\n\tZAUTHORNAME,\r\n\tZCOLLECTIONNAME,\r\n\tZMEDIALOCALPATH,\r\n\tZMEDIAURL,\r\n\tZTHUMBNAILLOCALPATH,\r\n\tZTITLE,\r\n\tZVCARDNAME,\r\n\tZVCARDSTRING,\r\n\tZXMPPTHUMBPATH,\r\n\tZMEDIAKEY,\r\n\tZMETADATA")
                .Where(it => it.Z_PK.Equals(MediaitemId))
                .First();
        }
        public ZWAMEDIAITEM GetZWAMEDIAITEMByMessageID(Int64 MessageId)
        {
            return Db.Queryable<ZWAMEDIAITEM>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCLOUDSTATUS,\r\n\tZFILESIZE,\r\n\tZMEDIAORIGIN,\r\n\tZMOVIEDURATION,\r\n\tZMESSAGE,\r\n\tZASPECTRATIO,\r\n\tZHACCURACY,\r\n\tZLATITUDE,\r\n\tZLONGITUDE,\r\n\tCAST(ZMEDIAURLDATE AS DOUBLE) AS ZMEDIAURLDATE,\r\n\tZAUTHORNAME,\r\n\tZCOLLECTIONNAME,\r\n\tZMEDIALOCALPATH,\r\n\tZMEDIAURL,\r\n\tZTHUMBNAILLOCALPATH,\r\n\tZTITLE,\r\n\tZVCARDNAME,\r\n\tZVCARDSTRING,\r\n\tZXMPPTHUMBPATH,\r\n\tZMEDIAKEY,\r\n\tZMETADATA")
                .Where(it => it.ZMESSAGE.Equals(MessageId))
                .First();
        }
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="ZCHATSESSION"></param>
        /// <returns></returns>
        public ZWAGROUPINFO GetZWAGROUPINFO(Int64 ZCHATSESSION)
        {
            // If several group rows share a session, only the first is returned.
            return Db.Queryable<ZWAGROUPINFO>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZSTATE,\r\n\tZCHATSESSION,\r\n\tZLASTMESSAGEOWNER,\r\n\tCAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,\r\n\tCAST(ZSUBJECTTIMESTAMP AS DOUBLE) AS ZSUBJECTTIMESTAMP,\r\n\tZCREATORJID,\r\n\tZOWNERJID,\r\n\tZPICTUREID,\r\n\tZPICTUREPATH,\r\n\tZSOURCEJID,\r\n\tZSUBJECTOWNERJID")
                .Where(it => it.ZCHATSESSION.Equals(ZCHATSESSION))
                .First();
        }

        public void CloseDb()
        {

        }

        public ZWAGROUPINFO GetZWAGROUPINFO(Int64 ZCHATSESSION, string ZCREATORJID)
        {
            return Db.Queryable<ZWAGROUPINFO>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZSTATE,\r\n\tZCHATSESSION,\r\n\tZLASTMESSAGEOWNER,\r\n\tCAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,\r\n\tCAST(ZSUBJECTTIMESTAMP AS DOUBLE) AS ZSUBJECTTIMESTAMP,\r\n\tZCREATORJID,\r\n\tZOWNERJID,\r\n\tZPICTUREID,\r\n\tZPICTUREPATH,\r\n\tZSOURCEJID,\r\n\tZSUBJECTOWNERJID")
                .Where(it => it.ZCHATSESSION.Equals(ZCHATSESSION) && it.ZCREATORJID.Equals(ZCREATORJID))
                .First();
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<ZWAMESSAGE> GetZWAMESSAGEs(Int64 ZCHATSESSION)
        {
            // Returns every message in the session, in no set order.
            return Db.Queryable<ZWAMESSAGE>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCHILDMESSAGESDELIVEREDCOUNT,\r\n\tZCHILDMESSAGESPLAYEDCOUNT,\r\n\tZCHILDMESSAGESREADCOUNT,\r\n\tZDATAITEMVERSION,\r\n\tZDOCID,\r\n\tZENCRETRYCOUNT,\r\n\tZFILTEREDRECIPIENTCOUNT,\r\n\tZFLAGS,\r\n\tZGROUPEVENTTYPE,\r\n\tZISFROMME,\r\n\tZMESSAGEERRORSTATUS,\r\n\tZMESSAGESTATUS,\r\n\tZMESSAGETYPE,\r\n\tZSORT,\r\n\tZSPOTLIGHTSTATUS,\r\n\tZSTARRED,\r\n\tZCHATSESSION,\r\n\tZGROUPMEMBER,\r\n\tZLASTSESSION,\r\n\tZMEDIAITEM,\r\n\tZMESSAGEINFO,\r\n\tZPARENTMESSAGE,\r\n\tCAST(ZMESSAGEDATE AS DOUBLE) AS ZMESSAGEDATE,\r\n\tCAST(ZSENTDATE AS DOUBLE) AS ZSENTDATE,\r\n\tZFROMJID,\r\n\tZMEDIASECTIONID,\r\n\tZPHASH,\r\n\tZPUSHNAME,\r\n\tZSTANZAID,\r\n\tZTEXT,\r\n\tZTOJID")
                .Where(it => it.ZCHATSESSION.Equals(ZCHATSESSION))
                .ToList();
        }

        public List<ZWAMESSAGE> GetZWAMESSAGEs(string ZSTANZAID)
        {
            return Db.Queryable<ZWAMESSAGE>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCHILDMESSAGESDELIVEREDCOUNT,\r\n\tZCHILDMESSAGESPLAYEDCOUNT,\r\n\tZCHILDMESSAGESREADCOUNT,\r\n\tZDATAITEMVERSION,\r\n\tZDOCID,\r\n\tZENCRETRYCOUNT,\r\n\tZFILTEREDRECIPIENTCOUNT,\r\n\tZFLAGS,\r\n\tZGROUPEVENTTYPE,\r\n\tZISFROMME,\r\n\tZMESSAGEERRORSTATUS,\r\n\tZMESSAGESTATUS,\r\n\tZMESSAGETYPE,\r\n\tZSORT,\r\n\tZSPOTLIGHTSTATUS,\r\n\tZSTARRED,\r\n\tZCHATSESSION,\r\n\tZGROUPMEMBER,\r\n\tZLASTSESSION,\r\n\tZMEDIAITEM,\r\n\tZMESSAGEINFO,\r\n\tZPARENTMESSAGE,\r\n\tCAST(ZMESSAGEDATE AS DOUBLE) AS ZMESSAGEDATE,\r\n\tCAST(ZSENTDATE AS DOUBLE) AS ZSENTDATE,\r\n\tZFROMJID,\r\n\tZMEDIASECTIONID,\r\n\tZPHASH,\r\n\tZPUSHNAME,\r\n\tZSTANZAID,\r\n\tZTEXT,\r\n\tZTOJID")
                .Where(it => it.ZSTANZAID.Equals(ZSTANZAID))
                .ToList();
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="ZCHATSESSION"></param>
        /// <returns></returns>
        public List<ZWAGROUPMEMBER> GetZWAGROUPMEMBERs(Int64 ZCHATSESSION)
        {
            // All columns are loaded here, unlike the lookups with explicit casts.
            return Db.Queryable<ZWAGROUPMEMBER>()
                .Where(it => it.ZCHATSESSION.Equals(ZCHATSESSION))
                .ToList();
        }
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="ZCHATSESSION"></param>
        /// <param name="ZMEMBERJID"></param>
        /// <returns></returns>
        public ZWAGROUPMEMBER GetZWAGROUPMEMBER(Int64 ZCHATSESSION, string ZMEMBERJID)
        {
            return Db.Queryable<ZWAGROUPMEMBER>()
                .Where(it => it.ZCHATSESSION.Equals(ZCHATSESSION) && it.ZMEMBERJID.Equals(ZMEMBERJID))
                .First();
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="ZGROUPJID"></param>
        /// <returns></returns>
        public List<ZWAGROUPMEMBERSCHANGE> GetZWAGROUPMEMBERSCHANGEs(string ZGROUPJID)
        {
            // The change date is cast for the same reason as the other date columns.
            return Db.Queryable<ZWAGROUPMEMBERSCHANGE>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCHANGETYPE,\r\n\tCAST(ZCHANGEDATE AS DOUBLE) AS ZCHANGEDATE,\r\n\tZGROUPJID,\r\n\tZMEMBERJIDS,\r\n\tZPHASHBEFORECHANGE")
                .Where(it => it.ZGROUPJID.Equals(ZGROUPJID))
                .ToList();
        }
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="ZGROUPJID"></param>
        /// <param name="ZMEMBERJIDS"></param>
        /// <returns></returns>
        public ZWAGROUPMEMBERSCHANGE GetZWAGROUPMEMBERSCHANGE(string ZGROUPJID, string ZMEMBERJIDS)
        {
            return Db.Queryable<ZWAGROUPMEMBERSCHANGE>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZCHANGETYPE,\r\n\tCAST(ZCHANGEDATE AS DOUBLE) AS ZCHANGEDATE,\r\n\tZGROUPJID,\r\n\tZMEMBERJIDS,\r\n\tZPHASHBEFORECHANGE")
                .Where(it => it.ZGROUPJID.Equals(ZGROUPJID) && it.ZMEMBERJIDS.Equals(ZMEMBERJIDS))
                .First();
        }

        /// <summary>
        /// Reads every chat session with its group details, its members and its messages in
        /// ZMESSAGEDATE order; a message whose ZMEDIAITEM is set carries that media row's paths,
        /// caption, card name and duration.
        /// </summary>
        public List<ChatSessionModel> GetChatSessionList()
        {
            return GetZWACHATSESSIONs().Select(session =>
            {
                ZWAGROUPINFO groupInfo = GetZWAGROUPINFO(session.Z_PK);
                return new ChatSessionModel()
                {
                    ZPK = session.Z_PK,
                    SessionType = session.ZSESSIONTYPE ?? 0,
                    LastMsgId = session.ZLASTMESSAGE ?? 0,
                    LastMessageDate = (decimal)(session.ZLASTMESSAGEDATE ?? 0),
                    ContactJid = session.ZCONTACTJID,
                    ChatName = session.ZPARTNERNAME,
                    Groupinfo = groupInfo == null ? null : new GroupInfoModel()
                    {
                        ZPK = groupInfo.Z_PK,
                        ChatSession = session.Z_PK,
                        CreateGroupJid = groupInfo.ZCREATORJID,
                        PicturePath = groupInfo.ZPICTUREPATH
                    },
                    GroupmemberlList = GetZWAGROUPMEMBERs(session.Z_PK).Select(member => new GroupMemberModel()
                    {
                        ZPK = member.Z_PK,
                        IsAdmin = member.ZISADMIN ?? 0,
                        ChatSession = session.Z_PK,
                        ContactName = member.ZCONTACTNAME,
                        MemberJid = member.ZMEMBERJID
                    }).ToList(),
                    MsgModelList = GetZWAMESSAGEs(session.Z_PK).OrderBy(message => message.ZMESSAGEDATE ?? 0).Select(ToMessageModel).ToList()
                };
            }).ToList();
        }

        private WAMessageModel ToMessageModel(ZWAMESSAGE message)
        {
            WAMessageModel model = new WAMessageModel()
            {
                ZPK = message.Z_PK,
                MsgType = message.ZMESSAGETYPE ?? 0,
                GroupEventType = message.ZGROUPEVENTTYPE ?? 0,
                ChatSession = message.ZCHATSESSION ?? 0,
                IsFromMe = message.ZISFROMME ?? 0,
                AttachmentItem = message.ZMEDIAITEM ?? 0,
                MsgDate = message.ZMESSAGEDATE ?? 0,
                FromJID = message.ZFROMJID,
                StanzaID = message.ZSTANZAID,
                MsgText = message.ZTEXT,
                GroupMemberID = message.ZGROUPMEMBER ?? 0
            };
            ZWAMEDIAITEM media = model.AttachmentItem == 0 ? null : GetZWAMEDIAITEM(model.AttachmentItem);
            if (media != null)
            {
                model.MsgAttachMedia.AttachZpk = media.Z_PK;
                model.MsgAttachMedia.AttachFileSize = media.ZFILESIZE ?? 0;
                model.MsgAttachMedia.AttachDevicePath = media.ZMEDIALOCALPATH;
                model.MsgAttachMedia.AttachThumbDevicePath = media.ZTHUMBNAILLOCALPATH;
                model.MsgAttachMedia.AttachRemark = media.ZTITLE;
                model.MsgAttachMedia.AttachVcardName = media.ZVCARDNAME;
                model.MsgAttachMedia.Duration = media.ZMOVIEDURATION ?? 0;
            }
            return model;
        }

        /// <summary>
        /// Renumbers ZSORT for one session as 1, 2, 3… in ascending ZMESSAGEDATE order and returns
        /// the Z_PK of the last message in that order. sortCounter receives the next free sort
        /// value, which is one past the last number given out. Any exception is only logged, so the
        /// caller still gets lastZpk (possibly 0) and sortCounter keeps the value it came in with.
        /// </summary>
        public Int64 SortMessages(Int64 chatsessionZPK, ref Int64 sortCounter)
        {
            Int64 lastZpk = 0;
            try
            {
                var items = Db.Queryable<ZWAMESSAGE>().Where(it => it.ZCHATSESSION.Equals(chatsessionZPK)).OrderBy(it => it.ZMESSAGEDATE, SqlSugar.OrderByType.Asc).ToList();
                Int64 sortMax = 1;
                if (items != null && items.Count > 0)
                {
                    LogMessager.WriteInfo(string.Format("Update Sorts Count:{0}", items.Count));
                    List<Dictionary<string, object>> updateSortMetadata = new List<Dictionary<string, object>>();
                    foreach (ZWAMESSAGE item in items)
                    {
                        Dictionary<string, object> updateSortMetadata1 = new Dictionary<string, object>();
                        updateSortMetadata1.Add("Z_PK", item.Z_PK);
                        updateSortMetadata1.Add("ZSORT", sortMax++);
                        updateSortMetadata.Add(updateSortMetadata1);
                        lastZpk = item.Z_PK;
                    }
                    // All rows are written in one batch update, matched on Z_PK, after every sort
                    // value has been assigned.
                    Db.Updateable(updateSortMetadata).AS("ZWAMESSAGE").WhereColumns("Z_PK").ExecuteCommand();
                }
                // With three messages the loop hands out 1, 2 and 3 and leaves sortMax at 4, so 4
                // is stored. An empty session stores 1.
                sortCounter = sortMax;
            }
            catch (Exception e)
            {
                LogMessager.WriteWarn(string.Format("SortMessages error {0}", e));
            }
            return lastZpk;
        }

        /// <summary>
        /// Insert会话
        /// </summary>
        public Int64 InsertWACHATSESSION(ZWACHATSESSION wACHATSESSION)
        {
            // A session is matched on ZCONTACTJID alone. When it exists, its key is returned and
            // the incoming values are discarded.
            ZWACHATSESSION chatSession = GetZWACHATSESSION(wACHATSESSION.ZCONTACTJID);
            return chatSession == null ? Db.Insertable(wACHATSESSION).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : chatSession.Z_PK;
        }
        /// <summary>
        /// Insert群成员
        /// </summary>
        public Int64 InsertWAGROUPMEMBER(ZWAGROUPMEMBER wAGROUPMEMBER)
        {
            // A member is a duplicate when both the session and ZMEMBERJID match. A null
            // ZCHATSESSION throws on the cast.
            ZWAGROUPMEMBER groupMember = GetZWAGROUPMEMBER((Int64)wAGROUPMEMBER.ZCHATSESSION, wAGROUPMEMBER.ZMEMBERJID);
            return groupMember == null ? Db.Insertable(wAGROUPMEMBER).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : groupMember.Z_PK;
        }
        /// <summary>
        /// Insert群信息
        /// </summary>
        public Int64 InsertWAGROUPINFO(ZWAGROUPINFO wAGROUPINFO)
        {
            // A group is matched on session plus ZCREATORJID. A null ZCHATSESSION throws on
            // .Value.
            ZWAGROUPINFO groupInfo = GetZWAGROUPINFO(wAGROUPINFO.ZCHATSESSION.Value, wAGROUPINFO.ZCREATORJID);
            return groupInfo == null ? Db.Insertable(wAGROUPINFO).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : groupInfo.Z_PK;
        }
        /// <summary>
        /// Insert群修改信息
        /// </summary>
        public Int64 InsertWAGROUPMEMBERSCHANGE(ZWAGROUPMEMBERSCHANGE wAGROUPMEMBERSCHANGE)
        {
            // A change is a duplicate only when ZGROUPJID and the full ZMEMBERJIDS value both
            // match.
            ZWAGROUPMEMBERSCHANGE groupMemberChange = GetZWAGROUPMEMBERSCHANGE(wAGROUPMEMBERSCHANGE.ZGROUPJID, wAGROUPMEMBERSCHANGE.ZMEMBERJIDS);
            return groupMemberChange == null ? Db.Insertable(wAGROUPMEMBERSCHANGE).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : groupMemberChange.Z_PK;
        }
        /// <summary>
        /// Insert
        /// </summary>
        public int InsertZWAMESSAGEDATAITEM(ZWAMESSAGEDATAITEM wAMESSAGEDATAITEM)
        {
            // The data-item table is loaded once per instance and then searched in memory. Rows
            // inserted later are not added to this list, so a second insert for the same ZMESSAGE
            // in one run is not seen as a duplicate.
            if (wAMESSAGEDATAITEMs == null)
            {
                wAMESSAGEDATAITEMs = Db.Queryable<ZWAMESSAGEDATAITEM>().ToList();
            }
            var existingItem = wAMESSAGEDATAITEMs.FirstOrDefault(p => p.ZMESSAGE == wAMESSAGEDATAITEM.ZMESSAGE);
            // Unlike the other insert methods, this returns a 32-bit identity.
            return existingItem == null ? Db.Insertable(wAMESSAGEDATAITEM).IgnoreColumns(i => i.Z_PK).ExecuteReturnIdentity() : existingItem.Z_PK;
        }
        /// <summary>
        /// Insert
        /// </summary>
        public Int64 InsertWAMESSAGE(ZWAMESSAGE wAMESSAGE)
        {
            ZWAMESSAGE message = null;
            try
            {
                // A message is treated as existing when any row has the same ZSTANZAID, in any
                // session. If the lookup throws, the message is inserted anyway.
                message = GetZWAMESSAGEs(wAMESSAGE.ZSTANZAID).FirstOrDefault();
            }
            catch (Exception e)
            {
                LogMessager.WriteWarn("get exists message exception: " + e.Message);
            }
            // On a match the existing key is returned and nothing is written, so the caller gets
            // the same key whether the row is new or old.
            return message == null ? Db.Insertable(wAMESSAGE).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : message.Z_PK;
        }
        /// <summary>
        /// Insert
        /// </summary>
        public Int64 InsertWAMEDIAITEM(ZWAMEDIAITEM wAMEDIAITEM)
        {
            // Existing media is found through the message it belongs to, not through its own key.
            // A null ZMESSAGE throws on the cast.
            ZWAMEDIAITEM mediaItem = GetZWAMEDIAITEMByMessageID((Int64)wAMEDIAITEM.ZMESSAGE);
            return mediaItem == null ? Db.Insertable(wAMEDIAITEM).IgnoreColumns(i => i.Z_PK).ExecuteReturnBigIdentity() : mediaItem.Z_PK;
        }

        /// <summary>
        /// Links a message to its media row. The return value is the number of rows changed.
        /// </summary>
        public Int64 UpdateWAMESSAGE(Int64 mediaitemZPK, Int64 messageZPK)
        {
            return Db.Updateable<ZWAMESSAGE>()
                .SetColumns(it => it.ZMEDIAITEM == mediaitemZPK)
                .Where(it => it.Z_PK.Equals(messageZPK))
                .ExecuteCommand();
        }

        /// <summary>
        /// Sets the last message, the group link and the counter together. sortCounter should be
        /// the value SortMessages returned, so the counter stays one past the highest ZSORT.
        /// </summary>
        public Int64 UpdateWACHATSESSION(Int64 chatsessionZPK, Int64 messageZPK, Int64 groupInfoZPK, Int64 sortCounter)
        {
            return Db.Updateable<ZWACHATSESSION>()
                .SetColumns(it => it.ZLASTMESSAGE == messageZPK)
                .SetColumns(it => it.ZGROUPINFO == groupInfoZPK)
                .SetColumns(it => it.ZMESSAGECOUNTER == sortCounter)
                .Where(it => it.Z_PK.Equals(chatsessionZPK))
                .ExecuteCommand();
        }

        /// <summary>
        /// Same as the overload above, for sessions with no group row; ZGROUPINFO is left
        /// unchanged.
        /// </summary>
        public Int64 UpdateWACHATSESSION(Int64 chatsessionZPK, Int64 messageZPK, Int64 sortCounter)
        {
            return Db.Updateable<ZWACHATSESSION>()
                .SetColumns(it => it.ZLASTMESSAGE == messageZPK)
                .SetColumns(it => it.ZMESSAGECOUNTER == sortCounter)
                .Where(it => it.Z_PK.Equals(chatsessionZPK))
                .ExecuteCommand();
        }

        /// <summary>
        /// The dbPath argument is not read; the update runs against the database this context was
        /// opened on.
        /// </summary>
        public void SetPRIMARYKEYTABLE(string dbPath)
        {

            List<Dictionary<string, object>> updateSortMetadata;
            List<Dictionary<string, object>> updateSortMetadata1 = new List<Dictionary<string, object>>();
            // Each Z_MAX is set to the current highest Z_PK of its table. This keeps the key table
            // in step with rows added here with fresh identities, so later inserts do not reuse a
            // key. Only these five Z_NAME rows are touched, and only rows that already exist in
            // Z_PRIMARYKEY are updated.
            updateSortMetadata1.Add(new Dictionary<string, object>() { { "Z_NAME", "WAChatSession" }, { "Z_MAX", Db.Queryable<ZWACHATSESSION>().Select($@"Z_PK").Max(ip => ip.Z_PK) } });
            updateSortMetadata1.Add(new Dictionary<string, object>() { { "Z_NAME", "WAGroupInfo" }, { "Z_MAX", Db.Queryable<ZWAGROUPINFO>().Select($@"Z_PK").Max(ip => ip.Z_PK) } });
            updateSortMetadata1.Add(new Dictionary<string, object>() { { "Z_NAME", "WAGroupMember" }, { "Z_MAX", Db.Queryable<ZWAGROUPMEMBER>().Select($@"Z_PK").Max(ip => ip.Z_PK) } });
            updateSortMetadata1.Add(new Dictionary<string, object>() { { "Z_NAME", "WAMessage" }, { "Z_MAX", Db.Queryable<ZWAMESSAGE>().Select($@"Z_PK").Max(ip => ip.Z_PK) } });
            updateSortMetadata1.Add(new Dictionary<string, object>() { { "Z_NAME", "WAMediaItem" }, { "Z_MAX", Db.Queryable<ZWAMEDIAITEM>().Select($@"Z_PK").Max(ip => ip.Z_PK) } });
            updateSortMetadata = updateSortMetadata1;
            Db.Updateable(updateSortMetadata).AS("Z_PRIMARYKEY").WhereColumns("Z_NAME").ExecuteCommand();
            LogMessager.WriteInfo("====update Z_PRIMARYKEY");
        }

#if MISSING_SQLITEDAO
        public ulong GetLastLine(string dbPath)
        {
            ulong line = 0;
            // Returns the number of rows in the manifest's Files table, not a row index. It
            // returns 0 when nothing is read.
            SqliteUtil.qurey(dbPath, $@"select count(*) as line from Files", (dr) =>
                {
                    while (dr.Read())
                    {
                        line = Convert.ToUInt64(dr["line"]);
                    }
                });
            return line;
        }

        public void UpdateManifestDB(string manifestPath, string DBKey, Int64 size, byte[] hashStr)
        {
            whatsAppDataDAL.UpdateManifestDB(manifestPath, DBKey, size, hashStr);
        }
#endif

        /// <summary>
        /// Fills in the file's byte length and its SHA-1 hash for the manifest entry. When the file
        /// is missing, the outputs are 0 and an empty array. If hashing fails, the size is kept and
        /// the hash stays empty.
        /// </summary>
        public void UpdateManifestDBFile(string targetBackupPath, string dbKey, out Int64 sizeLength, out byte[] hashStr)
        {
            sizeLength = 0;
            hashStr = new byte[] { };
            string fileFullPath = Path.Combine(targetBackupPath, dbKey);
            if (File.Exists(fileFullPath))
            {
                if (File.Exists(fileFullPath))
                {
                    FileInfo info = new FileInfo(fileFullPath);
                    long size = info.Length;
                    sizeLength = size;
                    try
                    {
                        SHA1 sha1 = new SHA1CryptoServiceProvider();
                        // The file is opened with ReadWrite sharing so it can be hashed while
                        // other handles hold it open.
                        FileStream fileStream = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        // The whole file is read into one buffer before hashing, so memory use
                        // grows with the file size. The length is cast to int for the read.
                        byte[] ba = new byte[size];
                        BinaryReader r = new BinaryReader(fileStream);
                        r.Read(ba, 0, (int)size);
                        r.Close();
                        fileStream.Close();

                        hashStr = sha1.ComputeHash(ba);
                    }
                    catch (Exception ex)
                    {
                        LogMessager.WriteInfo("====Update ManifestDB File ERROR:[" + ex.Message + "]");
                    }
                }
            }
        }

#if MISSING_SQLITEDAO
        public void InsertManifestDB(string manifestPath, List<ToolsHelper.BackupTools.MBFileRecord> updateFile)
        {
            whatsAppDataDAL.InsertManifestDB(manifestPath, updateFile);
        }

        public List<ToolsHelper.BackupTools.MBFileRecord> CreateManifestMBDBObject(string manifestPath, string domainName)
        {
            return whatsAppDataDAL.CreateManifestMBDBObject(manifestPath, domainName);
        }
#endif


        /// <summary>
        /// Inside this class, Convert.ToUInt64 resolves here instead of System.Convert, so a NULL
        /// count becomes 0 rather than throwing.
        /// </summary>
        private class Convert
        {
            public static ulong ToUInt64(object value)
            {
                if (value == System.DBNull.Value) return (ulong)0;
                return System.Convert.ToUInt64(value);
            }
        }
    }
}
