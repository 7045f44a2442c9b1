/*
 * Internal choice of plist format, Auto, Binary or Xml, numbered 0 to 2.
 */
using System.Security;

namespace calriVio.Core.iTunes.LibraryWriteData
{
    internal enum plistType
    {
        Auto,
        Binary,
        Xml
    }
}
