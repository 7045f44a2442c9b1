/*
 * Groups the calls of one contact under a single row whose tri-state check stays in step with its
 * children. Checking the group pushes true or false to each call through SetSelectState, while a
 * change on any call triggers CallSelected, which recounts the children and sets the group to
 * true, false or null. The icon is decoded lazily from IconBytes, with the default head image as
 * fallback.
 */
using calriVio.DB.Viber.Model;
using calriVio.Utilities.TimeStamp;
using calriVio.Utilities.WPF.Photo;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace calriVio.Interactive.Models.SocialModel
{
    public class SocialCallGroupModel : SelectableBase
    {
        private string callTitle;
        private int callCount;
        private string callCountStr;
        private byte[] iconBytes;
        private ImageSource iconImage;
        private List<SocialCallModel> callList;

        public SocialCallGroupModel(ViberCallModel viberCall)
        {
        }

        public SocialCallGroupModel()
        {
        }

        /// <summary>
        /// The base call raises the group's own SelectedEvent first; CallList must already be set
        /// here or the ForEach throws.
        /// </summary>
        protected override void SelectChanged()
        {
            base.SelectChanged();

            if (IsStop)
                return;

            // Anything but true, including the partial null, unchecks every child; SetSelectState
            // keeps the children from calling CallSelected back.
            callList.ForEach(p => p.SetSelectState(IsChecked == true));
        }

        public string CallTitle
        {
            get { return callTitle; }
            set
            {
                SetProperty(ref callTitle, value);
                // Mirrors the title into the base Title.
                Title = callTitle;
            }
        }

        public int CallCount
        {
            get { return callCount; }
            set { SetProperty(ref callCount, value); }
        }

        public string CallCountStr
        {
            get { return callCountStr; }
            set { SetProperty(ref callCountStr, value); }
        }

        public byte[] IconBytes
        {
            get { return iconBytes; }
            set { SetProperty(ref iconBytes, value); }
        }

        public ImageSource IconImage
        {
            get
            {
                // A decoded image is cached; the default head is not, so bytes set later are still
                // decoded on a following read.
                if (iconImage!= null)
                {
                    return iconImage;
                }
                if (IconBytes == null || IconBytes.Length == 0)
                    return DefultHead;

                iconImage = calriVio.Utilities.WPF.Photo.ImageHelper.GetBitMapSource(IconBytes);
                return iconImage;
            }
        }

        public List<SocialCallModel> CallList
        {
            get { return callList; }
            // CallListChanged runs only when a different list reference is assigned, not when
            // items are added to the same list.
            set { SetProperty(ref callList, value, CallListChanged); }
        }

        private void CallListChanged()
        {
            callList.ForEach(p =>
            {
                // Removing before adding leaves exactly one CallSelected handler per call, even
                // for calls that are still subscribed from an earlier list.
                p.SelectedEvent -= CallSelected;
                p.SelectedEvent += CallSelected;
            });
        }

        private void CallSelected()
        {
            // IsStop stops the IsChecked writes below from running SelectChanged, which would
            // otherwise push the recounted state back onto every child and wipe out a partial
            // selection.
            IsStop = true;

            var allCount = callList.Count;
            var checkedCount = callList.Count(p => p.IsChecked == true);
            // Example with 3 calls: 0 checked gives false, 3 gives true, 1 or 2 gives null; an
            // empty list counts 0 of 0 and gives false.
            if (checkedCount == 0)
            {
                IsChecked = false;
            }
            else if (allCount == checkedCount)
            {
                IsChecked = true;
            }
            else
            {
                IsChecked = null;
            }
            IsStop = false;

        }
    }
}
