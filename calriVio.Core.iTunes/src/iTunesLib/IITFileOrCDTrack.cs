/*
 * Extends the track interface with two read-only values for file-backed tracks: the modification
 * date, and the location marshaled from a BSTR to a string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("00D7FE99-7868-4CC7-AD9E-ACFD70D09566"), TypeIdentifier]
	public interface IITFileOrCDTrack : IITTrack
	{
		[DispId(0x60030023)]
		DateTime ModificationDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
get; }

		[DispId(0x60040000)]
		string Location { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] [return: MarshalAs(UnmanagedType.BStr)]
get; }
	}
}
