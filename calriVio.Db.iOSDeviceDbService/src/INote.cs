using System.Collections.Generic;
using calriVio.DB.iOSModel.NoteModel;
using calriVio.DB.iOSModel.NoteLowModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader of a backup's notes: the new store (ZICCLOUDSYNCINGOBJECT, ZICNOTEDATA) and the old
    /// one (ZNOTE, ZNOTEBODY). CheckHasData tells whether the old store holds any note.
    /// </summary>
    public interface INote : IDBBase
    {
        List<ZICCLOUDSYNCINGOBJECTModel> GetNoteObject();

        List<Z_PRIMARYKEYModel> GetPRIMARYKEY();

        List<ZICNOTEDATAModel> GetNOTEDATA();

        List<ZNOTEModel> GetNotes();

        List<ZNOTEBODYModel> GetNoteBodies();

        bool CheckHasData();

        long InsertZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel model);

        void UpdateZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel exist);

        long InsertZICNOTEDATA(ZICNOTEDATAModel model);

        void UpdateZ_PrimaryKey(long Name, long Value);
    }
}
