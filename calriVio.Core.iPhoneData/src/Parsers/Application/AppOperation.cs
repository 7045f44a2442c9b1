/*
 * Names the two app operations; install is 0, the default value.
 */
namespace calriVio.Core.iPhoneData.Parsers.Application
{
    public enum AppOperation
    {
        install,
        remove
    }
}
