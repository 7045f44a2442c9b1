/*
 * Holds one attachment row keyed by the plain-long ROWID, with data as raw bytes beside url,
 * local_url and filename as text, and nullable owner_id, is_binary and file_size numbers.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    public class AttachmentModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public long? owner_id
        {
            get;
            set;
        }
        public string external_id
        {
            get;
            set;
        }
        public string external_mod_tag
        {
            get;
            set;
        }
        public byte[] external_rep
        {
            get;
            set;
        }
        public string url
        {
            get;
            set;
        }
        public string UUID
        {
            get;
            set;
        }
        public byte[] data
        {
            get;
            set;
        }
        public string format
        {
            get;
            set;
        }
        /// <summary>
        /// A long? rather than bool, so any stored number is kept unchanged.
        /// </summary>
        public long? is_binary
        {
            get;
            set;
        }
        public string filename
        {
            get;
            set;
        }
        public string local_url
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing here computes this from data, so the two can disagree if only one is set.
        /// </summary>
        public long? file_size
        {
            get;
            set;
        }
    }
}
