/*
 * Has the same single-column shape as the NoteModel Z_MODELCACHEModel, with Z_CONTENT as raw
 * bytes.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class Z_MODELCACHEModel
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
