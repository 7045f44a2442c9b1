namespace calriVio.Utilities.RegistryOperation
{
    /// <summary>
    /// The registry hive a Register works in. Callers name the current user's hive both ways.
    /// </summary>
    public enum RegDomain
    {
        CurrentUser,
        CURRENT_USER = CurrentUser,
        LocalMachine
    }
}
