using System;
using calriVio.Service.BackupQuery.Services.Google.Client;
using calriVio.Service.BackupQuery.Services.Google.Model;
using Prism.Commands;
using Prism.Mvvm;

namespace AppTrans.Module.Restore.Models
{
    /// <summary>
    /// One WhatsApp backup of a Google account in the restore list: a downloaded one (InfoModel
    /// holds its folder) or one still in the cloud, which its client downloads.
    /// </summary>
    public class GoogleBackupItem : BindableBase
    {
        private readonly GoogleBackupClient _client;
        private readonly WhatsAppAccount _account;
        private bool _isSelected;
        private bool _isDownloaded;
        private bool _isShowDownload = true;
        private bool _isShowProgress;
        private double _progress;

        public GoogleBackupItem(GoogleBackupClient client, WhatsAppAccount account, Action<InfoModel> viewDetail, Action<GoogleBackupItem> delete)
        {
            _client = client;
            _account = account;
            _client.ErrorResultEvent += code =>
            {
                IsShowProgress = false;
                IsShowDownload = true;
            };
            ViewCommand = new DelegateCommand(() => viewDetail(InfoModel));
            DeleteCommand = new DelegateCommand(() => delete(this));
            DownloadCommand = new DelegateCommand(OnDownload);
        }

        private void OnDownload()
        {
            IsShowDownload = false;
            IsShowProgress = true;
            Progress = 0;
            _client.Download(_account, InfoModel);
        }

        public string Name { get; set; }
        public string Size { get; set; }
        public string Version { get; set; }
        public DateTime Date { get; set; }
        public InfoModel InfoModel { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool IsDownloaded
        {
            get => _isDownloaded;
            set => SetProperty(ref _isDownloaded, value);
        }

        public bool IsShowDownload
        {
            get => _isShowDownload;
            set => SetProperty(ref _isShowDownload, value);
        }

        public bool IsShowProgress
        {
            get => _isShowProgress;
            set => SetProperty(ref _isShowProgress, value);
        }

        public double Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public DelegateCommand<GoogleBackupItem> SelectCommand { get; set; }
        public DelegateCommand ViewCommand { get; }
        public DelegateCommand DeleteCommand { get; }
        public DelegateCommand DownloadCommand { get; }
    }
}
