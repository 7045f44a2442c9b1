/*
 * Two internal enums, each numbered from 0 with seven members, naming Windows registry root keys
 * (RegDomain) and registry value kinds (RegValueKind).
 */
namespace calriVio.Core.AndroidSupport
{
    internal enum RegDomain
    {
        ClassesRoot = 0,
        CurrentUser = 1,
        LocalMachine = 2,
        User = 3,
        CurrentConfig = 4,
        DynDa = 5,
        PerformanceData = 6
    }

    internal enum RegValueKind
    {
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3,
        DWord = 4,
        MultiString = 5,
        QWord = 6
    }
}
