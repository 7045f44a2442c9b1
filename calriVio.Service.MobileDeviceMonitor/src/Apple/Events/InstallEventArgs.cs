/*
 * Wraps an InstallResult for the InstallComplete event; the constructor sets it, and it stays
 * writable.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class InstallEventArgs : EventArgs
    {
        public InstallResult InstallResult { get; set; }
        public InstallEventArgs(InstallResult installResult)
        {
            this.InstallResult = installResult;
        }
    }
}
