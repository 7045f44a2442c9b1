/*
 * Holds one row of the ZDELETEDVIBERMESSAGE table: the Z_PK key plus Z_ENT, Z_OPT and ZMESSAGE.
 * All four are integers, and the last three are nullable.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZDELETEDVIBERMESSAGE", PkField = "Z_PK")]
    public class ZDELETEDVIBERMESSAGE
    {
        public ZDELETEDVIBERMESSAGE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZMESSAGE is a bare int? with no object reference behind it.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZMESSAGE")]
        public int? ZMESSAGE { get; set; }
    }
}
