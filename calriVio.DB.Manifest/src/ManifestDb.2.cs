/*
 * Reads and writes Files rows through the Db query builder of a context opened from a database
 * path. The upsert, the content update and the by-key delete all match rows by fileID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using calriVio.DB.DataAccessBase.Database;

namespace calriVio.DB.Manifest
{
    public class ManifestDb : DbContext
    {
        public ManifestDb(string dbPath) : base(dbPath, true)
        {
        }
        public List<Files> GetFiles(Expression<Func<Files, bool>> joinExpression = null)
        {
            // A null filter becomes an always-true predicate, so a call with no argument returns
            // every row.
            return Db.Queryable<Files>().Where(joinExpression ?? (i => true)).ToList();
        }
        public int InsertFilesTable(List<Files> files)
        {
            return CycleInsert(files);
        }
        public int InsertFilesTable(Files files)
        {
            // If a row with this fileID exists, every other column is overwritten; otherwise a new
            // row is inserted. Either way, the affected row count is returned.
            if (Db.Queryable<Files>().Where(i => i.fileID.Equals(files.fileID)).Any())
            {
                return Db.Updateable(files).IgnoreColumns(i => i.fileID).Where(i => i.fileID.Equals(files.fileID)).ExecuteCommand();
            }
            return Db.Insertable(files).ExecuteCommand();
        }
        public void UpdateFiles(Files fileRecord)
        {
            // Only the file bytes column is set, so the other stored columns keep their values.
            Db.Updateable<Files>().SetColumns(i => new Files()
            {
                file = fileRecord.file
            }).Where(i => i.fileID == fileRecord.fileID).ExecuteCommand();
        }
        public bool DeleteFile(Files file)
        {
            return (Db.Deleteable<Files>(file).ExecuteCommand() >= 1);
        }
        public bool DeleteFiles(string whereString = null)
        {
            Trace.TraceInformation("Delete Files Sqle Where:" + whereString);
            return (Db.Deleteable<Files>().Where(whereString, null).ExecuteCommand() >= 1);
        }
        public bool DeleteFiles(Expression<Func<Files, bool>> joinExpression = null)
        {
            // A null filter becomes an always-false predicate, so a call with no argument deletes
            // nothing and returns false.
            return (Db.Deleteable<Files>().Where(joinExpression ?? (i => false)).ExecuteCommand() >= 1);
        }

        public void DeleteFileByID(string key)
        {
            Db.Deleteable<Files>().Where(it => it.fileID.Equals(key)).ExecuteCommand();
        }
    }
}
