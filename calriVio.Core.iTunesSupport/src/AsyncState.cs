/*
 * Mutable holder for one file operation's state: a FileStream, a ManualResetEvent, an offset, a
 * total file length, a read length, a bool flag and a write count. Each property only reads or
 * writes its backing field, so the class does no synchronization itself. Code that shares an
 * instance between threads or callbacks must coordinate through WaitHandle or its own locks.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace calriVio.Core.iTunesSupport
{
    public class AsyncState
    {
        private int _offset = 0;
        /// <summary>
        /// Both lists start empty rather than null, and their setters replace them outright.
        /// Nothing here keeps BufferList and ReadLengths the same length or pairs their entries.
        /// </summary>
        private List<byte[]> _bufferList = new List<byte[]>();
        private List<int> _readLengths = new List<int>();
        private long _fileLength = 0L;
        private int _readLength = 0;
        private bool _isReaded = false;
        private int _writeCountOnce = 0;

        public int Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }

        /// <summary>
        /// Null until a caller assigns one; FS is likewise unset after construction.
        /// </summary>
        public ManualResetEvent WaitHandle
        {
            get;
            set;
        }

        public FileStream FS
        {
            get;
            set;
        }

        public List<byte[]> BufferList
        {
            get
            {
                return _bufferList;
            }
            set
            {
                _bufferList = value;
            }
        }

        public List<int> ReadLengths
        {
            get
            {
                return _readLengths;
            }
            set
            {
                _readLengths = value;
            }
        }

        public long FileLength
        {
            get
            {
                return _fileLength;
            }
            set
            {
                _fileLength = value;
            }
        }

        public int ReadLength
        {
            get
            {
                return _readLength;
            }
            set
            {
                _readLength = value;
            }
        }

        public bool IsReaded
        {
            get
            {
                return _isReaded;
            }
            set
            {
                _isReaded = value;
            }
        }

        public int WriteCountOnce
        {
            get
            {
                return _writeCountOnce;
            }
            set
            {
                _writeCountOnce = value;
            }
        }
    }
}
