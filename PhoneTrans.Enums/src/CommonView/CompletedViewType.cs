/*
 * Names five completion views numbered 0 to 4, so the default value is FixiOS.
 */
namespace PhoneTrans.Enums.CommonView
{
    public enum CompletedViewType
    {
        FixiOS,
        FixiTunes,
        iOSRecover,
        iOSReinstall,
        iOSReset
    }
}
