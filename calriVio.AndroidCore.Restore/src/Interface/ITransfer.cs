/*
 * Declares the notifications a transfer raises: integer error codes, progress as a file name with
 * a percentage, and a final success flag. RestoreBackup raises all three.
 */
using System;

namespace calriVio.AndroidCore.Restore.Interface
{
    public interface ITransfer
    {

        /// <summary>
        /// Fires whenever a transfer error occurs.
        /// </summary>
        event Action<int> TransferErrorEvent;

        /// <summary>
        /// Fires to notify transfer progress.
        /// </summary>
        event Action<string, double> TransferProgressEvent;

        /// <summary>
        /// Fires at the end of the transfer.
        /// </summary>
        event Action<bool> TransferCompleteEvent;
    }
}
