/*
 * Holds one Z_MODELCACHE row, whose only column Z_CONTENT is kept as raw bytes.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class Z_MODELCACHEModel
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
