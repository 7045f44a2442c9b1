/*
 * Holds one flag, true by default, reachable both through Proceed and through its public field.
 */
using System.Web;

namespace calriVio.Internet.NetworkToolkit
{
    public class UploadProceed
    {
        public bool Proceed
        {
            get { return _proceed; }
            set { _proceed = value; }
        }

        public bool _proceed = true;
    }
}
