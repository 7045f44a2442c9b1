/*
 * Has the same shape as the NoteModel Z_METADATAModel but is a separate class in this namespace.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class Z_METADATAModel
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
