/*
 * A media sync through the device's sync host; it tells when the host reports the sync finished.
 */
namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class AirSync
    {
        public delegate void SyncFinishedHandler();

        public event SyncFinishedHandler SyncFinishedEvent;

        protected void OnSyncFinished()
        {
            SyncFinishedEvent?.Invoke();
        }
    }
}
