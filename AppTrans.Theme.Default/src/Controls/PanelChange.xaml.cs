namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// These are the kinds of panel the transfer screens switch between.
    /// </summary>
    public enum PanelTypeEnum
    {
        /// <summary>
        /// 在线转移，选择设备界面
        /// </summary>
        Device,
        /// <summary>
        /// 在线转移，显示已连接设备界面
        /// </summary>
        Devices,
        PC,
        /// <summary>
        /// DevicePanel: the box of connected devices to choose from, and the box of a path.
        /// </summary>
        ConnectBox,
        PathBox,
    }
}
