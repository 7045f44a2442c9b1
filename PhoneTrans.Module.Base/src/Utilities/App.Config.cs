/*
 * Lists site variants; an unset UrlType is zero, which is Default.
 */
namespace PhoneTrans.Module.Base.Utilities
{
    public enum UrlType
    {
        Default, AR, DE, ES, JP, FR
    }
}
