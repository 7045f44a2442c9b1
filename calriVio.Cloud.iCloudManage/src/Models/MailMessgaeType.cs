/*
 * Mail folder kinds: inbox, sent, deleted and drafts.
 */
namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// 邮件类型
    /// </summary>
    public enum MailMessgaeType
    {
        INBOX,
        Sent_Messages,
        Deleted_Messages,
        Drafts,

    }
}
