/*
 * Lists four guide steps, implicitly numbered 0 to 3 in declaration order.
 */
namespace AppTrans.Module.Restore.ViewModels.Google
{
    public enum GuiderStep
    {
        Install_Special,
        OpenPression,
        Login,
        Restore
    }
}
