/*
 * How a backup or restore ended: whether it succeeded and the backup folder it wrote or read.
 */
using System;

namespace calriVio.Service.BackupExecutor.Model
{
    public class BackupEventArgs : EventArgs
    {
        public bool Result { get; set; }

        public string BackupPath { get; set; }
    }
}
