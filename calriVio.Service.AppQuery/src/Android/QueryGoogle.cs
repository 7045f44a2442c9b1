using calriVio.Interactive.Models.SocialModel;
using calriVio.Service.WhatsApp.Merge;
using System.Linq;

namespace calriVio.Service.AppQuery.Android
{
    /// <summary>
    /// The chats and calls of a WhatsApp backup fetched from Google Drive (its folder holds
    /// Databases/msgstore.db), read through FromGoogleBackup.
    /// </summary>
    public class QueryGoogle
    {
        public static QueryGoogle Instance { get; } = new QueryGoogle();

        /// <summary>
        /// Empty collections when the folder holds no message database.
        /// </summary>
        public SocialDetailModel GetSocialDetail(string socialGBackupPath)
        {
            var detailModel = new SocialDetailModel();
            var backup = new FromGoogleBackup(socialGBackupPath);
            var chats = backup.GetWAChats();
            if (chats != null)
            {
                detailModel.ChatCollection = chats.Select(p => new SocialChatModel(p)).ToList();
            }
            var calls = backup.GetWACalls();
            if (calls != null && calls.Any())
            {
                detailModel.CreateCallGroup(calls.Select(p => new SocialCallModel(p)).ToList());
            }
            return detailModel;
        }
    }
}
