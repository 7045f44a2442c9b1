using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;

namespace calriVio.Core.GoogleManage.DriveApi.ICommon
{
    /// <summary>
    /// Reads the profile of the signed-in cloud user.
    /// </summary>
    public interface ICloudUser
    {
        Task<CloudUserData> CloudUser(CloudUserAuth auth);
    }
}
