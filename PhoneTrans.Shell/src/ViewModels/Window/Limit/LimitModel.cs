/*
 * Holds one row of the feature comparison list: a localized title and a three-state IsFree flag
 * that LimitViewModel fills.
 */
using Prism.Mvvm;

namespace PhoneTrans.Shell.ViewModels.Window.Limit
{
    public class LimitModel : BindableBase
    {
        #region Properties 
        private string _limitTitle;

        public string LimitTitle
        {
            get { return _limitTitle; }
            set { SetProperty(ref _limitTitle, value); }
        }

        /// <summary>
        /// Nullable, so a row can be marked free, not free, or neither.
        /// </summary>
        private bool? _isFree;

        public bool? IsFree
        {
            get { return _isFree; }
            set { SetProperty(ref _isFree, value); }
        }
        #endregion
    }
}
