/*
 * Holds one transaction row. Author, bundle id, context name and process id each appear twice:
 * once as a string and once as a nullable int with a TS suffix. The class does not tie each pair
 * together, and ZTIMESTAMP is a single-precision float.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ATRANSACTION
   {
        public ATRANSACTION()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZAUTHORTS { get; set; }
		public int? ZBUNDLEIDTS { get; set; }
		public int? ZCONTEXTNAMETS { get; set; }
		public int? ZPROCESSIDTS { get; set; }
		public float? ZTIMESTAMP { get; set; }
		public string ZAUTHOR { get; set; }
		public string ZBUNDLEID { get; set; }
		public string ZCONTEXTNAME { get; set; }
		public string ZPROCESSID { get; set; }
		public byte[] ZQUERYGEN { get; set; }
	}
}
