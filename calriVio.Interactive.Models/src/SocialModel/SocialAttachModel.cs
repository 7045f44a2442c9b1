using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.Photo;

namespace calriVio.Interactive.Models.SocialModel
{
    /// <summary>
    /// 格式化后的 “附件” 类型
    /// </summary>
    public class SocialAttachModel
    {
    }
}
