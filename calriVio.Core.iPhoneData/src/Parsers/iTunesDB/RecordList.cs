/*
 * A list record of the media database ("mhlt" for tracks, "mhlp" for playlists): a header with the
 * item count, then the items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneData.Databinding;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public abstract class RecordList<T> : BaseDatabaseElement, IEnumerable<T> where T : BaseDatabaseElement
    {
        const int HeaderLength = 0x5C;

        readonly string _identifier;
        ListContainerHeader _header;
        protected readonly DataBoundList<T> _items = new DataBoundList<T>();

        protected RecordList(string identifier)
        {
            _identifier = identifier;
            _header = new ListContainerHeader(identifier, HeaderLength);
        }

        public int Count => _items.Count;

        protected abstract T NewItem();

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            _header = ListContainerHeader.Read(reader, _identifier);
            int count = _header.SectionSize;
            _items.Clear();
            for (int i = 0; i < count; i++)
            {
                T item = NewItem();
                item.Read(iPod, reader);
                _items.Add(item);
            }
        }

        internal override void Write(BinaryWriter writer)
        {
            _header.SectionSize = _items.Count;
            _header.Write(writer);
            foreach (T item in _items)
            {
                item.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            return _header.HeaderSize + _items.Sum(t => t.GetSectionSize());
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
