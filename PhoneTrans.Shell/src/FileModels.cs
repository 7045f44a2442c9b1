namespace PhoneTrans.Shell
{
	/// <summary>
	/// 文件及其MD5
	/// </summary>
    public    class FileModels
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// MD5值
        /// </summary>
        public string MD5 { get; set; }
    }
}
