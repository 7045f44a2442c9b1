/*
 * Identifies a restore source by explicit integer values 0 through 2.
 */
using AppTrans.Module.Base.Models;

namespace AppTrans.Module.Restore.Enums
{
    public enum RestoreSourcetTypeEnum
    {
        iTunes = 0,
        AppTrans = 1,
        Google = 2
    }
}
