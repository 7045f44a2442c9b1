/*
 * Holds one location row. Latitude and longitude are nullable single-precision floats, so a value
 * such as 37.123456 keeps only about five decimal places.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class ZICLOCATION
   { 
		public ZICLOCATION()
        {

        }

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZPLACEUPDATED { get; set; }
		public int? ZATTACHMENT { get; set; }
		public float? ZLATITUDE { get; set; }
		public float? ZLONGITUDE { get; set; }
		public byte[] ZPLACEMARKDATA { get; set; }
	}
}
