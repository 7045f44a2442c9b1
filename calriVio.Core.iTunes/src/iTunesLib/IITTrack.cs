using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	/// <summary>
	/// Embedded COM definition of a track. It has read/write name, album, artist, play count,
	/// last-played date and rating, a read-only database id, and Delete; strings cross as BSTRs
	/// both ways.
	/// </summary>
	[ComImport, Guid("4CB0915D-1E54-4727-BAF3-CE6CC9A225A1"), TypeIdentifier]
	public interface IITTrack : IITObject
	{
		/// <summary>
		/// Calls bind through this declaration's member order and DispIds, not through member
		/// names, so neither may be changed to differ from the COM type library.
		/// </summary>
		[DispId(0x60020001)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.BStr)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] [param: In, MarshalAs(UnmanagedType.BStr)]
set; }

		[DispId(0x60020007)]
		int TrackDatabaseID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
		void Delete();

		[DispId(0x60030005)]
		string Album { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)] [return: MarshalAs(UnmanagedType.BStr)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)] [param: In, MarshalAs(UnmanagedType.BStr)]
set; }

		[DispId(0x60030007)]
		string Artist { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)] [return: MarshalAs(UnmanagedType.BStr)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)] [param: In, MarshalAs(UnmanagedType.BStr)]
set; }

		[DispId(0x60030024)]
		int PlayedCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)] [param: In]
set; }

		/// <summary>
		/// PlayedDate crosses as a COM DATE and arrives as a DateTime.
		/// </summary>
		[DispId(0x60030026)]
		DateTime PlayedDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)] [param: In]
set; }

		[DispId(0x60030029)]
		int Rating { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)]
get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)] [param: In]
set; }
	}
}
