namespace Project.AndroidData.Enums
{
    /// <summary>
    /// 常见Android手机品牌
    /// </summary>
    public enum AndroidBrandType
    {
        /// <summary>
        /// 未知
        /// </summary>
        MORE,
        /// <summary>
        /// 三星
        /// </summary>
        SAMSUNG,
        /// <summary>
        /// 华为
        /// </summary>
        HUAWEI,
        /// <summary>
        /// 小米
        /// </summary>
        XIAOMI,
        /// <summary>
        /// Oppo
        /// </summary>
        OPPO,
        /// <summary>
        /// Motorola
        /// </summary>
        MOTOROLA,
        /// <summary>
        /// LG电子
        /// </summary>
        LG,
        /// <summary>
        /// 一加手机
        /// </summary>
        ONEPLUS,
        /// <summary>
        /// Vivo
        /// </summary>
        VIVO,
        /// <summary>
        /// 谷歌
        /// </summary>
        GOOGLE,
        /// <summary>
        /// 索尼
        /// </summary>
        SONY,
        /// <summary>
        /// 联想
        /// </summary>
        LENOVO,
        /// <summary>
        /// 华硕
        /// </summary>
        ASUS,
        /// <summary>
        /// 宏达
        /// </summary>
        HTC,
        /// <summary>
        /// 魅族
        /// </summary>
        MEIZU
    }
}
