using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;

namespace calriVio.Core.GoogleManage.DriveApi.ICommon
{
    /// <summary>
    /// Lists a cloud folder's items one page at a time; pageQuery.FileId names the folder.
    /// </summary>
    public interface ICloudFileList
    {
        Task<PageListData<ItemMetaData>> PageList(CloudUserAuth auth, PageQuery pageQuery);
    }
}
