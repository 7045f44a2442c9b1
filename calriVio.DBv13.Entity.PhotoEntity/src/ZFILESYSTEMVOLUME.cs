/*
 * Maps one volume row, holding its name and two identifier strings alongside the key columns, with
 * no checks on their contents.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZFILESYSTEMVOLUME
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
        public string ZUUID { get; set; }
        public string ZVOLUMEUUIDSTRING { get; set; }
    }
}
