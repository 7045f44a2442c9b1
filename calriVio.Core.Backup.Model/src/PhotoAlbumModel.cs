/*
 * Groups photos under an album id and a title that starts as "--"; PhotoKeyList and PhotoList
 * start empty and are filled separately.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class PhotoAlbumModel
	{

		public int AlbumID { get; set; }

		public string Title { get; set; } = "--";

		public List<int> PhotoKeyList { get; set; } = new List<int>();

		public List<PhotoModel> PhotoList { get; set; } = new List<PhotoModel>();
	}
}
