namespace calriVio.Utilities.PTApplication
{
    /// <summary>
    /// One recorded result: where it happened and the item it concerns (a name, a file or a
    /// model, as the recording code passes it).
    /// </summary>
    public class ResultModel
    {
        public TransmissionType FailedLocation { get; set; }

        public object TransferItem { get; set; }
    }
}
