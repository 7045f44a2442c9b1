/*
 * A bindable base for list items that carry a tri-state check box: a change to IsChecked raises
 * SelectedEvent unless IsStop is set, and subclasses can override SelectChanged to cascade the
 * change. SetSelectState sets IsChecked quietly, so parents and children can push state to each
 * other without looping. The constructor loads the default head, location and file-type icons as
 * pack resources through the main-thread helper.
 */
using Prism.Mvvm;
using System;
using System.Windows.Media;

namespace calriVio.Interactive.Models.SocialModel
{
    public class SelectableBase : BindableBase
    {
        public string Title { get; set; } = "";

        /// <summary>
        /// Public delegate field rather than an event, so owners such as a call group attach and
        /// detach handlers on it directly.
        /// </summary>
        public Action SelectedEvent;
        protected ImageSource DefultHead;
        protected ImageSource DefultGroupHead;
        protected ImageSource DefultLocation_L;
        protected ImageSource DefultLocation_R;
        protected ImageSource DefultFile;
        protected ImageSource DefultVideo;
        protected ImageSource DefultPackage;
        protected ImageSource DefultMusic;
        protected ImageSource DefultImage;

        /// <summary>
        /// While true, SelectChanged and IsSelectedChanged return without raising SelectedEvent;
        /// SetSelectState and the group's recount raise it only around their own IsChecked writes.
        /// </summary>
        protected bool IsStop;

        protected bool isSelected;
        /// <summary>
        /// Starts unchecked; null is the partial state a group takes when some but not all of its
        /// children are checked.
        /// </summary>
        protected bool? isChecked = false;

        public SelectableBase()
        {
            // BitmapImage is a WPF DispatcherObject, so these images are built through the
            // main-thread helper rather than on whichever thread runs the constructor.
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
            {
                DefultHead = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_user.png"));
                DefultGroupHead = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_users.png"));
                DefultLocation_R = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_right_address.png"));
                DefultLocation_L = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_left_address.png"));
                DefultFile = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_document.png"));
                DefultMusic = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_music.png"));
                DefultImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_picture.png"));
                DefultVideo = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_video.png"));
                DefultPackage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_package.png"));
            });
        }

        public bool IsSelected
        {
            get { return isSelected; }
            // Only raises PropertyChanged; unlike IsChecked, changing IsSelected does not reach
            // SelectedEvent.
            set { SetProperty(ref isSelected, value); }
        }

        public bool? IsChecked
        {
            get { return isChecked; }
            // Prism's SetProperty calls SelectChanged only when the new value differs, so writing
            // the same value twice raises SelectedEvent once.
            set { SetProperty(ref isChecked, value, SelectChanged); }
        }

        /// <summary>
        /// Virtual so a group can first notify its own listeners here and then push the new state
        /// down to its children.
        /// </summary>
        protected virtual void SelectChanged()
        {
            if (IsStop)
                return;

            SelectedEvent?.Invoke();
        }

        protected void IsSelectedChanged()
        {
            if (IsStop)
                return;

            SelectedEvent?.Invoke();
        }

        /// <summary>
        /// Writes IsChecked with IsStop raised: PropertyChanged still fires for the UI, but
        /// SelectedEvent does not, so a parent setting a child does not get called back by that
        /// child.
        /// </summary>
        public void SetSelectState(bool isSelected)
        {
            IsStop = true;
            IsChecked = isSelected;
            IsStop = false;
        }
    }
}
