/*
 * Holds one row of a contact full-text content table: a non-nullable docid and one property per
 * indexed column. Each column property is typed object, so it receives whatever the reader
 * supplies, whether text, a number or null, and callers must check the type and cast before use.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonFullTextSearch_content
    {
        /// <summary>
        /// docid has the same name and type as the docid in ABPersonFullTextSearch_docsize.
        /// </summary>
        public long docid { get; set; }
        public object c0First { get; set; }
        public object c1Last { get; set; }
        public object c2Middle { get; set; }
        public object c3FirstPhonetic { get; set; }
        public object c4MiddlePhonetic { get; set; }
        public object c5LastPhonetic { get; set; }
        public object c6Organization { get; set; }
        public object c7Department { get; set; }
        public object c8Note { get; set; }
        public object c9Birthday { get; set; }
        public object c10JobTitle { get; set; }
        public object c11Nickname { get; set; }
        public object c12Prefix { get; set; }
        public object c13Suffix { get; set; }
        public object c14DisplayName { get; set; }
        public object c15Phone { get; set; }
        public object c16Email { get; set; }
        public object c17Address { get; set; }
        public object c18SocialProfile { get; set; }
        public object c19URL { get; set; }
        public object c20RelatedNames { get; set; }
        public object c21IM { get; set; }
        public object c22Date { get; set; }
        public object c23SupplementalCompositeNameTerms { get; set; }
    }
}
