/*
 * Stands in for SevenZipExtractor of SevenZipSharp (not served): unpacks a 7z, zip or tar archive
 * through the served SharpCompress, which tells the format from the file itself (the format a
 * caller names is not checked against it). The archive is opened by the constructor.
 */
using SharpCompress.Archives;
using SharpCompress.Common;
using System;
using System.IO;
using System.Linq;

namespace SevenZip
{
    public class SevenZipExtractor : IDisposable
    {
        private readonly IArchive _archive;

        public SevenZipExtractor(string archiveFullName)
        {
            _archive = ArchiveFactory.Open(archiveFullName, null);
        }

        public SevenZipExtractor(string archiveFullName, InArchiveFormat format) : this(archiveFullName)
        {
        }

        public event EventHandler<ProgressEventArgs> Extracting;

        public event EventHandler<EventArgs> ExtractionFinished;

        /// <summary>Unpacks every entry below directory, keeping the entries' paths; existing files are overwritten.</summary>
        public void ExtractArchive(string directory)
        {
            Directory.CreateDirectory(directory);
            var files = _archive.Entries.Where(e => !e.IsDirectory).ToList();
            long total = files.Sum(e => e.Size), done = 0;
            foreach (var entry in files)
            {
                entry.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                done += entry.Size;
                Extracting?.Invoke(this, new ProgressEventArgs(ProgressEventArgs.Percent(done, total)));
            }
            ExtractionFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the entry named fileName ('\' and '/' alike) into stream.</summary>
        public void ExtractFile(string fileName, Stream stream)
        {
            string name = fileName.Replace('\\', '/');
            var entry = _archive.Entries.FirstOrDefault(e => !e.IsDirectory && e.Key.Replace('\\', '/') == name);
            if (entry == null)
            {
                throw new ArgumentOutOfRangeException(nameof(fileName), $"The archive holds no file named {fileName}.");
            }
            entry.WriteTo(stream, null);
            Extracting?.Invoke(this, new ProgressEventArgs(100));
            ExtractionFinished?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
