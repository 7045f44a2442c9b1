namespace AppTrans.Module.Base.Tools.HtmlModel.Enum
{
    /// <summary>
    /// first 0, second 1, center 2
    /// </summary>
    public enum ChatType
    {
        /// <summary>
        /// Order fixes the numeric values 0 to 2 given above.
        /// </summary>
        LEFT,
        RIGHT,
        CENTER
    }
}
