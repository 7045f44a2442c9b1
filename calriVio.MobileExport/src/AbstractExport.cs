/*
 * Common contract for the phone exporters. Export takes the picked items grouped by menu category,
 * then reports through a progress event and a completion event. Pausing and skipping come from
 * ThreadControl.
 */
namespace calriVio.MobileExport
{
    using calriVio.Utilities.PTApplication;
    using calriVio.Utilities.ThreadOperation;
    using PhoneTrans.Enums.DeviceData;
    using System;
    using System.Collections.Generic;

    public abstract class AbstractExport : ThreadControl
    {
        protected AbstractExport()
        {
        }

        public abstract event EventHandler<DownloadCompletedEventArgs> DownloadCompletedEvent;

        public abstract event EventHandler<DownloadingInfoEventArgs> DownloadingPrgressEvent;

        public abstract void Export(Dictionary<MenuItemCategory, List<object>> datas);
    }
}
