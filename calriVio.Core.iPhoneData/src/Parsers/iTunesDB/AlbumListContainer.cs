/*
 * Keeps an album-list section of the database as raw bytes. Read stores everything after the
 * header, Write emits those bytes unchanged, and the reported size is the header's section size,
 * so the section is written back without being interpreted.
 */
using System;
using System.IO;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    class AlbumListContainer : BaseDatabaseElement
    {
        private ListContainerHeader _header;
        private byte[] _unk1;

        public AlbumListContainer(ListContainerHeader parent)
        {
            _header = parent;
        }

        #region BaseDatabaseElement Members

        override internal void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            // Body length is section size minus header size; for example, 120 and 48 read 72
            // bytes.
            int unknown1Size = _header.SectionSize - _header.HeaderSize;
            _unk1 = reader.ReadBytes(unknown1Size);

        }

        override internal void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_unk1);
        }

        override internal int GetSectionSize()
        {
            return _header.SectionSize;
        }

        #endregion
    }
}
