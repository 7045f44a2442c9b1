/*
 * Numbers five error kinds from 0 to 4, ending with NormalError.
 */
namespace calriVio.Core.AndroidSupport
{
    public enum ErrorEnum
    {
        ADBPort = 0,
        NotFoundDevice = 1,
        NotSupportDevcie = 2,
        NotSupportDevcie_Mismatched = 3,
        NormalError = 4
    }
}
