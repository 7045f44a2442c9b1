/*
 * A file chosen for import, with the media kind the user picked for it (0 or less: decided by the
 * category it was added to).
 */
namespace calriVio.Core.iPhoneData.Transfer.Entity
{
    public class TrackImportEntity
    {
        public string FilePath { get; set; } = "";
        public int MediaTypeInt { get; set; }
    }
}
