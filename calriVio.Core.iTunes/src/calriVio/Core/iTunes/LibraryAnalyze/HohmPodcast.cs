/*
 * Payload of a playlist's hohm 103 block (the playlist item data), kept as read: drain hands parse
 * the bytes after the block's 16-byte header and stores the result on Playlist.Hohmpodcast.
 */
using System.IO;

namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class HohmPodcast
	{
		private byte[] _data;

		public byte[] Data
		{
			get { return _data; }
		}

		public static HohmPodcast parse(BinaryReader reader, int length, bool isMustReverse)
		{
			HohmPodcast hohm = new HohmPodcast();
			hohm._data = reader.ReadBytes(length);
			if (hohm._data.Length != length)
			{
				throw new ItlException("Playlist item data ends after " + hohm._data.Length + " of " + length + " bytes");
			}
			return hohm;
		}
	}
}
