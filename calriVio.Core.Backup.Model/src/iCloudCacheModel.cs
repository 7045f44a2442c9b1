/*
 * Records one cached file: its domain, name, size, relative path and save path, with no logic.
 */
using System;

namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class iCloudCacheModel
	{

		public string Domain { get; set; }

		public string FileName { get; set; }

		public long FileSize { get; set; }

		public string RelativePath { get; set; }

		public string SavePath { get; set; }
	}
}
