using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using calriVio.DB.Viber;
using calriVio.DB.Viber.Model;
using calriVio.Interactive.Models.ManifestModel;

namespace calriVio.Service.AppTransPackage.ViberApp
{
    /// <summary>
    /// Viber chats and calls of a backup (or of an unpacked AppTrans package): the chats come from
    /// the Viber database, their attachments are found among the Viber files of the backup.
    /// </summary>
    public class ViberSercvice
    {
        private readonly iOSViber viber;
        private readonly Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        public ViberSercvice(iOSViber viber, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest)
        {
            this.viber = viber;
            this.getManifest = getManifest;
        }

        /// <summary>
        /// The chats with their messages; an attachment gets the backup file whose path ends in its
        /// name (Viber keeps attachments under their own names in its app and group folders).
        /// </summary>
        public List<ViberChatModel> QueryChat()
        {
            List<ManifestDataModel> files = getManifest?.Invoke(mb => mb.Domain.Contains("viber")) ?? new List<ManifestDataModel>();
            List<ViberChatModel> chats = viber.GetViberConversationList();
            chats.ForEach(chat => chat.MsgModelList?.ForEach(msg =>
            {
                ViberAttachmentModel attachment = msg.AttachmentModel;
                if (attachment == null || string.IsNullOrEmpty(attachment.AttZNAME))
                {
                    return;
                }
                ManifestDataModel file = files.Find(p => p.FilePath != null && p.FilePath.EndsWith("/" + attachment.AttZNAME));
                if (file != null)
                {
                    attachment.AttCachePath = file.FileBackUpPath;
                }
            }));
            return chats;
        }

        public List<ViberCallModel> QueryCall()
        {
            return viber.GetViberCallList();
        }
    }
}
