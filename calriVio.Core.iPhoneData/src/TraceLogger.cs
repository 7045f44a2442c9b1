/*
 * Trace listener that writes each message to a stream supplied after construction and flushes it
 * at once; messages are dropped until SetFileStream is called. The lock object is passed in, so
 * any code sharing it serializes writes to the same file.
 */
using System.Diagnostics;
using System.IO;

namespace calriVio.Core.iPhoneData
{
    internal class TraceLogger : TraceListener
    {
        private StreamWriter _file;
        private object _lockObject;

        public TraceLogger(object locker)
	        : base()
        {
            _lockObject = locker;
        }

        public void SetFileStream(StreamWriter stream)
        {
            _file = stream;
        }

        public override void Write(string message)
        {
            if (_file == null)
                return;

            lock (_lockObject)
            {
                _file.Write(message);
                _file.Flush();
            }

        }

        public override void WriteLine(string message)
        {
            if (_file == null)
                return;

            lock (_lockObject)
            {
                _file.WriteLine(message);
                _file.Flush();
            }
        }
    }
}
