/*
 * A file on the device as a Stream, through AFC (the file system the device object is working
 * in: its own or an open app container). _openState is the open's result: 0 when the file is
 * open, else AFC's error, and then reading and writing fail.
 */
using calriVio.Core.iTunesAPI;
using System;
using System.IO;

namespace calriVio.Core.iPhoneConnector
{
    public class IPhoneFile : Stream
    {
        private readonly IntPtr _afc;
        private readonly OpenMode _mode;
        private long _fileRef;
        private long _length;
        private long _position;

        /// <summary>The open's result: 0 when the file is open, else AFC's error.</summary>
        public long _openState;

        public IPhoneFile(IPhone iphone, string path, OpenMode mode)
        {
            Path = path;
            _mode = mode;
            _afc = iphone.CurrentAfc;
            _length = mode == OpenMode.WriteNew ? 0 : Math.Max(0, iphone.GetFileInfo(path)?.Size ?? 0);
            _openState = AppleMobileDeviceAPI.AFCFileRefOpen(_afc, path, (int)mode, out _fileRef);
        }

        public string Path { get; }

        public override bool CanRead => _fileRef != 0 && _mode != OpenMode.WriteNew;

        public override bool CanSeek => _fileRef != 0;

        public override bool CanWrite => _fileRef != 0 && _mode != OpenMode.Read;

        public override long Length => _length;

        public override long Position
        {
            get => _position;
            set => Seek(value, SeekOrigin.Begin);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var data = offset == 0 ? buffer : new byte[count];
            long read = count;
            if (_fileRef == 0 || AppleMobileDeviceAPI.AFCFileRefRead(_afc, _fileRef, data, ref read, 3000.0) != 0)
            {
                throw new IOException("Can't read " + Path);
            }
            if (data != buffer)
            {
                Array.Copy(data, 0, buffer, offset, (int)read);
            }
            _position += read;
            return (int)read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var data = buffer;
            if (offset != 0)
            {
                data = new byte[count];
                Array.Copy(buffer, offset, data, 0, count);
            }
            if (_fileRef == 0 || AppleMobileDeviceAPI.AFCFileRefWrite(_afc, _fileRef, data, (uint)count, 3000.0) != 0)
            {
                throw new IOException("Can't write " + Path);
            }
            _position += count;
            _length = Math.Max(_length, _position);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? _position + offset : _length + offset;
            if (_fileRef == 0 || AppleMobileDeviceAPI.AFCFileRefSeek(_afc, _fileRef, position, (int)SeekOrigin.Begin) != 0)
            {
                throw new IOException("Can't seek in " + Path);
            }
            _position = position;
            return position;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (_fileRef != 0)
            {
                AppleMobileDeviceAPI.AFCFileRefClose(_afc, _fileRef, 3000.0);
                _fileRef = 0;
            }
            base.Dispose(disposing);
        }
    }
}
