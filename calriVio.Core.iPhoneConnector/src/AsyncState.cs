/*
 * Holds the mutable state of one buffered asynchronous file transfer: a FileStream, a
 * ManualResetEvent to wait on, buffer and read-length lists, and offset and length counters; it
 * has no logic of its own.
 */
using System.IO;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Collections.Generic;
using System.Threading;

namespace calriVio.Core.iPhoneConnector
{
    public class AsyncState
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them at once; the setters
        /// can still replace them.
        /// </summary>
        private List<byte[]> _bufferList = new List<byte[]>();
        private List<int> _readLengths = new List<int>();

        /// <summary>
        /// Offset is an int while FileLength is a long, so Offset covers positions only up to
        /// int.MaxValue.
        /// </summary>
        private int _offset;
        private long _fileLength;
        private int _readLength;
        private bool _isReaded;
        private int _writeCountOnce;
        public int Offset
        {
            set { _offset = value; }
            get { return _offset; }
        }

        public ManualResetEvent WaitHandle { get; set; }

        public FileStream FS { get; set; }

        public List<byte[]> BufferList
        {
            set { _bufferList = value; }
            get { return _bufferList; }
        }

        public List<int> ReadLengths
        {
            set { _readLengths = value; }
            get { return _readLengths; }
        }

        public long FileLength
        {
            set { _fileLength = value; }
            get { return _fileLength; }
        }

        public int ReadLength
        {
            set { _readLength = value; }
            get { return _readLength; }
        }

        public bool IsReaded
        {
            set { _isReaded = value; }
            get { return _isReaded; }
        }

        public int WriteCountOnce
        {
            set { _writeCountOnce = value; }
            get
            {
                return _writeCountOnce;
            }
        }
    }
}
