/*
 * Holds one note row of the older format. Title, summary, author, guid and server id are plain
 * strings. The body and the store appear here only as the nullable ZBODY and ZSTORE numbers, and
 * the content text is carried by the ZNOTEBODY class. Creation and modification dates are nullable
 * doubles, read with no conversion.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZNOTE
   {
        public ZNOTE()
        {

        }

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZCONTAINSCJK { get; set; }
		public int? ZCONTENTTYPE { get; set; }
		public int? ZDELETEDFLAG { get; set; }
		public int? ZEXTERNALFLAGS { get; set; }
		public int? ZEXTERNALSEQUENCENUMBER { get; set; }
		public int? ZEXTERNALSERVERINTID { get; set; }
		public int? ZINTEGERID { get; set; }
		public int? ZISBOOKKEEPINGENTRY { get; set; }
		public int? ZBODY { get; set; }
		public int? ZSTORE { get; set; }
		public double? ZCREATIONDATE { get; set; }
		public double? ZMODIFICATIONDATE { get; set; }
		public string ZAUTHOR { get; set; }
		public string ZGUID { get; set; }
		public string ZSERVERID { get; set; }
		public string ZSUMMARY { get; set; }
		public string ZTITLE { get; set; }
	}
}
