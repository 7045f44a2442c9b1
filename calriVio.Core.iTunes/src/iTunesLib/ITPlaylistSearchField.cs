/*
 * Declares an embedded COM enum that selects which fields a playlist search covers.
 */
using System;
using System.Runtime.InteropServices;

namespace iTunesLib
{
  [Guid("58765E77-E34A-4D67-AC12-5B5BA33EA08F")]
  [TypeIdentifier("9e93c96f-cf0d-43f6-8ba8-b807a3370712", "iTunesLib.ITPlaylistSearchField")]
  public enum ITPlaylistSearchField : int
  {
    /// <summary>
    /// Values are implicit from zero, so reordering members changes the integers passed to COM.
    /// </summary>
    ITPlaylistSearchFieldAll,
    ITPlaylistSearchFieldVisible,
    ITPlaylistSearchFieldArtists,
    ITPlaylistSearchFieldAlbums,
    ITPlaylistSearchFieldComposers,
    ITPlaylistSearchFieldSongNames
  }
}
