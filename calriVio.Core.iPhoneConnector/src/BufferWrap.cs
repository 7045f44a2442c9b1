/*
 * Pairs a byte array with a length, storing both as given without copying or checks.
 */
namespace calriVio.Core.iPhoneConnector
{
    class BufferWrap
    {
        public byte[] bytes;
        public int len;

        public BufferWrap(byte[] bytes, int len)
        {
            this.bytes = bytes;
            this.len = len;
        }
    }
}
