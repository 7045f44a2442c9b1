/*
 * Module kinds numbered 1 to 4; default value 0 matches none.
 */
namespace AppTrans.Interactive.Enums.Modules
{
    /// <summary>
    /// 模块分类
    /// </summary>
    public enum ModularType
    {
        Transfer = 1,
        Restore = 2,
        Backup = 3,
        Install = 4,
    }
}
