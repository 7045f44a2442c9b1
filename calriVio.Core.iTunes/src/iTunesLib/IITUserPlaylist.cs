/*
 * Embedded COM definition of a user-created playlist. Besides exposing its tracks, it adds files
 * by path, one at a time or as a VARIANT list, and adds an existing track.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("0A504DED-A0B5-465A-8A94-50E20D7DF692"), TypeIdentifier]
	public interface IITUserPlaylist : IITPlaylist
	{
		[DispId(0x6003000E)]
		IITTrackCollection Tracks { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000E)] [return: MarshalAs(UnmanagedType.Interface)]
get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] [return: MarshalAs(UnmanagedType.Interface)]
		IITOperationStatus AddFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)] [return: MarshalAs(UnmanagedType.Interface)]
		IITOperationStatus AddFiles([In, MarshalAs(UnmanagedType.Struct)] ref object filePaths);
		/// <summary>
		/// AddTrack takes the track wrapped in a VARIANT, passed by reference, and returns an
		/// IITTrack.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)] [return: MarshalAs(UnmanagedType.Interface)]
		IITTrack AddTrack([In, MarshalAs(UnmanagedType.Struct)] ref object iTrackToAdd);
	}
}
