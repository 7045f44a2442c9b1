namespace calriVio.Core.Backup.Model.ManifestModel
{
    /// <summary>
    /// 文本模型
    /// </summary>
    public class TextModel
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        public string TextContent { get; set; }

        /// <summary>
        /// 文本编辑方式
        /// </summary>
        public bool IsASCII { get; set; }
    }
}
