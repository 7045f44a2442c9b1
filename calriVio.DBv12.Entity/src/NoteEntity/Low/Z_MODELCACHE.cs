/*
 * Same as the New Z_MODELCACHE: one raw blob column, with no key declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class Z_MODELCACHE {
        public byte[] Z_CONTENT { get; set; }
    }
}
