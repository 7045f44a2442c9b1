/*
 * Writes resources embedded in the running assembly out to a folder, or returns their raw bytes.
 * The manifest resource names are read once at construction, and a requested name matches the
 * first of them that contains it as a substring. LoadResource deletes any existing target file,
 * then either builds a SQLite database by running a .sql resource's text or writes the bytes. Both
 * public methods log failures as trace warnings and return false or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.Text;

namespace calriVio.Utilities.AssemblyLoader
{
    public class ResourceLoadManager
    {
        private static ResourceLoadManager _instance;
        /// <summary>
        /// Created on first access; the constructor is public, so other instances can also exist.
        /// </summary>
        public static ResourceLoadManager Instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new ResourceLoadManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Filled once by the constructor; every lookup searches this list.
        /// </summary>
        List<string> ResourcesNames = new List<string>();
        public ResourceLoadManager()
        {
            ResourcesNames = Assembly.GetExecutingAssembly().GetManifestResourceNames().ToList();
        }

        public bool LoadResource(string targetBaseFolderPath, string ResourceName)
        {

            
            // The file takes the requested name, not the full manifest name: folder "data" and
            // name "app.db" give data/app.db, using the platform's separator.
            string targetResourcePath = Path.Combine(targetBaseFolderPath, ResourceName);
            try
            {
                if (File.Exists(targetResourcePath))
                {
                    // Because the old file is removed first, the size check below never sees a
                    // file, so bytes are always rewritten and a database is always rebuilt.
                    File.Delete(targetResourcePath);
                }
                // Null when no manifest name contains the name; nothing is written and the method
                // returns false, since the file is gone.
                byte[] fbytes = GetResourceFileData(ResourceName);
                if (fbytes != null)
                {
                    Directory.CreateDirectory(targetBaseFolderPath);
                    // A database ships as the SQL text of its empty schema (<name>.sql): the file
                    // is made by running it.
                    if (ResourcesNames.First(p => p.Contains(ResourceName)).EndsWith(".sql"))
                    {
                        // Opening a connection to the new path creates the file, then the whole
                        // schema text runs as one command.
                        CreateDatabase(targetResourcePath, Encoding.UTF8.GetString(fbytes));
                    }
                    else if (!File.Exists(targetResourcePath) || new FileInfo(targetResourcePath).Length != fbytes.Length)
                    {
                        using (FileStream fs = new FileStream(targetResourcePath, FileMode.Create))
                        {
                            fs.Write(fbytes, 0, fbytes.Length);
                        }
                    }
                }
                // Success means only that the file exists afterwards.
                return File.Exists(targetResourcePath);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("release <" + ResourceName + "> to <" + targetBaseFolderPath + "> exception: " + ex.Message);
            }
            return false;
        }
        private static void CreateDatabase(string path, string schema)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
            using (SQLiteCommand command = new SQLiteCommand(schema, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
        private byte[] GetResourceFileData(string resource)
        {
            // A short name such as "db" picks whichever manifest name containing it comes first in
            // the list.
            string resourcePath = ResourcesNames.FirstOrDefault(p => p.Contains(resource));
            if (!string.IsNullOrEmpty(resourcePath))
            {
                byte[] fbytes = null;
                using (Stream resFilestream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
                {
                    // Sized from the stream length, then filled in 64 KiB chunks at the running
                    // offset.
                    fbytes = new byte[resFilestream.Length];
                    byte[] buffer = new byte[65536];
                    int read;
                    int readTotal = 0;
                    while ((read = resFilestream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        Array.Copy(buffer, 0, fbytes, readTotal, read);
                        readTotal += read;
                    }
                    buffer = null;
                }
                return fbytes;
                
            }
            Trace.TraceWarning("<" + resource + "> is not exists in resource list");
            return null;
        }
        /// <summary>
        /// Same lookup as LoadResource without touching disk.
        /// </summary>
        public byte[] LoadResourceData(string ResourceName)
        {

            try
            {
                return GetResourceFileData(ResourceName);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("release <" + ResourceName + "> exception: " + ex.Message);
            }
            return null;
        }
    }
}
