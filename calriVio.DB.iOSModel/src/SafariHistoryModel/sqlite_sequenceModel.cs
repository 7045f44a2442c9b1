/*
 * Shares its name with the VoiceMail sqlite_sequenceModel, so code that imports both namespaces
 * must qualify it.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class sqlite_sequenceModel
    {
        public object name { get; set; }
        public object seq { get;set;} 
    }
}
