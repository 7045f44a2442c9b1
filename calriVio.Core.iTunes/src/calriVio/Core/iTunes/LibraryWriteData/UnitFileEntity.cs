/*
 * Holds one file's values in private fields behind plain get/set properties, with no checks or
 * other logic. Strings start empty, counts start at zero and DiscribleFile starts as a new
 * ImportFileDiscrible, so a fresh instance returns no nulls until a caller assigns one.
 */
using System;

namespace calriVio.Core.iTunes.LibraryWriteData
{
    /// <summary>
    /// 项目文件对象
    /// </summary>
    public class UnitFileEntity
    {
        private string _fileaPth = "";
        private string _fileName = "";
        private int _playedCount = 0;
        private int _rating = 0;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so a last play time that was never set reads as
        /// that value rather than as null.
        /// </summary>
        private DateTime _playedDate = new DateTime();
        private string _trackName = "";
        private string _trackAlbum = "";
        private string _trackArtist = "";
        private string _d5Code = "";
        /// <summary>
        /// Each instance owns its own ImportFileDiscrible, whose track, play and rating fields are
        /// kept apart from this class's fields; nothing here copies values between them.
        /// </summary>
        private ImportFileDiscrible _discribleFile = new ImportFileDiscrible();  

        /// <summary>
        /// 项目文件的路径
        /// </summary>
        public string FileaPth
        {
            get { return _fileaPth; }
            set { _fileaPth = value; }
        }
        /// <summary>
        /// 项目文件的名称
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// 播放次数
        /// </summary>
        public int PlayedCount
        {
            get { return _playedCount; }
            set { _playedCount = value; }
        }
        /// <summary>
        /// 评分
        /// </summary>
        public int Rating
        {
            get { return _rating; }
            set { _rating = value; }
        }
        /// <summary>
        /// 上次播放时间
        /// </summary>
        public DateTime PlayedDate
        {
            get { return _playedDate; }
            set { _playedDate = value; }
        }
        public string TrackName
        {
            get { return _trackName; }
            set { _trackName = value; }
        }
        public string TrackAlbum
        {
            get { return _trackAlbum; }
            set { _trackAlbum = value; }
        }
        public string TrackArtist
        {
            get { return _trackArtist; }
            set { _trackArtist = value; }
        }
        public string Md5Code
        {
            // Backed by _d5Code, the only property whose field name differs from its own name.
            get { return _d5Code; }
            set { _d5Code = value; }
        }
        public ImportFileDiscrible DiscribleFile
        {
            get { return _discribleFile; }
            set { _discribleFile = value; }
        }
    }
}
