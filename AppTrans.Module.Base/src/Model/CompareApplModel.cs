/*
 * Bindable row comparing one app across two sides: icon, name, a source and a target version, and
 * a replace flag that starts as true.
 */
using System.Windows.Media;
using AppTrans.Interactive.Enums;
using Prism.Mvvm;

namespace AppTrans.Module.Base.Model
{
    public class CompareApplModel : BindableBase
    {
        private ImageSource _icon;
        /// <summary>
        /// Writing these public fields directly skips the change notice that the properties raise.
        /// </summary>
        public string _appName;
        public string _targetVersion;
        public string _sourceVersion;
        public string bounldID;

        public ImageSource Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public string AppName
        {
            get => _appName;
            set => SetProperty(ref _appName, value);
        }

        public string TargetVersion
        {
            // The stored version gets a "V" prefix on read, so "1.2" reads as "V1.2" and null
            // reads as "V".
            get => "V" + _targetVersion;
            set => SetProperty(ref _targetVersion, value);
        }

        public string SourceVersion
        {
            get => "V" + _sourceVersion;
            set => SetProperty(ref _sourceVersion, value);
        }

        public bool _isReplace = true;
        public bool IsReplace
        {
            get => _isReplace;
            set => SetProperty(ref _isReplace, value);
        }
    }
}
