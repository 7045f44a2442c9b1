/*
 * Holds one ATRANSACTIONSTRING row: a key, two nullable integer columns and a ZNAME text.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ATRANSACTIONSTRINGModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
