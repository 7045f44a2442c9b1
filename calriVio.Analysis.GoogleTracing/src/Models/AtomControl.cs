/*
 * Wraps one int flag, and each read or write takes a lock shared by every instance;
 * GoogleDataManger uses it to mark a running sender thread.
 */
namespace calriVio.Analysis.GoogleTracing.Models
{
    public class AtomControl
    {
        private int _control;
        public int Control 
        {
            get 
            {
                lock(lockControl)
                {
                    return _control;
                }
            }
            set 
            {
                lock(lockControl)
                {
                    _control = value;
                }
            }
        }

        private static readonly object lockControl = new object();
    }
}
