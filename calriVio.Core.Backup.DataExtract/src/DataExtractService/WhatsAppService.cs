/*
 * Holds a WhatsApp database and a manifest delegate, but QueryDataBaseData reads neither and
 * returns default(T) for every T: null for reference types and zero for numeric types.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.DB.iOSModel;
using calriVio.DB.WhatsApp;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class WhatsAppService
    {
        private readonly iOSWhatsAppDb whatsApp;
        private List<ManifestDataModel> ManifestDatas;
        Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        /// <summary>
        /// Both arguments are only stored, and neither is checked for null.
        /// </summary>
        public WhatsAppService(iOSWhatsAppDb whatsApp, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest)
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
