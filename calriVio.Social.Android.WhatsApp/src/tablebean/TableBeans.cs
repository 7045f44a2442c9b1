/*
 * The rows that the Android-to-iPhone import reads and writes. Each is the table class of
 * calriVio.DB.WhatsApp under the name this part uses: the iOS ChatStorage tables (ZWA*) from
 * calriVio.DB.WhatsApp.Entity, the Android msgstore.db tables (chat_list, messages,
 * group_participants) from calriVio.DB.WhatsApp.AndroidEntity. Only the columns that those classes
 * do not hold are added here.
 */
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.Social.Android.WhatsApp.tablebean
{
    public class ZWChatSessionBean : ZWACHATSESSION
    {
    }

    public class ZWAGroupInfoBean : ZWAGROUPINFO
    {
    }

    public class ZWAGroupMemberBean : ZWAGROUPMEMBER
    {
        public int ZRECENTGROUPCHAT { get; set; }
        public int ZSENDERKEYSENT { get; set; }
    }

    public class ZWAMessageBean : ZWAMESSAGE
    {
    }

    public class ZWAMediaItemBean : ZWAMEDIAITEM
    {
    }

    public class AdChatListBean : chat_list
    {
        public long last_read_ephemeral_message_table_id { get; set; }
    }

    public class AdMessagesBean : messages
    {
    }

    public class AdgroupParticipantsBean : group_participants
    {
    }
}
