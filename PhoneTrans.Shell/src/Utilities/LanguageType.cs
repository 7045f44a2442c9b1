/*
 * Language codes with fixed values 0 to 6, English first.
 */
namespace PhoneTrans.Shell.Utilities
{
    public enum LanguageType
    {
        en = 0,
        fr = 1,
        de = 2,
        es = 3,
        ar = 4,
        zh = 5,
        ja = 6
    }
}
