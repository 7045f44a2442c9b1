using System.Collections.Generic;
using calriVio.DB.iOSModel.VoiceMemosModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's voice memo recordings, local and iCloud.
    /// </summary>
    public interface IVoiceMemos : IDBBase
    {
        List<ZRECORDINGModel> GetCloudZRECORD();

        List<ZRECORDINGModel> GetZRECORD();
    }
}
