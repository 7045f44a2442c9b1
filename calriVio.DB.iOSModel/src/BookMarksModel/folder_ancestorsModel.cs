/*
 * Pairs a bookmark folder with one of its ancestor folders.
 */
namespace calriVio.DB.iOSModel.BookMarksModel
{
    public class folder_ancestorsModel
    {
        public long id { get; set; }
        public long folder_id { get; set; }
        public long ancestor_id { get; set; }
    }
}
