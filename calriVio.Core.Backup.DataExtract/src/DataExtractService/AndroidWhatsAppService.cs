/*
 * Holds an AndroidWhatsAppDb and a manifest lookup delegate given by the caller, and exposes a
 * generic query that returns default(T), which is null for reference types, without reading either
 * of them.
 */
using calriVio.Core.Backup.DataExtract.DataExtractService;
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.DB.WhatsApp;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class AndroidWhatsAppService
    {
        private readonly AndroidWhatsAppDb whatsApp;
        private List<ManifestDataModel> ManifestDatas;
        /// <summary>
        /// Takes a filter over MBFileRecord entries and returns the matching manifest data; it is
        /// only stored in this class.
        /// </summary>
        private Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        public AndroidWhatsAppService(AndroidWhatsAppDb whatsApp, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest)
        {
            this.whatsApp = whatsApp;
            this.getManifest = getManifest;
        }

        public T QueryDataBaseData<T>()
        {
            return default(T);
        }
    }
}
