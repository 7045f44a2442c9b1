/*
 * Error categories ranging from an adb port problem to a general error.
 */
namespace calriVio.AndroidCore.Android
{
    public enum ErrorEnum
    {
        ADBPort,
        NotFoundDevice,
        NotSupportDevcie,
        NotSupportDevcie_Mismatched,
        NormalError
    }
}
