/*
 * Holds one phone model in the guide: its name and the step images loaded by CreateList. Models
 * without steps carry a default image, link and tip instead.
 */
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using PhoneTrans.Module.Base.Models;
using System.Collections.Generic;
using System.Windows.Media;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class DeviceProduct : ModelBase
    {
        public DeviceProduct()
        {
            GuideSteps = new List<ImageSource>();
        }
        public string ProductType { get; set; }
        public List<ImageSource> GuideSteps { get; private set; }

        public bool IsHasStep { get; set; }
        public ImageSource DefaultImage { get;  set; }
        public string DefaultClickUrl { get; set; }
        public object DefaultTip { get; set; }

        internal void CreateList(string key)
        {
            // Tries suffixes 1 to 7 and stops at the first missing image, so at most seven steps
            // load and a gap ends the list. For example, key K with K1 and K2 present gives two
            // steps.
            for (int i = 1; i < 8; i++)
            {
                var res = ResourcesContorler.ResourceManager.GetImageSourceValue($"{key}{i}");
                if (res == null)
                {
                    break;
                }
                GuideSteps.Add(res);
            }
        }
    }
}
