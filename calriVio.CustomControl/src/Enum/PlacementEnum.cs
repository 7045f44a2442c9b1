/*
 * Lists nine placement positions; each member's existing note gives its screen area. Nothing in
 * this document reads it.
 */
namespace calriVio.CustomControl.Enum
{
    /// <summary>
    /// Center comes first, so it has the value 0 and is the default of an unset PlacementEnum
    /// field.
    /// </summary>
    public enum PlacementEnum
    {
        /// <summary>
        /// 中部
        /// </summary>
        Center,
        /// <summary>
        /// 左上
        /// </summary>
        Top,
        /// <summary>
        /// 上中
        /// </summary>
        TopCenter,
        /// <summary>
        /// 左侧
        /// </summary>
        Left,
        /// <summary>
        /// 左中
        /// </summary>
        LeftCenter,
        /// <summary>
        /// 右侧
        /// </summary>
        Right,
        /// <summary>
        /// 右中
        /// </summary>
        RightCenter,
        /// <summary>
        /// 下側
        /// </summary>
        Bottom,
        /// <summary>
        /// 下中
        /// </summary>
        BottomCenter
    }
}
