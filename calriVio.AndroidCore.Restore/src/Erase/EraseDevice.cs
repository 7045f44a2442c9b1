/*
 * Sends a device reset request through HttpErase to the given IP; StartErase returns true whenever
 * that call returns without throwing.
 */
using calriVio.Core.AndroidSupport.Communicate.EraseDevice;

namespace calriVio.AndroidCore.Restore.Erase
{
    public class EraseDevice
    {
        private readonly string _ip;

        public EraseDevice(string ip)
        {
            _ip = ip;
        }

        public bool StartErase()
        {
            HttpErase tool = new HttpErase(this._ip);
            tool.HttpRequestResetDevice();
            return true;
        }
    }
}
