/*
 * Holds one link row: a plain ROWID, nullable PreferredImagePersonID and PreferredNamePersonID
 * numbers, and a text guid.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonLinkModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public long? PreferredImagePersonID
        {
            get;
            set;
        }
        public long? PreferredNamePersonID
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
    }
}
