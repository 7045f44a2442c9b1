/*
 * Reads entries out of zip packages (an .ipa app, an .epub book) for the app and book transfers,
 * through the served SharpZipLib. Each method opens the package, writes the entries it wants to
 * files below the target it is given and closes the package; a password that is not empty opens
 * encrypted entries. A package that cannot be read is logged and leaves no more files than were
 * written before the failure, so callers tell success by the files that exist afterwards.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace calriVio.Utilities.ZIP
{
    public static class ZipClass
    {
        /// <summary>The app's own Info.plist: Payload/Name.app/Info.plist.</summary>
        private static readonly Regex AppInfoPlist = new Regex(@"^Payload/[^/]+\.app/Info\.plist$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Unpacks the whole book below targetPath, keeping the entries' paths, and adds the
        /// unpacked bytes to unZipSize.
        /// </summary>
        public static void UnZipEPUBFiles(string zipPath, string targetPath, string password, ref long unZipSize)
        {
            Extract(zipPath, password, name => Path.Combine(targetPath, name), out long size);
            unZipSize += size;
        }

        /// <summary>
        /// Writes the book's package file (the first .opf entry) to opfPath and its
        /// iTunesMetadata.plist to metadataPath.
        /// </summary>
        public static void GetiBookOPFFile(string zipPath, string opfPath, string metadataPath, string password)
        {
            bool opfFound = false;
            Extract(zipPath, password, name =>
            {
                if (!opfFound && name.EndsWith(".opf", StringComparison.OrdinalIgnoreCase))
                {
                    opfFound = true;
                    return opfPath;
                }
                return name == "iTunesMetadata.plist" ? metadataPath : null;
            }, out _);
        }

        /// <summary>
        /// Writes the app's Info.plist and the package's iTunesMetadata.plist directly into
        /// targetPath.
        /// </summary>
        public static void GetAppSyncFile(string ipaPath, string targetPath, string password)
        {
            Extract(ipaPath, password, name => AppInfoPlist.IsMatch(name) || name == "iTunesMetadata.plist"
                ? Path.Combine(targetPath, Path.GetFileName(name)) : null, out _);
        }

        /// <summary>
        /// Writes the package's top-level entry fileName into targetPath and returns the file's
        /// path, or "" when the package holds no such entry.
        /// </summary>
        public static string UnZipExtractMetadata(string zipPath, string fileName, string targetPath, string password)
        {
            string target = Path.Combine(targetPath, fileName);
            return Extract(zipPath, password, name => name == fileName ? target : null, out _) > 0 ? target : "";
        }

        /// <summary>
        /// Unpacks every entry below the package's folder folderName into targetPath, keeping the
        /// "folderName/..." paths. Returns 0, or 1 when no entry was unpacked.
        /// </summary>
        public static int UnMakeZipFolder(string zipPath, string folderName, string targetPath, string password)
        {
            string prefix = folderName.TrimEnd('/') + "/";
            return Extract(zipPath, password, name => name.StartsWith(prefix) ? Path.Combine(targetPath, name) : null, out _) > 0 ? 0 : 1;
        }

        /// <summary>
        /// Writes each file entry to the path target gives for its name ('/' separated), skipping
        /// those it gives null for. Returns how many were written; size gets their unpacked bytes.
        /// </summary>
        private static int Extract(string zipPath, string password, Func<string, string> target, out long size)
        {
            int count = 0;
            size = 0;
            try
            {
                using (var zip = new ZipFile(zipPath))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                    }
                    foreach (ZipEntry entry in zip)
                    {
                        string path = entry.IsFile ? target(entry.Name) : null;
                        if (path == null)
                        {
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                        using (var input = zip.GetInputStream(entry))
                        using (var output = File.Create(path))
                        {
                            input.CopyTo(output);
                        }
                        count++;
                        size += entry.Size;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError($"Unzip <{zipPath}> failed: {ex.Message}");
            }
            return count;
        }
    }
}
