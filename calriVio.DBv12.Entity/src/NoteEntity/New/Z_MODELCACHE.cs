/*
 * Maps Z_MODELCACHE as one raw blob column, Z_CONTENT, with no key declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class Z_MODELCACHE {
        public byte[] Z_CONTENT { get; set; }
    }
}
