using System.IO;
using calriVio.DB.iOSDbManage.Keys;
using calriVio.DB.WhatsApp;
// MISSING_READERS is never defined: its blocks name reader classes that no part declares
// (here iOSLine, the reader of the Line database).
#if MISSING_READERS
using calriVio.DB.Line;
#endif
using calriVio.DB.Viber;

namespace calriVio.DB.iOSDbManage
{
    /// <summary>
    /// Opens the app databases of one backup folder on demand and caches each one, so later reads
    /// of the same property return the same instance.
    /// </summary>
    public partial class iOSDbFactory
    {
        #region field

        private iOSWhatsAppCallDb _whatsappCall;
        private iOSWhatsAppContactDb _whatsappContact;
        private iOSWhatsAppStickerDb _whatsappSticker;
#if MISSING_READERS
        private iOSLine _iOSLine;
#endif
        private iOSViber _iOSViber;

        #endregion

        #region property

        public iOSWhatsAppContactDb WhatsAppContact
        {
            get
            {
                if (this._whatsappContact != null)
                {
                    return this._whatsappContact;
                }
                string dbName = BackupDataKey.WHATSAPP_CONTACT_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappContact = new iOSWhatsAppContactDb(dbPath);
                return this._whatsappContact;
            }
        }

        public iOSWhatsAppStickerDb WhatsAppSticker
        {
            get
            {
                if (this._whatsappSticker != null)
                {
                    return this._whatsappSticker;
                }
                string dbName = BackupDataKey.WHATSAPP_STICKER_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappSticker = new iOSWhatsAppStickerDb(dbPath);
                return this._whatsappSticker;
            }
        }

        public iOSWhatsAppCallDb WhatsAppCall
        {
            get
            {
                if (this._whatsappCall != null)
                {
                    return this._whatsappCall;
                }
                string dbName = BackupDataKey.WHATSAPP_CALL_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappCall = new iOSWhatsAppCallDb(dbPath);
                return this._whatsappCall;
            }
        }

#if MISSING_READERS
        public iOSLine iOSLine
        {
            get
            {
                if (this._iOSLine != null)
                {
                    return this._iOSLine;
                }
                // Line_DB_NAME_Dic must already hold an entry keyed by this exact backup path.
                // Otherwise the indexer throws KeyNotFoundException.
                string dbName = BackupDataKey.Line_DB_NAME_Dic[_backupPath];
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._iOSLine = new iOSLine(dbPath);
                return this._iOSLine;
            }
        }

#endif

        public iOSViber iOSViber
        {
            get
            {
                if (this._iOSViber != null)
                {
                    return this._iOSViber;
                }
                string dbName = BackupDataKey.Viber_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._iOSViber = new iOSViber(dbPath);
                return this._iOSViber;
            }
        }
        
        #endregion
    }
}
