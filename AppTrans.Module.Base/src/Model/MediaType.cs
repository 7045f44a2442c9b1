/*
 * Media categories, where All is the zero and default value.
 */
namespace AppTrans.Module.Base.Model
{
    public enum MediaType
    {
        All,
        Picture,
        Video,
        Files
    }
}
