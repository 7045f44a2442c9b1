/*
 * iBook file record; its constructor only tags FileType as iBook.
 */
namespace Shared.BasicData
{
    [System.Serializable]
    public class UniversaliBook : UniversalFileBase
    {
        public UniversaliBook() : base()
        {
            FileType = Enums.UniversalFileType.iBook;
        }
    }
}
