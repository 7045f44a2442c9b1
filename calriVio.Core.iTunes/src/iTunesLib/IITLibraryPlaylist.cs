/*
 * Embedded COM definition of the main library playlist. It can search its tracks by text within a
 * chosen field set, list all tracks, and add one file or several, with each add returning an
 * IITOperationStatus.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("53AE1704-491C-4289-94A0-958815675A3D"), TypeIdentifier]
	public interface IITLibraryPlaylist : IITPlaylist
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)] [return: MarshalAs(UnmanagedType.Interface)]
		IITTrackCollection Search([In, MarshalAs(UnmanagedType.BStr)] string searchText, [In] ITPlaylistSearchField searchFields);

		[DispId(0x6003000E)]
		IITTrackCollection Tracks { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000E)] [return: MarshalAs(UnmanagedType.Interface)]
get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] [return: MarshalAs(UnmanagedType.Interface)]
		IITOperationStatus AddFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
		/// <summary>
		/// filePaths is passed by reference as a VARIANT, so the list of paths goes in boxed as an
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)] [return: MarshalAs(UnmanagedType.Interface)]
		IITOperationStatus AddFiles([In, MarshalAs(UnmanagedType.Struct)] ref object filePaths);
	}
}
