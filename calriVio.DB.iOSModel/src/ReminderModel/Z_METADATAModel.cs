/*
 * Holds one row: a non-nullable Z_VERSION, the Z_UUID text, and the Z_PLIST column as raw,
 * unparsed bytes.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class Z_METADATAModel
    {
        //Z version
        public int Z_VERSION { get; set; }
        //Z uuid
        public string Z_UUID { get; set; }
        //Zplist
        public byte[] Z_PLIST { get; set; }
    }
}
