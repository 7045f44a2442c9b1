/*
 * Holds fixed database file names for WhatsApp stickers, calls and contacts, plus one shared map
 * for Line database names.
 */
using System.Collections.Generic;

namespace calriVio.DB.iOSDbManage.Keys
{
    public partial class BackupDataKey
    {
        /// <summary>
        /// Whatsapp 表情贴图
        /// </summary>
        public const string WHATSAPP_STICKER_DB_NAME = "6eac32cfdd3d70d9b63aaca3a14ef15207608fe1";
        /// <summary>
        /// Whatsapp 通话记录
        /// </summary>
        public const string WHATSAPP_CALL_DB_NAME = "1b432994e958845fffe8e2f190f26d1511534088";
        /// <summary>
        /// Whatsapp通讯录
        /// </summary>        
        public const string WHATSAPP_CONTACT_DB_NAME = "b8548dc30aa1030df0ce18ef08b882cf7ab5212f";
        /// <summary>
        /// Starts empty and is filled at runtime, so indexing a key not yet added throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> Line_DB_NAME_Dic = new Dictionary<string, string>();
    }
}
