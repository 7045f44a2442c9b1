/*
 * Holds category rows and the link rows that pair an owner with a category, as two classes with
 * only auto-properties.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ROWID is non-nullable and starts at 0, while name, entity_type and hidden are null until
    /// set. The link class refers to a category only through category_id, which nothing here checks
    /// against any ROWID.
    /// </summary>
    public class CategoryModel
    {
      /// <summary>
      /// Category.ZCATEGORY.Z_PK
      /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// Category.ZCATEGORY.ZNAME
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Category.ZCATEGORY.Z_ENT
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// Category.ZCATEGORY.ZHIDDEN
        /// </summary>
        public Int64? hidden { get; set; }

    }

    /// <summary>
    /// Category.ZCATEGORYLINK
    /// </summary>
    public class CategoryLinkModel
    {
      /// <summary>
      /// Category.ZCATEGORYLINK.Z_PK
      /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// Category.ZCATEGORYLINK.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// Category.ZCATEGORYLINK.ZCATEGORY
        /// </summary>
        public Int64? category_id { get; set; }
     }
}
