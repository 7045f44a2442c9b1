/*
 * Holds a row's Z_CONTENT column as raw bytes; the row has no key property.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class Z_MODELCACHEModel
    {
        //Z_CONTENT
        public byte[] Z_CONTENT { get; set; }
    }
}
