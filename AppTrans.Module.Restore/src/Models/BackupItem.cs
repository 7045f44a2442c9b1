using System;
using System.Collections.Generic;
using System.Windows.Media;
using AppTrans.Interactive.Enums.Backup;
using calriVio.Service.AppQuery.Models;
using Prism.Commands;
using Prism.Mvvm;

namespace AppTrans.Module.Restore.Models
{
    /// <summary>
    /// One backup in a restore list (the program's own backups, iTunes backups), with the commands
    /// of its row.
    /// </summary>
    public class BackupItem : BindableBase
    {
        public int BackupId { get; set; }
        public string BackupName { get; set; }
        public ImageSource BackupIcon { get; set; }
        public string BackupPath { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>Platform and system version, e.g. "iOS 15.4".</summary>
        public string Version { get; set; }
        public string Size { get; set; }
        public int AppCount { get; set; }
        public AppDataType AppType { get; set; }
        public DateTime CreateDate { get; set; }

        /// <summary>Key of the opened backup's query; empty until the backup is opened.</summary>
        public string QueryKey { get; set; }
        public List<DeviceAppModel> BackupData { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public DelegateCommand<BackupItem> SelectCommand { get; set; }
        public DelegateCommand<BackupItem> ViewCommand { get; set; }
        public DelegateCommand<BackupItem> DeleteCommand { get; set; }
    }
}
