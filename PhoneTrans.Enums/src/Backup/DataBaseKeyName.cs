/*
 * Gives the file names under which a device backup stores the databases and property lists for
 * messages, Safari history, notes, call history, contacts, bookmarks, calendar, voicemail, photos,
 * voice memos, WhatsApp, Line, Viber, accounts, preferences, Wi-Fi, books and alarms. Each is a
 * const, so its text is compiled into every caller and a change needs those callers rebuilt. All
 * values but one are 40 lowercase hexadecimal characters and must be matched exactly.
 */
namespace PhoneTrans.Enums.Backup
{
    public static class DataBaseKeyName
    {
        public const string MESSAGE_DB_NAME = "3d0d7e5fb2ce288813306e4d4636395e047a3d28";

        /// <summary>
        /// Several kinds have more than one entry, each with a distinct value. Examples are this
        /// one and SAFARIHISTORY_DB_NAME, the old and new call history and note names, and the
        /// photo, voice memo and alarm pairs.
        /// </summary>
        public const string SAFARIHISTORY_13_DB_NAME = "1a0e7afc19d307da602ccdcece51af33afe92c53";

        public const string SAFARIHISTORY_DB_NAME = "e74113c185fd8297e140cfcf9c99436c5cc06b57";

        public const string SAFARIHISTORY_PLIST_NAME = "ed50eadf14505ef0b433e0c4a380526ad6656d3a";

        public const string SAFARIHISTORY_LOW_PLIST_NAME = "1d6740792a2b845f4c1e6220c43906d7f0afe8ab";

        public const string NOTE_DB_NAME = "ca3bc056d4da0bbf88b5fb3be254f3b7147e639c";

        public const string NEW_Note_DB_NAME = "4f98687d8ab0d6d1a371110e6b7300f6e465bef2";

        public const string OLD_CALLHISTORY_DB_NAME = "2b2b0084a1bc3a5ac8c27afdf14afb42c61a19ca";

        public const string NEW_CALLHISTORY_DB_NAME = "5a4935c78a5255723f707230a451d79c540d2741";

        public const string CONTACT_DB_NAME = "31bb7ba8914766d4ba40d6dfb6113c8b614be442";

        public const string CONTACT_HEADER_DB_NAME = "cd6702cea29fe89cf280a76794405adb17f9a0ee";

        public const string BOOKMARK_DB_NAME = "d1f062e2da26192a6625d968274bfda8d07821e4";

        public const string CALENDAR_DB_NAME = "2041457d5fe04d39d0ab481178355df6781e6858";

        public const string VOICEMAIL_DB_NAME = "992df473bbb9e132f4b3b6e4d33f72171e97bc7a";

        public const string PHOTOS_DB_NAME = "12b144c0bd44f2b3dffd9186d3f9c05b917cee25";

        public const string LowPHOTOS_DB_NAME = "bedec6d42efe57123676bfa31e98ab68b713195f";

        public const string VOICEMEMO_DB_NAME = "303e04f2a5b473c5ca2127d65365db4c3e055c05";

        public const string HIGHTVOICEMEMO_DB_NAME = "d772584b01fa324f5e88f2775869130f56a46e02";

        public const string WHATSAPP_DB_NAME = "7c7fba66680ef796b916b067077cc246adacf01d";

        public const string WHATSAPP_ORDER_DB_NAME = "1b6b187a1b60b9ae8b720c79e2c67f472bab09c0";

        /// <summary>
        /// The only entry that is a plain file name rather than 40 hex characters.
        /// </summary>
        public const string ANDROID_WHATSAPP_DB_NAME = "msgstore.db";

        public const string KVS_DB_NAME = "af0a461cff85322d0c029fedc42e7841ecbd5b9f";

        public const string ACCOUNTS3_DB_NAME = "943624fd13e27b800cc6d9ce1100c22356ee365c";

        public const string ITUNESSTORE2_DB_NAME = "9143d986a77ab8cf5878e4e9ac80627477eb6674";

        public const string PREFRENCES_PLIST_NAME = "8218978e4ab0a48035bb92653145a6be872ea858";

        public const string MOBIELGESTALT_PLIST_NAME = "13fcec800c483aa9cc21b0f0e731757ac0f2dea9";

        public const string PROBE_PLIST_NAME = "cab0fbe1d07b5a8af69c5c7488a883550d95fb05";

        public const string ACCOUNTSEXIST_PLIST_NAME = "b9bbf00a7585f7118bb06be0ce521fe3be3d7a76";

        public const string WIFI_PLIST_NAME = "ade0340f576ee14793c607073bd7e8e409af07a8";

        public const string OSTHERMALSTATUS_PLIST_NAME = "b5b73da26a6d2e9b8d702a31478ce35802e8985d";

        public const string Viber_DB_NAME = "83b9310399a905c7781f95580174f321cd18fd97";

        public const string Line_DB_NAME = "179e739eea0b294bd3aef1d806245e8a8a2e2bf3";

        /// <summary>
        /// Line has five entries, the base name and A to D, each a distinct file.
        /// </summary>
        public const string Line_DB_NAME_A = "cc4b5419ad710c59306b578978a704106bc82ce5";

        public const string Line_DB_NAME_B = "4dade48c70a842a5d7d63d2aecf6a42305bd6193";

        public const string Line_DB_NAME_C = "363966cdf153f3c96c12f742f5e414805bff6cbc";

        public const string Line_DB_NAME_D = "3b75d99cd32f8aa3bdfa9f8936b84295ae265f80";

        /// <summary>
        /// A separate temporary call history file and a call history property list sit beside the
        /// two call history database names.
        /// </summary>
        public const string CALLHISTORY_TEMP_DB_NAME = "81b7fe4b60b1d80e04b158a642b68803d982987d";

        public const string CALLHISTORY_PLIST_NAME = "a3388bc3048d99c38f0f6c485177ebcc64de0514";

        public const string IBOOKS_DB_NAME = "1fa8656eab4eef2f4f6388aea16cc5389bb78123";

        /// <summary>
        /// Holds the same value as IBOOKS_DB_NAME, so both names select the same file.
        /// </summary>
        public const string NEW_IBOOKS_DB_NAME = "1fa8656eab4eef2f4f6388aea16cc5389bb78123";

        public const string ALARM_PLIST_NAME = "cc723e4537a6d5120fb720dda7dd18b10f3f4a97";

        public const string ALARM_OLD_LIST_NAME = "f30d6ef41c65177e0d949cbbefa7e114bb39a212";
    }
}
