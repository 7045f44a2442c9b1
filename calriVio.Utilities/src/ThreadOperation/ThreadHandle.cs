namespace calriVio.Utilities.ThreadOperation
{
    /// <summary>
    /// Carries one stop decision down a chain of workers: IsSkip set means stop the current
    /// work, cleared means go on where it was paused.
    /// </summary>
    public class ThreadHandle
    {
        public bool IsSkip { get; set; }
    }
}
