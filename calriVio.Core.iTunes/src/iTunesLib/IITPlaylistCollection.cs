/*
 * Embedded COM interop definition of a playlist collection: look up a playlist by name, or
 * enumerate them all with foreach.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace iTunesLib
{
	[ComImport, Guid("FF194254-909D-4437-9C50-3AAC2AE6305C"), TypeIdentifier]
	public interface IITPlaylistCollection : IEnumerable
	{
		[IndexerName("ItemByName"), DispId(0x60020002)]
		IITPlaylist this[[In, MarshalAs(UnmanagedType.BStr)] string Name] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)] [return: MarshalAs(UnmanagedType.Interface)]
get; }

		/// <summary>
		/// EnumeratorToEnumVariantMarshaler turns the COM enumerator into a .NET IEnumerator, which
		/// is what lets foreach walk the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
