/*
 * Holds one account row of the older format. It has identifier, constraints-path and name strings,
 * plus nullable numbers for the type, the default store and the choose-to-migrate flag.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZACCOUNT
   {
        public ZACCOUNT()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZDIDCHOOSETOMIGRATE { get; set; }
		public int? ZTYPE { get; set; }
		public int? ZDEFAULTSTORE { get; set; }
		public string ZACCOUNTIDENTIFIER { get; set; }
		public string ZCONSTRAINTSPATH { get; set; }
		public string ZNAME { get; set; }
	}
}
