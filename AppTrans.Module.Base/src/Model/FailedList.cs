/*
 * Bindable record of one failed item: its name and the error text shown for it.
 */
using Prism.Mvvm;

namespace AppTrans.Module.Base.Model
{
    public class FailedList: BindableBase
    {
        private string name;
        private string errorinfo;
        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }
        public string Errorinfo
        {
            get => errorinfo;
            set => SetProperty(ref errorinfo, value);
        }
    }
}
