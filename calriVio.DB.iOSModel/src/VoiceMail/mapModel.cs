/*
 * Holds one row pairing account and label strings with a required ROWID.
 */
namespace calriVio.DB.iOSModel.VoiceMail
{
    public class mapModel
    {
        public long ROWID { get; set; }
        public string account { get; set; }
        public string label { get; set; }

    }
}
