/*
 * Holds one voicemail record as a plain data bag. It has the sender, callback number, marker
 * strings, a remote id and the file's name, path and size. The date, duration, expiration and
 * trashed times are raw doubles. String fields start as empty strings and numbers as zero, and the
 * accessors pass values through with no checks or conversion.
 */
using System;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class VoiceMail
    {
        //自定义变量
        private string _sender = ""; //发送者
        /// <summary>
        /// Like the other double time fields, this one is stored unconverted, so its unit and epoch
        /// come from whoever sets it.
        /// </summary>
        private Double _date;
        private Double _duration; //语音时长
        private Double _expiration; //过期时间
        private Double _trashedDate; //消除日期
        /// <summary>
        /// String fields start as "" rather than null, so reading them on a fresh record never
        /// yields null unless a caller assigns null.
        /// </summary>
        private string _callbackNum = "";
        private string _token = ""; //标记
        private string _flags = ""; //标记标志
        private string _remoteUid = ""; //唯一id
        /// <summary>
        /// The file size is a long, so sizes above the Int32 range are kept.
        /// </summary>
        private long _fileSize; //文件大小
        private string _fileName = ""; //文件名称
        /// <summary>
        /// The path is stored as a plain string, and nothing here checks that the file exists or
        /// matches FileName.
        /// </summary>
        private string _filePath = ""; //文件路径

        //属性
        public string Sender
        {
            get { return this._sender; }
            set { this._sender = value; }
        }

        public Double Date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        public Double Duration
        {
            get { return this._duration; }
            set { this._duration = value; }
        }

        public Double Expiration
        {
            get { return this._expiration; }
            set { this._expiration = value; }
        }

        public Double TrashedDate
        {
            get { return this._trashedDate; }
            set { this._trashedDate = value; }
        }

        public string CallbackNum
        {
            get { return this._callbackNum; }
            set { this._callbackNum = value; }
        }

        public string Token
        {
            get { return this._token; }
            set { this._token = value; }
        }

        public string Flags
        {
            get { return this._flags; }
            set { this._flags = value; }
        }

        public string RemoteUid
        {
            get { return this._remoteUid; }
            set { this._remoteUid = value; }
        }

        public long FileSize
        {
            get { return this._fileSize; }
            set { this._fileSize = value; }
        }

        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        public string FilePath
        {
            get { return this._filePath; }
            set { this._filePath = value; }
        }
    }
}
