/*
 * Resolves where a backed-up file lives and, for encrypted backups, decrypts that one file into
 * the query folder. The two public methods share the same steps. Each checks the flat layout under
 * SouceBackupPath first, then falls back to a subfolder named after the first two characters of
 * the key or name. Unencrypted backups get the source path back directly. Encrypted ones are
 * decrypted through _decription, and the result counts as success only if a non-empty output file
 * remains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.Model;
using ManifestModel = calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.BackupDecryption;
using calriVio.Core.BackupExecutor.Media;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using PhoneTrans.Enums.Backup;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;

namespace PhoneTrans.Query.iOS.Data.Backup
{
	class QueryDataModel
	{
		public string SouceBackupPath { get; set; }

		public string QueryBackupPath { get; set; }

		public string QueryKey { get; set; }

		/// <summary>
		/// Both media paths sit under BackupMedia._mediaFolderName, in a subfolder named by a fixed
		/// number.
		/// </summary>
		public string PhotoLibraryPath { get { return Path.Combine(SouceBackupPath, BackupMedia._mediaFolderName, 1048578.ToString()); } }

		public string iBookPath { get { return Path.Combine(SouceBackupPath, BackupMedia._mediaFolderName, 4194304.ToString()); } }

		public bool IsEncrypted { get; set; }

		public Version Version { get; set; }

		public iOSBackupDataExtractor ExtractServices { get; set; }

		public BackupEnum BackupType { get; set; }

		/// <summary>
		/// The type decides the decryption route: a DecriptionAbove4 decrypts one file to an
		/// explicit target, and any other type goes through DoDecription.
		/// </summary>
		internal AbstractDecription _decription = null;

		internal CancellationTokenSource _cancellation = null;

		internal List<PhotoAlbumModel> _photoAlbum = null;

		internal Dictionary<MenuItemCategory, List<UniversalMusic>> _media = null;

		internal object _lockReadPhoto = new object();

		internal object _lockReadCalendar = new object();

		internal object _lockSignleBackup = new object();

		internal object _lockMediaBackup = new object();

		public QueryDataModel()
		{
			_media = new Dictionary<MenuItemCategory, List<UniversalMusic>>();
		}

		/// <summary>
		/// Returns "" for a null record, the source path when unencrypted, null when no decrypted
		/// file results, and otherwise the decrypted path.
		/// </summary>
		public string BackupData_EventDescryptFileByMBFile(ManifestModel.MBFileRecord file)
		{
			if (file == null)
				return "";

			bool isSuccess = false;

			string hashCode = file.key;

			string sourceFile = Path.Combine(this.SouceBackupPath, hashCode);

			string desFile;

			if (sourceFile.IsExistsFile())
			{
				desFile = Path.Combine(this.QueryBackupPath, hashCode);
			}
			else
			{
				desFile = Path.Combine(this.QueryBackupPath, hashCode.Substring(0, 2));

				// The subfolder must exist before decryption writes the output there.
				Directory.CreateDirectory(desFile);

				sourceFile = Path.Combine(this.SouceBackupPath, hashCode.Substring(0, 2), hashCode);

				desFile = Path.Combine(this.QueryBackupPath, hashCode.Substring(0, 2), hashCode);
			}

			// Returned without checking that it exists, so callers may get a missing path.
			if (!this.IsEncrypted)
			{
				return sourceFile;
			}

			if (sourceFile.IsExistsFile() && !desFile.IsNullOrEmpty())
			{

				if(_decription is DecriptionAbove4 dec)
				{
					dec.DecryptSingleFile(file, sourceFile, desFile, true);

					if (desFile.IsExistsFile())
					{
						// A zero-length output is removed, so the existence check below reports
						// failure.
						if (new FileInfo(desFile).Length == 0)
						{
							FileTool.DeleteFile(desFile);
						}
					}
				}
				else
				{
					_decription.DoDecription(new List<ManifestModel.MBFileRecord>() { file});
				}
				

				// Existence of the target is the only success signal for either decryption route.
				isSuccess = File.Exists(desFile);
			}

			if (!isSuccess)
				return null;
			return desFile;
		}

		/// <summary>
		/// Same as the record overload, but it returns "" once cancellation is requested and looks
		/// the record up by name.
		/// </summary>
		public string BackupData_EventDescryptFileByFileName(string fileName)
		{
			if (_cancellation?.IsCancellationRequested ?? false)
				return "";
			bool isSuccess = false;
			
			string sourceFile = Path.Combine(this.SouceBackupPath, fileName);

			string desFile;

			if (sourceFile.IsExistsFile())
			{
				desFile = Path.Combine(this.QueryBackupPath, fileName);
			}
			else
			{
				desFile = Path.Combine(this.QueryBackupPath, fileName.Substring(0, 2));

				Directory.CreateDirectory(desFile);

				sourceFile = Path.Combine(this.SouceBackupPath, fileName.Substring(0, 2), fileName);

				desFile = Path.Combine(this.QueryBackupPath, fileName.Substring(0, 2), fileName);
			}

			if (!this.IsEncrypted)
			{
				return sourceFile;
			}

			if (sourceFile.IsExistsFile() && !desFile.IsNullOrEmpty())
			{
				var file = ManifestManage.Instence.ReadManifestData(QueryBackupPath, Version, fileName);
				// With no manifest entry, the still-encrypted source path is returned, not null.
				if (file == null)
					return sourceFile;

				if (_decription is DecriptionAbove4 dec)
				{
					dec.DecryptSingleFile(file, sourceFile, desFile, true);

					if (desFile.IsExistsFile())
					{
						if (new FileInfo(desFile).Length == 0)
						{
							FileTool.DeleteFile(desFile);
						}
					}
				}
				else
				{
					_decription.DoDecription(new List<ManifestModel.MBFileRecord>() { file });
				}

				isSuccess = File.Exists(desFile);
			}

			if (!isSuccess)
				return null;
			return desFile;

		}
	}
}
