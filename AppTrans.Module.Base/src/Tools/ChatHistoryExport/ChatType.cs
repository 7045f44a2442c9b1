/*
 * Message alignment values: LEFT is zero, RIGHT one, CENTER two.
 */
namespace AppTrans.Module.Base.Tools.ChatHistoryExport
{
    public enum ChatType
    {
        LEFT,
        RIGHT,
        CENTER
    }
}
