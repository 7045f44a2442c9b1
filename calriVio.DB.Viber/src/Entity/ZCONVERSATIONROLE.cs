/*
 * Holds one row of the ZCONVERSATIONROLE table, keyed on Z_PK, with integer columns only. Each
 * property is bound to its column by a FieldAttribute, and all properties except the key are
 * nullable.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZCONVERSATIONROLE", PkField = "Z_PK")]
    public class ZCONVERSATIONROLE
    {
        public ZCONVERSATIONROLE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZROLE")]
        public int? ZROLE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZROLEPRIVILEGES")]
        public int? ZROLEPRIVILEGES { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZUID")]
        public int? ZUID { get; set; }

        /// <summary>
        /// ZCONVERSATION and Z5_CONVERSATION are two separate int? columns, and either one can be
        /// null; this class holds both without choosing between them.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZCONVERSATION")]
        public int? ZCONVERSATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z5_CONVERSATION")]
        public int? Z5_CONVERSATION { get; set; }

        /// <summary>
        /// ZPHONENUMBERINDEX is kept as a bare integer, and nothing in this class resolves it.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZPHONENUMBERINDEX")]
        public int? ZPHONENUMBERINDEX { get; set; }
    }
}
