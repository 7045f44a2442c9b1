/*
 * Progress snapshot: a current value against a maximum that defaults to 100, plus completed and
 * waiting flags.
 */
namespace calriVio.MsgModel.Models
{
    public class TransficationProgressInfo
    {
        public int MaximumValue { get; set; } = 100;

        public bool Completed { get; set; }

        public int ProgressValue { get; set; }

        public bool IsWaiting { get; set; }
    }
}
