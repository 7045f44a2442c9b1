/*
 * Pairs a byte array with a length; the constructor stores the array reference, not a copy.
 */
namespace calriVio.Core.iTunesSupport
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
