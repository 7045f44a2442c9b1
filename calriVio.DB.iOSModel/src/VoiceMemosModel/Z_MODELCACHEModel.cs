/*
 * Holds a single byte array column, which is null until assigned.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class Z_MODELCACHEModel
    {
        public byte[] Z_CONTENT { get;set; }
    }
}
