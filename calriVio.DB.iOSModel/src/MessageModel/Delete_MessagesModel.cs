/*
 * Holds a ROWID and guid row. It is internal, so only code in this assembly can use it.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    internal class Delete_MessagesModel
    {
        public long ROWID { get; set; }
        public string guid { get; set; }
    }
}
