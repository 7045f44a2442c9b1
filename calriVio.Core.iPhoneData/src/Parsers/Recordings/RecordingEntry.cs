/*
 * Holds the details of one voice recording as a plain record of private fields, each behind a
 * get/set property, with no logic of its own beyond what BaseDatabaseElement supplies.
 */
using System.IO;

using calriVio.Core.iPhoneData.Parsers.Recordings;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Parsers.Recordings
{
    public class RecordingEntry : BaseDatabaseElement
    {
        int _z_PK;
        long _pid;
        string _Name;
        /// <summary>
        /// The duration is held twice, as text here and as a number in _timelength, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        string _Time;
        double _timelength;
        double _Recorded;
        string _Path;
        /// <summary>
        /// The size is also held as text and as a byte-style count in _sizelength, with no link
        /// between them here.
        /// </summary>
        string _Size;
        long _sizelength;
        string _recordingkey;


        /// <summary>
        /// This is kept apart from _Path, so a recording can carry both its source location and an
        /// export target.
        /// </summary>
        string _exportPath;

        public int Z_PK
        {
            get { return _z_PK; }
            set { _z_PK = value; }
        }
        public long Pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        public double Timelength
        {
            get { return _timelength; }
            set { _timelength = value; }
        }
        public long Sizelength
        {
            get { return _sizelength; }
            set { _sizelength = value; }
        }
        public string ExportPath
        {
            get { return _exportPath; }
            set { _exportPath = value; }
        }
        public string Recordingkey
        {
            get { return _recordingkey; }
            set { _recordingkey = value; }
        }
        public string Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }



        public double Recorded
        {
            get { return _Recorded; }
            set { _Recorded = value; }
        }
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Leaves every field at its default, with null strings and zero numbers, until a caller
        /// fills them.
        /// </summary>
        public RecordingEntry()
        {
        }
    }
}
