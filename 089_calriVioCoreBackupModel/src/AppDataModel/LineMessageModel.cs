namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>
    /// One message of a LINE chat (LineChatModel.MsgModelList); IsRevoverChecked marks it for
    /// recovery, and LineChatModel.MessageCount counts the marked ones.
    /// </summary>
    public class LineMessageModel
    {
        public bool IsRevoverChecked { get; set; }
    }
}
