/*
 * Base for every importer. Subclasses implement StartImport and keep their count of restored items
 * in SuccessCount. They report through four events, and each raise helper skips the call when
 * nobody subscribes.
 */
using calriVio.AndroidCore.Android.Communicate.Restore;
using calriVio.AndroidCore.Restore.Interface;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using Shared;
using Shared.BasicData;
using System;

namespace calriVio.AndroidCore.Restore.Transfer
{
    public abstract class ImportBase : ThreadControl,  ITransfer
    {
        /// <summary>
        /// Kept as a protected field, not only behind the property, so the parallel file upload can
        /// pass it by ref to Interlocked.Increment.
        /// </summary>
        protected int _successCount = 0;
        /// <summary>
        /// data holds the items to restore; each subclass checks its runtime type and does nothing
        /// when the type is not one it accepts.
        /// </summary>
        public abstract void StartImport(string _deviceIp, bool _merge, object data);

        public int SuccessCount 
        {
            get
            {
                return _successCount;
            }

            set
            {
                _successCount = value;
            }
        }

        public event Action<int> TransferErrorEvent;
        public event Action<string, double> TransferProgressEvent;
        public event Action<string> TransferFileNameEvent;
        public event Action<bool> TransferCompleteEvent;

        /// <summary>
        /// Each On... helper raises its event only when at least one handler is attached, so no
        /// null delegate is ever invoked.
        /// </summary>
        internal void OnTransferErrorEvent(int code)
        {
            if (TransferErrorEvent != null)
            {
                TransferErrorEvent(code);
            }
        }

        internal void OnTransferProgressEvent(string fileName, double progress)
        {
            if (TransferProgressEvent != null)
            {
                TransferProgressEvent(fileName, progress);
            }
        }

        internal void OnTransferFileNameEvent(string fileName)
        {
            if (TransferFileNameEvent != null)
            {
                TransferFileNameEvent(fileName);
            }
        }

        internal void OnTransferCompleteEvent(bool success)
        {
            if (TransferCompleteEvent != null)
            {
                TransferCompleteEvent(success);
            }
        }
    }
}
