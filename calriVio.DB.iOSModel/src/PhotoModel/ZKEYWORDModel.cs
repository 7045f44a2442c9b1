/*
 * Holds one keyword row with title, UUID and shortcut strings. The class is named ZKEYWORDModel
 * even though its file name differs.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZKEYWORDModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public string ZTITLE { get; set; }

        public string ZUUID { get; set; }

        public string ZSHORTCUT { get; set; }
    }
}
