/*
 * Device row with an identifier and a name, plus nullable numeric ZSHARINGEXTENSIONDEVICE and
 * ZPERSON columns.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICDDEVICE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSHARINGEXTENSIONDEVICE { get; set; }
        public long? ZPERSON { get; set; }
        public string ZIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
    }
}
