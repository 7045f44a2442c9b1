/*
 * Plain record of one imported file: its id, name, status, device serial number and path, plus
 * time and destination fields.
 */
namespace calriVio.Core.iPhoneData
{
    public class ImportFileModel
    {
        public ImportFileModel() { }

        /// <summary>
        /// Time and destination fields start as empty strings here, while the parameterless
        /// constructor leaves them null.
        /// </summary>
        public ImportFileModel(int Id,string Name,string Status
            ,string SerialNumber,string FilePath)
        {
            ImporterId = Id;
            ImporterFileName = Name;
            ImporterFileStatus = Status;
            DeviceSerialNumber = SerialNumber;
            ImporterFilePath = FilePath;
            ImporterFileTime = "";

            DestinationName = "";
            DestinationPath = "";
        }

        public int ImporterId { set; get; }

        public string ImporterFileName { set; get; }

        public string ImporterFileStatus { set; get; }

        public string ImporterFileTime { set; get; }

        public string DeviceSerialNumber { set; get; }

        public string ImporterFilePath { set; get; }

        public string DestinationName { set; get; }

        public string DestinationPath { set; get; }
    }
}
