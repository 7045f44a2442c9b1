using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using calriVio.DB.WhatsApp;
using calriVio.Interactive.Models.ManifestModel;

namespace calriVio.Service.iTunesBackup.DataExtract.DataExtractService
{
    /// <summary>
    /// The Android WhatsApp database (msgstore.db) of a backup, with the lookup of the backup's
    /// files.
    /// </summary>
    public class AndroidWhatsAppService
    {
        private readonly AndroidWhatsAppDb whatsApp;
        private readonly Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        public AndroidWhatsAppService(AndroidWhatsAppDb whatsApp, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest)
        {
            this.whatsApp = whatsApp;
            this.getManifest = getManifest;
        }
    }
}
