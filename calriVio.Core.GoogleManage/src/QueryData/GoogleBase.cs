/*
 * Base of the loaders that read one Google account's data (contacts, calendars) for backup.
 * A loader runs InitData on a background task and sets IsLoadComplete when done; setting it
 * raises LoadCompleteEvent, which is how callers that found the data still loading get it later.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.GoogleManage.DriveApi.ICommon;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Utilities.ThreadOperation;
using Core.Google.Account;

namespace calriVio.Core.GoogleManage.QueryData
{
    public abstract class GoogleBase : ThreadControl
    {
        private bool _isLoadComplete;

        protected GoogleBase(string GoogleID)
        {
            GoogleId = GoogleID;
        }

        public string GoogleId { get; private set; }

        /// <summary>
        /// The account's authorization, or null when the account is not signed in.
        /// </summary>
        public CloudUserAuth UserAuth
        {
            get
            {
                AccountAuth account = AccountContainer.Instance.GetAccount(GoogleId);
                return account == null ? null : new CloudUserAuth(account.AccountInfo);
            }
        }

        /// <summary>
        /// Number of items loaded.
        /// </summary>
        public int CountNumber { get; set; }

        public event Action LoadCompleteEvent;

        public bool IsLoadComplete
        {
            get { return _isLoadComplete; }
            set
            {
                _isLoadComplete = value;
                if (value && LoadCompleteEvent != null)
                {
                    LoadCompleteEvent();
                }
            }
        }

        /// <summary>
        /// Downloads the requests one after another, holding while the loader is paused and
        /// stopping once it is skipped.
        /// </summary>
        public void DownloadData(IDownload download, List<DownloadRequest> downloadRequests)
        {
            foreach (DownloadRequest downloadRequest in downloadRequests)
            {
                CheckThread();
                if (IsSkip)
                {
                    return;
                }
                download.Download(UserAuth, downloadRequest, null).GetAwaiter().GetResult();
            }
        }
    }
}
