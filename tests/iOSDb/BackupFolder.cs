using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Claunia.PropertyList;
using Tests.Database;

namespace Tests.iOSDb
{
    /// <summary>
    /// An iTunes backup folder laid out as the phone writes it: Info.plist with the product
    /// version, Manifest.db listing each file, and each file stored under its key (SHA-1 of
    /// "domain-relativePath") in the subfolder named by the key's first two characters.
    /// </summary>
    public sealed class BackupFolder : IDisposable
    {
        public BackupFolder(string productVersion)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(Path);
            var info = new NSDictionary();
            info.Add("Product Version", new NSString(productVersion));
            PropertyListParser.SaveAsXml(info, new FileInfo(System.IO.Path.Combine(Path, "Info.plist")));
            DbContextTests.Run(System.IO.Path.Combine(Path, "Manifest.db"),
                "CREATE TABLE Files (fileID TEXT PRIMARY KEY, domain TEXT, relativePath TEXT, flags INTEGER, file BLOB)");
        }

        public string Path { get; }

        public static string FileKey(string domain, string relativePath)
        {
            using (var sha1 = SHA1.Create())
            {
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(domain + "-" + relativePath)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Lists the file in Manifest.db and makes it a SQLite database built by the given SQL.
        /// </summary>
        public string AddDatabase(string domain, string relativePath, params string[] sql)
        {
            string file = AddFile(domain, relativePath);
            DbContextTests.Run(file, sql);
            return file;
        }

        /// <summary>
        /// Lists the file in Manifest.db (with its MBFile archive, when given, and flags 1) and
        /// stores content under its key when given; returns where the content is stored.
        /// </summary>
        public string AddFile(string domain, string relativePath, byte[] content = null, byte[] archive = null)
        {
            string key = FileKey(domain, relativePath);
            string folder = System.IO.Path.Combine(Path, key.Substring(0, 2));
            Directory.CreateDirectory(folder);
            using (var connection = new SQLiteConnection("Data Source=" + System.IO.Path.Combine(Path, "Manifest.db")))
            using (var command = new SQLiteCommand("INSERT INTO Files (fileID, domain, relativePath, flags, file) VALUES (@key, @domain, @path, 1, @file)", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@key", key);
                command.Parameters.AddWithValue("@domain", domain);
                command.Parameters.AddWithValue("@path", relativePath);
                command.Parameters.AddWithValue("@file", (object)archive ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
            string file = System.IO.Path.Combine(folder, key);
            if (content != null)
            {
                File.WriteAllBytes(file, content);
            }
            return file;
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(Path, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
