/*
 * Base for most records, holding the type tag, deletion and selection flags, a file record and
 * EncryptionPath; DataType starts at -1 and IsSelected at false.
 */
using System;
using calriVio.Core.Backup.Model.ManifestModel;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class DataBaseModel
	{

		public int DataType { get; set; } = -1;

		public bool IsDeleteData { get; set; }

		public bool IsSelected { get; set; }

		public MBFileRecord MbFile { get; set; }

		public string EncryptionPath { get; set; }
	}
}
