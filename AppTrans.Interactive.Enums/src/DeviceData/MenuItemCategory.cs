/*
 * Menu categories as bit flags; None is 0 and All is its own bit (16), not the others combined.
 */
using System;

namespace AppTrans.Interactive.Enums.DeviceData
{
    /// <summary>
    /// 数据分类
    /// </summary>
    [Flags]
    public enum MenuItemCategory
    {
        Apps = 1 << 0,
        WhatsApp = 1 << 1,
        Viber = 1 << 2,
        Line = 1 << 3,
        All = 1 << 4,
        None = 0,
        Info = 1 << 5,
        Apk = 1 << 6,
    };
}
