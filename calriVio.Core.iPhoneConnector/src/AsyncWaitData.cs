/*
 * Carries one integer Flag, which stays zero until a caller sets it.
 */
using System.Net.Sockets;

namespace calriVio.Core.iPhoneConnector
{
    public class AsyncWaitData
    {
        private int _Flag;
        public int Flag
        {
            set { _Flag = value; }
            get { return _Flag; }
        }
    }
}
