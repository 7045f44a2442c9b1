/*
 * Returned by AddFile and AddFiles; it exposes only a track collection, read through Tracks.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("206479C9-FE32-4F9B-A18A-475AC939B479"), TypeIdentifier]
	public interface IITOperationStatus
	{
		[DispId(0x60020001)]
		IITTrackCollection Tracks { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.Interface)]
get; }
	}
}
