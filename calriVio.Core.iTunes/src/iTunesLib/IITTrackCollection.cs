/*
 * Embedded COM definition of a track collection: a count, lookup by integer index or by name, and
 * foreach enumeration through a custom marshaler.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("755D76F1-6B85-4CE4-8F5F-F88D9743DCD8"), TypeIdentifier]
	public interface IITTrackCollection : IEnumerable
	{
		[DispId(0x60020000)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
get; }

		[DispId(0)]
		IITTrack this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]
get; }

		/// <summary>
		/// get_ItemByName is marked SpecialName but is called as a plain method. It is not a C#
		/// indexer, unlike the name lookup on IITPlaylistCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60020003)] [return: MarshalAs(UnmanagedType.Interface)]
		IITTrack get_ItemByName([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
