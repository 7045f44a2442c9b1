/*
 * Base of the records of the device's media databases. A record reads itself from a reader
 * positioned at its start, writes itself back and reports the number of bytes it takes; records
 * that are only held in memory keep the defaults.
 */
using System;
using System.IO;

namespace calriVio.Core.iPhoneData.Parsers
{
    [Serializable]
    public abstract class BaseDatabaseElement
    {
        [NonSerialized]
        protected IPod _iPod;

        internal virtual void Read(IPod iPod, BinaryReader reader)
        {
            _iPod = iPod;
        }

        internal virtual void Write(BinaryWriter writer)
        {
        }

        internal virtual int GetSectionSize()
        {
            return 0;
        }
    }
}
