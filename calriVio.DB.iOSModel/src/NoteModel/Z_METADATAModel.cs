/*
 * Holds a Z_METADATA row: a non-nullable version, UUID text and raw Z_PLIST bytes.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class Z_METADATAModel
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
