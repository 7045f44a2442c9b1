/*
 * Embedded COM definition of a playlist, from which IITLibraryPlaylist and IITUserPlaylist derive.
 * It has a read/write Name, read-only Index and playlistID, its track collection, and Delete.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("3D5E072F-2A77-4B17-9E73-E03B77CCCCA9"), TypeIdentifier]
	public interface IITPlaylist : IITObject
	{
		[DispId(0x60020001)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.BStr)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] [param: In, MarshalAs(UnmanagedType.BStr)]
set; }

		[DispId(0x60020003)]
		int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
get; }

		[DispId(0x60020005)]
		int playlistID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
		void Delete();
		/// <summary>
		/// Tracks shares DispId 0x6003000E with the Tracks members redeclared in the derived
		/// playlist interfaces.
		/// </summary>
		[DispId(0x6003000E)]
		IITTrackCollection Tracks { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000E)] [return: MarshalAs(UnmanagedType.Interface)]
get; }
	}
}
