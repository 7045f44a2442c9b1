/*
 * Holds one voice recording: its key, name, date and duration, plus two paths, Path and RealPath.
 * Each value sits in a private field behind a plain accessor, and the string fields start as empty
 * strings.
 */
using System;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 易用苹果手机中备忘录模型类
    /// </summary>
    [Serializable]
    public class VoiceMemoModel : DataBaseModel
    {
        /// <summary>
        /// Numeric backing fields read 0 until assigned.
        /// </summary>
        private int _zpk;
        private double _date;
        /// <summary>
        /// Date and Duration are doubles and are returned exactly as they were set.
        /// </summary>
        private double _duration;

        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }

        private string _path = "";
        /// <summary>
        /// 加密路径
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Kept apart from _path, so setting Path or RealPath never changes the other.
        /// </summary>
        private string _realPath = "";
        /// <summary>
        /// 备份路径
        /// </summary>
        public string RealPath
        {
            get { return _realPath; }
            set { _realPath = value; }
        }

        private string _name = "";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public double Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
    }
 }
