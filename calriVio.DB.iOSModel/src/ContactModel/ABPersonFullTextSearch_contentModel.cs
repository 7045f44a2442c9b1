/*
 * Holds one row of contact full-text content, keyed by docid, with one property per field whose
 * name carries its position, c0 through c24, before the field name. Every field is typed object,
 * so values come back exactly as the reader stored them, with no conversion. A caller must test
 * the runtime type before treating a field as text. Only docid is a plain long, and it is 0 until
 * set.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonFullTextSearch_contentModel
    {
        public long docid
        {
            get;
            set;
        }
        /// <summary>
        /// The prefixes run without gaps from c0 to c24, so there are 25 fields in all; c0First is
        /// position 0 and c24SupplementalCompositeNameTerms is position 24.
        /// </summary>
        public object c0First
        {
            get;
            set;
        }
        public object c1Last
        {
            get;
            set;
        }
        public object c2Middle
        {
            get;
            set;
        }
        public object c3FirstPhonetic
        {
            get;
            set;
        }
        public object c4MiddlePhonetic
        {
            get;
            set;
        }
        public object c5LastPhonetic
        {
            get;
            set;
        }
        public object c6Organization
        {
            get;
            set;
        }
        public object c7OrganizationPhonetic
        {
            get;
            set;
        }
        public object c8Department
        {
            get;
            set;
        }
        public object c9Note
        {
            get;
            set;
        }
        public object c10Birthday
        {
            get;
            set;
        }
        public object c11JobTitle
        {
            get;
            set;
        }
        public object c12Nickname
        {
            get;
            set;
        }
        public object c13Prefix
        {
            get;
            set;
        }
        public object c14Suffix
        {
            get;
            set;
        }
        public object c15DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// c16Phone through c24SupplementalCompositeNameTerms have no same-named property on
        /// ABPersonModel.
        /// </summary>
        public object c16Phone
        {
            get;
            set;
        }
        public object c17Email
        {
            get;
            set;
        }
        public object c18Address
        {
            get;
            set;
        }
        public object c19SocialProfile
        {
            get;
            set;
        }
        public object c20URL
        {
            get;
            set;
        }
        public object c21RelatedNames
        {
            get;
            set;
        }
        public object c22IM
        {
            get;
            set;
        }
        public object c23Date
        {
            get;
            set;
        }
        public object c24SupplementalCompositeNameTerms
        {
            get;
            set;
        }
    }
}
