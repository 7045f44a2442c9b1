/*
 * Reads the WhatsApp backups that a Google account keeps on Google Drive. Every call first signs
 * the account in through Google's sign-in, which is not rebuilt: its stand-in (Core.Google's
 * AccountContainer) holds no account, so the client answers as for a wrong account or password
 * and lists or downloads nothing. Google's backup service, reached only after sign-in, is not
 * rebuilt either.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using calriVio.Service.BackupQuery.Services.Google.Model;
using Core.Google.Account;

namespace calriVio.Service.BackupQuery.Services.Google.Client
{
    public class GoogleBackupClient
    {
        public event Action<WhatsAppResultCodeEnum> ErrorResultEvent;

        /// <summary>Raised with the account's backups once they are listed.</summary>
        public event Action<List<InfoModel>> InfoResultEvent;

        /// <summary>
        /// Lists the account's WhatsApp backups; the answer comes through ErrorResultEvent or
        /// InfoResultEvent.
        /// </summary>
        public void GetInfo(WhatsAppAccount account)
        {
            SignIn(account);
        }

        /// <summary>
        /// Downloads one backup of the account; a failure comes through ErrorResultEvent.
        /// </summary>
        public void Download(WhatsAppAccount account, InfoModel info)
        {
            SignIn(account);
        }

        private void SignIn(WhatsAppAccount account)
        {
            if (AccountContainer.Instance.GetAccount(account?.Email) == null)
            {
                Trace.TraceWarning("Google sign-in of <" + account?.Email + "> failed.");
                ErrorResultEvent?.Invoke(WhatsAppResultCodeEnum.ACCOUNT_PASSWORD_ERROR);
            }
        }
    }
}
