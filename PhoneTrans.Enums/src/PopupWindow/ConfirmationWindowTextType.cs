/*
 * Holds the string keys for the parts of a confirmation popup: title, description, button type,
 * yes and no button text, and icon.
 */
namespace PhoneTrans.Enums.PopupWindow
{
    public class ConfirmationWindowTextType
    {
        public ConfirmationWindowTextType()
        {
        }

        public static string Title = "Title";

        public static string Descrption = "Descrption";

        public static string ButtonType = "ButtonType";

        public static string YesButtonContent = "YesButtonContent";

        public static string NoButtonContent = "NoButtonContent";

        /// <summary>
        /// The value is "Icon", not the field name.
        /// </summary>
        public static string IconContent = "Icon";
    }
}
