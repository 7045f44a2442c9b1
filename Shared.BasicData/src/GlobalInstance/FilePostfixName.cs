/*
 * MIME types of contact cards: the universal models' name and the one the phone app gives.
 */
namespace Shared.GlobalInstance
{
    public static class FilePostfixName
    {
        public const string vcardType = "text/vcard";

        public const string vcardTypeInPC = "text/x-vCard";
    }
}
