/*
 * Links a group to a member. UID is a plain long that is 0 until set, while group_id, member_type
 * and member_id are nullable longs.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABGroupMembersModel
    {
        public long UID
        {
            get;
            set;
        }
        public long? group_id
        {
            get;
            set;
        }
        public long? member_type
        {
            get;
            set;
        }
        public long? member_id
        {
            get;
            set;
        }
    }
}
