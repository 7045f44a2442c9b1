/*
 * Mirrors the content shadow table of a SQLite full-text index over contacts, with one row per
 * indexed document identified by docid. Each column name carries its position, from c0 to c24.
 * Every column is typed object, so callers must inspect the runtime value before casting.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonFullTextSearch_content {
        public ABPersonFullTextSearch_content() {}
        public int docid { get; set; }
        /// <summary>
        /// The numeric prefix is the column's index; keep this order when mapping by position. For
        /// example, c16Phone is the seventeenth column after docid.
        /// </summary>
        public object c0First { get; set; }
        public object c1Last { get; set; }
        public object c2Middle { get; set; }
        public object c3FirstPhonetic { get; set; }
        public object c4MiddlePhonetic { get; set; }
        public object c5LastPhonetic { get; set; }
        public object c6Organization { get; set; }
        public object c7OrganizationPhonetic { get; set; }
        public object c8Department { get; set; }
        public object c9Note { get; set; }
        public object c10Birthday { get; set; }
        public object c11JobTitle { get; set; }
        public object c12Nickname { get; set; }
        public object c13Prefix { get; set; }
        public object c14Suffix { get; set; }
        public object c15DisplayName { get; set; }
        public object c16Phone { get; set; }
        public object c17Email { get; set; }
        public object c18Address { get; set; }
        public object c19SocialProfile { get; set; }
        public object c20URL { get; set; }
        public object c21RelatedNames { get; set; }
        public object c22IM { get; set; }
        public object c23Date { get; set; }
        public object c24SupplementalCompositeNameTerms { get; set; }
    }
}
