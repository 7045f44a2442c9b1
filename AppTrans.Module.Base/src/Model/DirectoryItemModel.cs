/*
 * One entry of a directory tree, file or folder, with a shortened display name, selection state,
 * media type, icon and its child entries.
 */
using Prism.Mvvm;
using Prism.Commands;
using System.Text;
using System.Collections.ObjectModel;
using AppTrans.Interactive.Enums;

namespace AppTrans.Module.Base.Model
{
    public class DirectoryItemModel : BindableBase
    {
        public string DirectoryName { get; set; }
        public string CurrentDirectory { get; set; }

        public string UiDirectoryName
        {
            get
            {
                // Names of 17 characters or more are cut to 18: the first 6 are kept, "..." is
                // inserted, and the last 9 are kept. For example, a 20-character name gives len 5,
                // so indices 6 to 10 are replaced. DirectoryName must be set before this is read.
                int len = DirectoryName.Length - 15;

                if (len > 1)
                {
                    return ReplaceAt(DirectoryName, 6, len, "...");
                }

                return DirectoryName;
            }
        }

        public bool IsFile { get; set; }
        public bool IsSystem { get; set; }
        public string LocalPath { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private MediaType _mediaType;
        public MediaType MediaType
        {
            get => _mediaType;
            set => SetProperty(ref _mediaType, value);
        }

        private object _icoSource;
        public object IcoSource
        {
            get => _icoSource;
            set => SetProperty(ref _icoSource, value);
        }

        public static string ReplaceAt(string data, int index, int length, string replace)
        {
            // Remove throws ArgumentOutOfRangeException when index plus length runs past the end
            // of data.
            StringBuilder sb = new StringBuilder(data);
            sb.Remove(index, length);
            sb.Insert(index, replace);
            return sb.ToString();
        }

        public DelegateCommand<DirectoryItemModel> OpenFolderCommand { get; set; }

        /// <summary>
        /// Created once and get-only, so children are added to this same instance.
        /// </summary>
        public ObservableCollection<DirectoryItemModel> Child { get; } = new ObservableCollection<DirectoryItemModel>();

        public DirectoryItemModel()
        {
        }
    }
}
