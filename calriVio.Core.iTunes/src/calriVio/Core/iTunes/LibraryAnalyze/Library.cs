/*
 * What ParseLibrary.parse read from one library file: its header (with the decoded body that
 * WriteData cuts), the text left after the last block, and the playlists, podcasts, tracks and
 * artwork in file order.
 */
using System.Collections.Generic;
using calriVio.Core.iTunes.Entity;

namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class Library
	{
		public Hdfm hdr;

		public Library(Hdfm hdr, string path, List<Playlist> playlists, List<Podcast> podcasts, List<Track> tracks, List<Artwork> artworks)
		{
			this.hdr = hdr;
			Path = path;
			Playlists = playlists;
			Podcasts = podcasts;
			Tracks = tracks;
			Artworks = artworks;
		}

		public string Path { get; }

		public List<Playlist> Playlists { get; }

		public List<Podcast> Podcasts { get; }

		public List<Track> Tracks { get; }

		public List<Artwork> Artworks { get; }
	}
}
