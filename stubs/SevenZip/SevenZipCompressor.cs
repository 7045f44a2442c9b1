/*
 * Stands in for SevenZipCompressor of SevenZipSharp (not served): packs files or a folder into a
 * 7z, zip or tar archive. Zip and tar are written by the served SharpCompress; 7z by
 * SevenZipArchiveWriter with SharpCompress's LZMA encoder. CompressFiles names each entry by its
 * file name; CompressDirectory by its path below the folder (files only, empty folders are not
 * stored).
 */
using SharpCompress.Common;
using SharpCompress.Writers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SevenZip
{
    public class SevenZipCompressor
    {
        public OutArchiveFormat ArchiveFormat { get; set; } = OutArchiveFormat.SevenZip;

        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;

        public CompressionMethod CompressionMethod { get; set; } = CompressionMethod.Default;

        public event EventHandler<ProgressEventArgs> Compressing;

        public event EventHandler<EventArgs> CompressionFinished;

        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            Compress(archiveName, fileFullNames.Select(f => new KeyValuePair<string, string>(Path.GetFileName(f), f)).ToList());
        }

        public void CompressDirectory(string directory, string archiveName)
        {
            string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var files = Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                .Select(f => new KeyValuePair<string, string>(f.Substring(root.Length).Replace('\\', '/'), f))
                .ToList();
            Compress(archiveName, files);
        }

        /// <param name="files">entry name and path of each file</param>
        private void Compress(string archiveName, IList<KeyValuePair<string, string>> files)
        {
            long total = files.Sum(f => new FileInfo(f.Value).Length), done = 0;
            Action<long> progress = bytes =>
            {
                done += bytes;
                Compressing?.Invoke(this, new ProgressEventArgs(ProgressEventArgs.Percent(done, total)));
            };
            using (var output = File.Create(archiveName))
            {
                if (ArchiveFormat == OutArchiveFormat.SevenZip)
                {
                    int dictionary = CompressionLevel == CompressionLevel.Fast ? 1 << 20 : CompressionLevel == CompressionLevel.High ? 1 << 23 : 1 << 22;
                    SevenZipArchiveWriter.Write(output, files, dictionary, progress);
                }
                else
                {
                    var type = ArchiveFormat == OutArchiveFormat.Zip ? ArchiveType.Zip : ArchiveType.Tar;
                    var options = type == ArchiveType.Zip
                        ? new WriterOptions(CompressionType.Deflate, CompressionLevel == CompressionLevel.Fast ? 1 : CompressionLevel == CompressionLevel.High ? 9 : 6)
                        : new WriterOptions(CompressionType.None);
                    using (var writer = WriterFactory.Open(output, type, options))
                    {
                        foreach (var file in files)
                        {
                            using (var source = File.OpenRead(file.Value))
                            {
                                writer.Write(file.Key, source, File.GetLastWriteTime(file.Value));
                            }
                            progress(new FileInfo(file.Value).Length);
                        }
                    }
                }
            }
            CompressionFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
