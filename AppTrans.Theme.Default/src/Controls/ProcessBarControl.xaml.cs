using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// Members are listed in flow order. Reordering them changes their integer values.
    /// </summary>
    public enum Step
    {
        /// <summary>
        /// 首页
        /// </summary>
        Home,
        /// <summary>
        /// 连接设备
        /// </summary>
        ConnectDevice,
        /// <summary>
        /// 选择列表
        /// </summary>
        SelectData,
        /// <summary>
        /// 传输
        /// </summary>
        Transfer,
        /// <summary>
        /// 完成
        /// </summary>
        Complete,

        /// <summary>
        /// The install module's names (AppTrans.Module.Install)
        /// </summary>
        Connect = ConnectDevice,
        Transferring = Transfer,
    }
}
