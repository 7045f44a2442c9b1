/*
 * Holds one mutable int Flag with no logic; callers decide its meaning.
 */
namespace calriVio.Core.iTunesSupport
{
    public class AsyncWaitData
    {
        public int Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }
        private int _Flag;
    }
}
