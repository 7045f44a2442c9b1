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
        UpdateCancel,

        /// <summary>
        /// The types whose captions ConfirmationViewModel (PhoneTrans.Module.Base) forces: OK (CommonButton_OK only),
        /// OK_Cancel, YIK (CommonButton_YIK only), YIK_Cancel, Custom_Cancel (cancel caption only) and
        /// Update_Cancel. Ok keeps the captions the caller passes.
        /// </summary>
        OK,
        OK_Cancel,
        OkCancel = OK_Cancel,
        YIK,
        YIK_Cancel,
        Custom_Cancel,
        Update_Cancel
    }
}
