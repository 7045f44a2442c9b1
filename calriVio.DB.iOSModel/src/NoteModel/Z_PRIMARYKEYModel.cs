/*
 * Holds one Z_PRIMARYKEY row. Z_ENT is non-nullable here, while Z_SUPER and Z_MAX may be null.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class Z_PRIMARYKEYModel
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
