/*
 * Reads and writes the file index table through the inherited Db client. It supports an optionally
 * filtered query, a batch insert that first drops repeated fileIDs, a single-row upsert, an update
 * of the blob alone, and several forms of delete. Each method runs its own command at once and
 * keeps no state between calls.
 */
using calriVio.DB.DataAccessBase.Database;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.DB.Manifest
{
    public class ManifestDb : DbContext
    {
        public ManifestDb(string dbPath)
            : base(dbPath, true) { }

        /// <summary>
        /// 返回的list可能为空
        /// </summary>
        /// <param name="joinExpression"></param>
        /// <returns></returns>
        public List<Files> GetFiles(Expression<Func<Files, bool>> joinExpression = null)
        {
            // A null filter becomes an always-true predicate, so GetFiles() returns every row; no
            // match yields an empty list.
            return
                Db.Queryable<Files>()
                .Where(joinExpression ?? (i => true))
                .ToList();
        }

        #region files
        public int InsertFilesTable(List<Files> files)
        {
            // Distinct keeps the first entry for each fileID in list order, so IDs A, B, A become
            // A, B and the second A is dropped.
            var noRepeatFiles = files.Distinct(new FilesComparer()).ToList();
            return base.CycleInsert<Files>(noRepeatFiles);
        }

        public int InsertFilesTable(Files files)
        {
            // Upsert: an existing row with this fileID has every other column overwritten;
            // otherwise a new row is inserted. Both paths return the affected row count.
            if (Db.Queryable<Files>().Where(i => i.fileID.Equals(files.fileID)).Any())
            {
                return Db.Updateable(files).IgnoreColumns(i => i.fileID).Where(i => i.fileID.Equals(files.fileID)).ExecuteCommand();
            }
            else
            {
                return Db.Insertable(files).ExecuteCommand();
            }
        }

        public void UpdateFiles(Files fileRecord)
        {
            // Only the file blob is written; the other columns keep their stored values, and an
            // unknown fileID changes nothing.
            Db.Updateable<Files>()
            .SetColumns(i => new Files()
            {
                file = fileRecord.file,
            })
            .Where(i => i.fileID == fileRecord.fileID).ExecuteCommand();
        }

        public bool DeleteFile(Files file)
        {
            return Db.Deleteable<Files>(file).ExecuteCommand() >= 1;
        }
		
		public bool DeleteFiles(string whereString = null)
        {
            Trace.TraceInformation("Delete Files Sqle Where:" + whereString);
            return Db.Deleteable<Files>().Where(whereString, null).ExecuteCommand() >= 1;
        }

        public bool DeleteFiles(Expression<Func<Files, bool>> joinExpression = null)
        {
            // A null filter becomes an always-false predicate, so calling with no argument deletes
            // nothing and returns false.
            return
                Db.Deleteable<Files>()
                  .Where(joinExpression ?? (i => false))
                .ExecuteCommand() >= 1;
        }

        public void DeleteFileByID(string key)
        {
            Db.Deleteable<Files>().Where(it => it.fileID.Equals(key)).ExecuteCommand();
        }
        #endregion

        /// <summary>
        /// Two records count as equal when their fileID strings match, whatever their other fields
        /// hold.
        /// </summary>
        private class FilesComparer : IEqualityComparer<Files>
        {

            public bool Equals(Files x, Files y)
            {
                if (Object.ReferenceEquals(x, y)) return true;

                if (x == null || y == null)
                    return false;

                return x.fileID == y.fileID;
            }

            public int GetHashCode(Files files)
            {
                if (files == null)
                    return 0;

                int hashfileID = files.fileID.GetHashCode();
                int hashfileID_2 = files.fileID.GetHashCode();

                return hashfileID ^ hashfileID_2;
            }
        }
    }
}
