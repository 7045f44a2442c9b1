using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.USB
{
    public enum AndroidBrandType
    {
        /// <summary>
        /// Zero, the default value.
        /// </summary>
        MORE = 0x00,

        /// <summary>
        /// Numbered upward from one; inserting shifts later values.
        /// </summary>
        SAMSUNG,//三星
        HUAWEI,//华为
        XIAOMI,//小米
        OPPO,//OPPO
        MOTOROLA,//摩托罗拉
        LG,//LG
        ONEPLUS,//一加
        VIVO,//VIVO
        GOOGLE,//谷歌
        SONY,//索尼
        LENOVO,//联想
        ASUS,//华硕
        HTC,//htc's
        MEIZU,//魅族

    }
}
