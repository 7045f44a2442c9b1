using PhoneTrans.Transmission.Interface;

namespace PhoneTrans.Transmission.Transfer.To.Interface
{
    /// <summary>
    /// 定义数据导入接口
    /// </summary>
    public interface IImport 
    {
        #region 方法

        /// <summary>
        /// 导入短信数据
        /// </summary>
        void ImportMessage(object data);

        /// <summary>
        /// 导入联系人数据
        /// </summary>
        void ImportContact(object data);

        /// <summary>
        /// 导入日历数据
        /// </summary>
        void ImportCalendar(object data);

        /// <summary>
        /// 导入通话记录数据
        /// </summary>
        void ImportCallHistory(object data);

        /// <summary>
        /// 导入媒体数据
        /// </summary>
        void ImportMedia(object data);

        /// <summary>
        /// 导入备忘录数据
        /// </summary>
        void ImportNote(object data);

        /// <summary>
        /// 导入文件系统
        /// </summary>
        void  ImportFileSystem(object data);

        /// <summary>
        /// 导入书签数据
        /// </summary>
        void  ImportBookmark(object data);

        /// <summary>
        /// 导入应用程序
        /// </summary>
        void ImportApp(object data);
        #endregion // 方法
    }
}
