/*
 * Module kinds and operation outcome categories, where None is the default. SomeSucceed shares
 * PartSuccess's value, so the two compare equal.
 */
namespace AppTrans.Module.Base.Tools
{
    public enum ModelEnum
    {
        AppTrans,
        Restore,
        Backup,
        Install,
    }

    public enum ResultCategory
    {
        None,
        AllSuccess,
        PartSuccess,
        AllFailed,
        Cancel,

        /// <summary>
        /// The install module's name (AppTrans.Module.Install)
        /// </summary>
        SomeSucceed = PartSuccess
    }
}
