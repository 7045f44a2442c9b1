/*
 * Holds one row with a required long Z_ENT, the Z_NAME text, and nullable Z_SUPER and Z_MAX that
 * read null when empty.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class Z_PRIMARYKEYModel
    {
        //Z_ENT
        public long Z_ENT { get; set; }
        //Z_Name
        public string Z_NAME { get; set; }
        //Z_SUPER
        public long? Z_SUPER { get; set; }
        //Z_MAX
        public long? Z_MAX { get; set; }
    }
}
