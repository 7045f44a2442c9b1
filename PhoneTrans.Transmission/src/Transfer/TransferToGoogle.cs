/*
 * The route the adapter uses when the target is a Google account; its constructor fixes the base's
 * third argument to false whatever merge choice was made, and its StartTransfer, pause and skip
 * overrides take no action.
 */
using System.Collections.Generic;
using System.Linq;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Enums.DeviceData;
using calriVio.Utilities.ThreadOperation;

namespace PhoneTrans.Transmission.Transfer
{
    class TransferToGoogle : TransferBase
    {
        public TransferToGoogle(string sourceNumber, string targetNumber)
            :base(sourceNumber, targetNumber, false)
        {

        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            
        }

        public override void OnThreadPaused()
        {
            
        }

        public override void StartTransfer(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from)
        {
            
        }
    }
}
