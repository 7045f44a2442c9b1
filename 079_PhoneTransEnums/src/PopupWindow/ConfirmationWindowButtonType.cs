/*
 * Not flags: OKCancel is 2, which is not Ok | Cancel (that gives 1).
 */
namespace PhoneTrans.Enums.PopupWindow
{
    public enum ConfirmationWindowButtonType
    {
        Ok,
        Cancel,
        OKCancel,
        Yes,
        No,
        YesNo,
        Custom,
        UpdateCancel
    }
}
