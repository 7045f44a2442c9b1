namespace calriVio.Interactive
{
    /// <summary>
    /// Where FunctionInvoke runs a piece of work.
    /// </summary>
    public enum ThreadInvokeType
    {
        TaskFactory
    }
}
