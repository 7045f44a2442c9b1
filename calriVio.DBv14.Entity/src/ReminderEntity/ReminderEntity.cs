/*
 * Maps the reminder database's bookkeeping tables onto plain classes that SqlSugar fills row by
 * row. No attribute overrides the defaults, so each class name is matched to a table and each
 * property name to a column. The classes hold no logic and share no state, and they need no call
 * order. Properties declared without ? must receive non-NULL columns, while a NULL column reads
 * back as null for the int?, string and byte[] properties. Values must fit the 32-bit int range,
 * -2,147,483,648 to 2,147,483,647.
 */
using System;

namespace calriVio.DBv14.Entity.ReminderEntity {
    /// <summary>
    /// ZSERVERCHANGETOKENDATA is kept as the raw bytes that were read; nothing here parses it, and
    /// a NULL column gives a null array rather than an empty one.
    /// </summary>
    public class ZREMCKSERVERCHANGETOKEN {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public int Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? ZDATABASESCOPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? ZACCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZOWNERNAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZZONENAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZSERVERCHANGETOKENDATA { get; set; }
    }

    /// <summary>
    /// It has the same Z_PK, Z_ENT, Z_OPT and ZACCOUNT shape as the change-token class, plus two
    /// text columns. A NULL ZOWNERNAME reads back as null, not as an empty string.
    /// </summary>
    public class ZREMCKSHAREDOBJECTOWNERNAME {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public int Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public int? ZACCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZOBJECTIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZOWNERNAME { get; set; }
    }

    /// <summary>
    /// There is no Z_PK here, so Z_VERSION is the only property that never reads as null. Z_PLIST
    /// stays raw bytes.
    /// </summary>
    public class Z_METADATA {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public int Z_VERSION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Z_UUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] Z_PLIST { get; set; }
    }

    /// <summary>
    /// It holds one nullable blob and no key, so two rows that both store NULL map to instances
    /// that cannot be told apart.
    /// </summary>
    public class Z_MODELCACHE {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] Z_CONTENT { get; set; }
    }

    /// <summary>
    /// This class uses long, not int. Comparing a reminder row's Z_ENT of 3 with this Z_ENT of 3L
    /// lifts the int? to long and matches, while a null Z_ENT never matches.
    /// </summary>
    public class Z_PRIMARYKEY {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Z_NAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_SUPER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_MAX { get; set; }
    }
}
