/*
 * Models a note record. The constructor gives each new note a key of the form Note/{n}, where n is
 * a positive random Int32 from the cryptographic random generator. It also stamps creation and
 * modification with the current UTC time cut to whole seconds, and fills in fixed entity name,
 * content type and author values. UpdateNoteKey draws a fresh key the same way. LibNotesInfor
 * carries note fields with every value, dates included, held as strings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    /// <summary>
    /// Each note carries its dates twice: as DateTime values, which the constructor fills, and as
    /// double values, which stay at 0 until a caller sets them.
    /// </summary>
    public class Note
    {
        #region 成员域
        private int _rowId = 0;
        #endregion

        public Note()
        {
            // Starting at 0 makes the loop below run at least once.
            int newKeyNo = 0;

            // Four random bytes read as an Int32 come out zero or negative about half the time, so
            // the draw repeats until the value is positive. For example, bytes 00 00 00 80 read
            // little-endian give int.MinValue and are rejected.
            while (newKeyNo <= 0)
            {
                RNGCryptoServiceProvider ran = new RNGCryptoServiceProvider();
                byte[] randomNumberBuff = new byte[4]; // 设置随机数的长度为4
                ran.GetBytes(randomNumberBuff);
                ran.Dispose();
                newKeyNo = BitConverter.ToInt32(randomNumberBuff, 0);
            }

            // A draw of 12345 gives the key "Note/12345".
            string noteKey = string.Format("Note/{0}", newKeyNo);
            this.NoteKey = noteKey;

            #region 创建时间

            // Formatting to whole seconds and parsing back drops the fraction, so 10:15:30.789
            // becomes 10:15:30. The parsed value comes back with an unspecified Kind, not Utc.
            DateTime dt = Convert.ToDateTime(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
            this.DateCreated = dt;
            // Both dates get the same value, so a new note reads as never modified.
            this.DateModified = dt;
            #endregion


            this.RecordEntityName = "com.apple.notes.Note";
            this.ContentType = "text/html";
            this.Author = "calriVio";
        }

        #region 属性
        /// <summary>
        /// 获取或设置Note行id
        /// </summary>
        public int RowId
        {
            get
            {
                return _rowId;
            }
            set
            {
                _rowId = value;
            }
        }

        /// <summary>
        /// 获取或设置Note的Key（已加前面字段）
        /// </summary>
        public string NoteKey { get; set; }

        /// <summary>
        /// 获取或设置Note 的 主题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 获取或设置Note 的 Author
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 获取或设置Note的 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 获取或设置Note记录的实体name
        /// </summary>
        public string RecordEntityName { get; set; }

        /// <summary>
        /// 获取或设置Note记录的创建日期
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// 获取或设置Note记录的创建日期
        /// </summary>
        public double CreatedDate { get; set; }

        /// <summary>
        /// 获取或设置Note记录的修改日期
        /// </summary>
        public DateTime DateModified { get; set; }

        /// <summary>
        /// 获取或设置Note记录的修改日期
        /// </summary>
        public double ModifiedDate { get; set; }

        /// <summary>
        /// 获取或设置Note记录的ContentType
        /// </summary>
        public string ContentType { get; set; }

        #endregion


        /// <summary>
        /// 设置随机数
        /// </summary>
        public void UpdateNoteKey()
        {
            // This repeats the constructor's draw, so the old key is replaced by a new positive
            // random number. No check against other notes' keys is made here.
            int newKeyNo = 0;

            while (newKeyNo <= 0)
            {
                RNGCryptoServiceProvider ran = new RNGCryptoServiceProvider();
                byte[] randomNumberBuff = new byte[4]; // 设置随机数的长度为4
                ran.GetBytes(randomNumberBuff);
                ran.Dispose();
                newKeyNo = BitConverter.ToInt32(randomNumberBuff, 0);
            }

            string noteKey = string.Format("Note/{0}", newKeyNo);
            this.NoteKey = noteKey;
        }
    }

    /// <summary>
    /// 5.0以上 Note 部分信息
    /// </summary>
    public class LibNotesInfor
    {
        /// <summary>
        /// Unlike Note, the dates here are plain strings, with no parsing or format applied by this
        /// class.
        /// </summary>
        public string ID { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string CreateDate { get; set; }
        public string ModifiedDate { get; set; }
        public string ContentType { get; set; }
        public string Author { get; set; }
    }
}
