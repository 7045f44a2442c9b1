using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.MessageModel;
using calriVio.DB.Mapper;
using calriVio.DBv15.Entity.MessageEntity;
using Xunit;

namespace Tests.Database
{
    /// <summary>
    /// The program configures the mapper once at its start; the tests that map do the same, once.
    /// </summary>
    public class MapperStart
    {
        static MapperStart()
        {
            AutoMapperManager.Instance.Config();
        }
    }

    public class DbContextTests : IClassFixture<MapperStart>
    {
        /// <summary>
        /// An sms.db whose message table has the columns of the iOS 15 entity, ROWID as key.
        /// </summary>
        private static string NewSmsDb(params string[] sql)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            var columns = typeof(message).GetProperties().Select(p => p.Name).Where(n => n != "ROWID");
            Run(path, new[] { "CREATE TABLE message (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, " + string.Join(", ", columns) + ")" }.Concat(sql).ToArray());
            return path;
        }

        internal static void Run(string path, params string[] sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                foreach (var text in sql)
                {
                    using (var command = new SQLiteCommand(text, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        internal static long Scalar(string path, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    return Convert.ToInt64(command.ExecuteScalar());
                }
            }
        }

        private class SmsDb : DbContext
        {
            public SmsDb(string path) : base(path, true) { }

            public long Insert(List<MessageModel> models, Action<long> progress) =>
                CycleInsert<MessageModel, message>(models, m => m.ROWID, progress);
        }

        [Fact]
        public void ReadsMessageRowsIntoEntitiesAndModels()
        {
            string path = NewSmsDb(
                "INSERT INTO message (ROWID, guid, text, handle_id, date, is_from_me, attributedBody) VALUES (7, 'G-7', 'hello', 3, 1000, 1, x'0102')",
                "INSERT INTO message (ROWID, guid, text, handle_id, date, is_from_me) VALUES (9, 'G-9', NULL, 4, 2000, 0)");

            List<message> rows;
            using (var context = new DbContext(path))
            {
                rows = context.Db.Queryable<message>().ToList().OrderBy(m => m.ROWID).ToList();
            }

            Assert.Equal(new[] { 7, 9 }, rows.Select(m => m.ROWID));
            Assert.Equal("G-7", rows[0].guid);
            Assert.Equal("hello", rows[0].text);
            Assert.Equal(3, rows[0].handle_id);
            Assert.Equal(1000, rows[0].date);
            Assert.Equal(1, rows[0].is_from_me);
            Assert.Equal(new byte[] { 1, 2 }, rows[0].attributedBody);
            Assert.Null(rows[1].text);
            Assert.Null(rows[1].service);
            Assert.Equal(0, rows[1].is_from_me);

            var models = DbContext.iOSEntityToModel<List<MessageModel>>(rows);
            Assert.Equal(9, models[1].ROWID);
            Assert.Equal("G-9", models[1].guid);
            Assert.Equal(4, models[1].handle_id);
            Assert.Equal(2000, models[1].date);
        }

        [Fact]
        public void CycleInsertMapsModelsAndReportsEachRow()
        {
            string path = NewSmsDb("INSERT INTO message (ROWID, guid) VALUES (5, 'old')");
            var reported = new List<long>();
            long last;
            using (var context = new SmsDb(path))
            {
                last = context.Insert(new List<MessageModel>
                {
                    new MessageModel { ROWID = 99, guid = "A", text = "one", handle_id = 2 },
                    new MessageModel { ROWID = 99, guid = "B", text = "two" }
                }, reported.Add);
            }

            Assert.Equal(new long[] { 1, 2 }, reported);
            Assert.Equal(7, last);
            using (var context = new DbContext(path))
            {
                var rows = context.Db.Queryable<message>().Where(m => m.ROWID > 5).ToList().OrderBy(m => m.ROWID).ToList();
                Assert.Equal(new[] { "A", "B" }, rows.Select(m => m.guid));
                Assert.Equal(new[] { 6, 7 }, rows.Select(m => m.ROWID));
                Assert.Equal(2, rows[0].handle_id);
                Assert.Null(rows[1].handle_id);
            }
        }

        [Fact]
        public void CycleInsertThatFails_IsRolledBack_AndLaterInsertsAreKept()
        {
            string path = NewSmsDb("CREATE UNIQUE INDEX message_guid ON message (guid)");
            using (var context = new SmsDb(path))
            {
                Assert.ThrowsAny<Exception>(() => context.Insert(new List<MessageModel>
                {
                    new MessageModel { guid = "A" },
                    new MessageModel { guid = "A" }
                }, null));
                context.Insert(new List<MessageModel> { new MessageModel { guid = "B" } }, null);
            }

            Assert.Equal(0, Scalar(path, "SELECT COUNT(*) FROM message WHERE guid = 'A'"));
            Assert.Equal(1, Scalar(path, "SELECT COUNT(*) FROM message WHERE guid = 'B'"));
        }

        [Fact]
        public void TriggersAreDroppedForWritesAndRestoredAfter()
        {
            string path = NewSmsDb(
                "CREATE TABLE log (n)",
                "CREATE TRIGGER \"after insert\" AFTER INSERT ON message BEGIN INSERT INTO log VALUES (new.ROWID); END");

            using (var context = new DbContext(path))
            {
                context.ClearTrigger();
                context.Db.Insertable(new message { ROWID = 1, guid = "quiet" }).ExecuteCommand();
                Assert.Equal(0, Scalar(path, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger'"));
                context.CreateTrigger();
                context.Db.Insertable(new message { ROWID = 2, guid = "loud" }).ExecuteCommand();
            }

            Assert.Equal(1, Scalar(path, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger'"));
            Assert.Equal(2, Scalar(path, "SELECT n FROM log"));
            Assert.Equal(1, Scalar(path, "SELECT COUNT(*) FROM log"));
        }
    }
}
