/*
 * Builds e-book models from the library asset rows read through IBooks and keeps only those whose
 * file is found in a backup folder on disk. Each book's FileName is matched against the end of the
 * file paths in that folder, and a match supplies BackupPath. A private helper checks a record's
 * uuid against a list of increase entries and marks each entry as compared, so that entry matches
 * only once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.BookModel;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using System.Linq;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class BookService
    {
        private readonly IBooks _books;
        private readonly string _backupName;

        public BookService(IBooks books)
        {
            _books = books;
        }

        /// <summary>
        /// With a null, empty or missing ibookPath no book gets a BackupPath, so the result is
        /// empty; a null asset list also yields an empty list, while a null IBooks yields null.
        /// </summary>
        public List<iBookModel> GetiBookModels(string ibookPath)
        {
            if (_books == null)
            {
                Trace.TraceInformation("----Query Contact _books is Null----");
                return null;
            }

            List<iBookModel> books = new List<iBookModel>();
            var list = _books.GetZBKLIBRARYASSET();
            if (list == null)
                return books;
            foreach (var item in list)
            {
                // A non-blank ZTITLE loses its extension, so "Guide.epub" becomes "Guide"; a blank
                // title is kept as it is.
                var iBook = new iBookModel()
                {
                    RowId = item.Z_PK,
                    CreateDate = (double)item.ZCREATIONDATE.GetValueOrDefault(),
                    Path = item.ZPATH ?? "",
                    FileName = CorrectStringTool.TryGetFileName(item.ZPATH ?? ""),
                    Author = item.ZAUTHOR ?? "",
                    FormatType = item.ZCONTENTTYPE.GetValueOrDefault(),
                    FileSize = item.ZFILESIZE.GetValueOrDefault(),
                    Title = !string.IsNullOrWhiteSpace(item.ZTITLE)
                        ? Path.GetFileNameWithoutExtension(item.ZTITLE)
                        : item.ZTITLE
                };
                books.Add(iBook);
            }
            if (!string.IsNullOrEmpty(ibookPath) && Directory.Exists(ibookPath) && books.Any())
            {
                var files = Directory.GetFiles(ibookPath);
                foreach (var file in files)
                {
                    // Each file goes to the first book in list order whose non-empty FileName ends its
                    // path after a separator;
                    // if several files match one book, the last file seen becomes its BackupPath.
                    var backModel = books.FirstOrDefault(p => EndsWithFileName(file, p.FileName));
                    if (backModel != null)
                    {
                        backModel.BackupPath = file;
                    }
                }
            }
            books.RemoveAll(p => string.IsNullOrEmpty(p.BackupPath));
            return books;
        }

        private static bool EndsWithFileName(string file, string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || file.Length <= fileName.Length || !file.EndsWith(fileName))
                return false;
            char sep = file[file.Length - fileName.Length - 1];
            return sep == Path.DirectorySeparatorChar || sep == Path.AltDirectorySeparatorChar;
        }

        /// <summary>
        /// Returns true when idList is null or uuid is empty; otherwise only the first uncompared
        /// entry with that DataGuid counts, and it copies its DataType into model.
        /// </summary>
        private bool IsDataAvailable(List<IncreasseModel> idList, string uuid, DataBaseModel model)
        {
            bool res = false;
            if (idList == null)
            {
                res = true;
            }
            else if (!string.IsNullOrEmpty(uuid))
            {
                foreach (var item in idList.Where(item => !item.IsCompared && uuid == item.DataGuid))
                {
                    model.DataType = item.DataType;
                    item.IsCompared = true;
                    res = true;
                    break;
                }
            }
            else
            {
                res = true;
            }
            return res;
        }
    }
}
