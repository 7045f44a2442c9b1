/*
 * Import target built on ImportBase that passes both device numbers and false to its base; its
 * skip and pause thread callbacks have empty bodies and do nothing.
 */
using PhoneTrans.Transmission.Transfer.To.Interface;
using Shared.BasicData;

namespace PhoneTrans.Transmission.Transfer.To
{
    internal partial class iCloudImport : ImportBase, IImport
    {
        public iCloudImport(string sourceNumber, string targetNumber) : base(sourceNumber, targetNumber, false)
        {
        }

        public override void OnCurretnThreadSkiped(calriVio.Utilities.ThreadOperation.ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
