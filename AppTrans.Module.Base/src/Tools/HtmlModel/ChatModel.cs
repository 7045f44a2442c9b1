/*
 * Declares an empty internal ChatModel type with no members.
 */
namespace AppTrans.Module.Base.Tools.HtmlModel
{
    class ChatModel
    {
    }
}
