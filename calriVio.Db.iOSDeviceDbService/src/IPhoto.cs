using System.Collections.Generic;
using calriVio.DB.iOSModel.PhotoModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's Photos.sqlite: assets, their extra attributes, albums and the joins
    /// between them.
    /// </summary>
    public interface IPhoto : IDBBase
    {
        List<ZADDITIONALASSETATTRIBUTESModel> GetZASSETATTRIBUTES();

        List<ZASSETModel> GetZASSETS();

        List<ZGENERICALBUMModel> GetZGENERICALBUMS();

        List<Z_ALBUMLISTSModel> GetZ_ALBUMLISTS();

        List<Z_ASSETSModel> GetZ_Assets();
    }
}
