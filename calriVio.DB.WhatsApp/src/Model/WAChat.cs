using System;
using System.Collections.Generic;
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// One chat carried from a source store (Android msgstore.db, a Google Drive backup, an iOS
    /// ChatStorage.sqlite) to a target store. The row it was read from stays in AndroidData /
    /// iOSData, so a target of the same kind writes that row back as it was.
    /// </summary>
    public class WAChat
    {
        public string ChatAccount { get; set; }

        public string ChatName { get; set; }

        public bool Archived { get; set; }

        public DateTime CreateTime { get; set; }

        public bool IsGroup { get; set; }

        public DateTime LastMsgDate { get; set; }

        public string LastMsgText { get; set; }

        public List<WAMessage> Messages { get; set; }

        public WAGroupInfo GroupInfo { get; set; }

        public List<WAGroupMember> GroupMembers { get; set; }

        public WAGroupMembersChange GroupMembersChange { get; set; }

        public chat_list AndroidData { get; set; }

        public jid AndroidJid { get; set; }

        public chat AndroidChat { get; set; }

        public ZWACHATSESSION iOSData { get; set; }
    }
}
