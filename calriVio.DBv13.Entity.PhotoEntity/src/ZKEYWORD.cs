/*
 * Maps one keyword row with its title, shortcut and identifier text alongside the key columns.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZKEYWORD
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZTITLE { get; set; }
        public string ZSHORTCUT { get; set; }
        public string ZUUID { get; set; }
    }
}
