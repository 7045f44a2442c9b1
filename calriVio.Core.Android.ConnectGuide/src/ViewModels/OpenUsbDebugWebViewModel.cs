/*
 * Drives a dialog that guides the user to turn on USB debugging. It first shows a list of phone
 * brands; for the picked brand it shows the models and a series of step images. Each time the
 * dialog opens, DialogOpened rebuilds the brand list from the BrandType values, loads each model's
 * step images from resources and hooks each model's check event. Clicking a brand runs
 * OnClickBrand, which switches the view to the steps and checks the brand's first model. Checking
 * a model sets SelectedProduct through Product_CheckChangedEvent, and BackCommand only flips
 * IsSelectedBrand back to the brand list.
 */
using calriVio.Core.Android.ConnectGuide.Enums;
using calriVio.Utilities;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Models;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class OpenUsbDebugWebViewModel : PopupWindowViewModelBase
    {
        public OpenUsbDebugWebViewModel()
        {
            BackVisibility = Visibility.Collapsed;

            ButtonContent = GetResourceValue("PTP_ConnectHelp_Close");
            // Devices starts empty and is filled only in DialogOpened.
            Devices = new System.Collections.ObjectModel.ObservableCollection<DeviceBrand>();            

            this.BackCommand = new DelegateCommand(OnBack);
            this.CloseCommand = new DelegateCommand(() => this.CloseDialog(true));
        }
        private void OnBack()
        {            
            // Only switches back to the brand list. SelectedBrand and its checked model stay set
            // until the next brand click clears them in OnClickBrand, or the dialog opens again.
            IsSelectedBrand = false;
        }      
        private TextBlock _SelectBrandTitle;
        /// <summary>
        /// 标题
        /// </summary>
        public TextBlock SelectBrandTitle
        {
            get { return _SelectBrandTitle; }
            set { SetProperty(ref _SelectBrandTitle, value); }
        }
        private Visibility _BackVisibility = Visibility.Collapsed;
        public Visibility BackVisibility
        {
            get { return _BackVisibility; }
            set { SetProperty(ref _BackVisibility, value); }
        }
        private Visibility _SelectBrandVisibility = Visibility.Collapsed;
        public Visibility SelectBrandVisibility
        {
            get { return _SelectBrandVisibility; }
            set { SetProperty(ref _SelectBrandVisibility, value); }
        }        
     
        private bool _IsLoad;
        /// <summary>
        /// 外链是否完成 true 是 
        /// </summary>
        public bool IsLoad
        {
            get { return _IsLoad; }
            set { SetProperty(ref _IsLoad, value); }
        }
        private string _url;
        public string Url
        {
            get { return _url; }
            set { this.SetProperty<string>(ref _url, value); }
        }

        private string _ButtonContent;
        public string ButtonContent
        {
            get { return _ButtonContent; }
            set { SetProperty(ref _ButtonContent, value); }
        }

        private bool isSelectedBrand;
        /// <summary>
        /// 品牌：选择、步骤条 切换
        /// </summary>
        public bool IsSelectedBrand
        {
            get { return isSelectedBrand; }
            set { SetProperty(ref isSelectedBrand, value); }
        }

        private bool isShowSelectionLine;
        /// <summary>
        /// 是否显示品牌说明
        /// </summary>
        public bool IsShowSelectionLine
        {
            get { return isShowSelectionLine; }
            set { SetProperty(ref isShowSelectionLine, value); }
        }

        private DeviceBrand selectedBrand;
        public DeviceBrand SelectedBrand
        {
            get { return selectedBrand; }
            set { SetProperty(ref selectedBrand, value); }
        }

        private DeviceProduct selectedProduct;
        public DeviceProduct SelectedProduct
        {
            get { return selectedProduct; }
            set { SetProperty(ref selectedProduct, value); }
        }

        /// <summary>
        /// True when the checked model has four or fewer step images. It is set in
        /// Product_CheckChangedEvent.
        /// </summary>
        private bool isOnlyOneItem;
        public bool IsOnlyOneItem
        {
            get { return isOnlyOneItem; }
            set { SetProperty(ref isOnlyOneItem, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<DeviceBrand> Devices { get; set; }


        #region Command
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand BackCommand { get; }        
        public DelegateCommand RefreshCommand { get; }
        public DelegateCommand ViewWebCommand { get; }
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }

        #endregion
        #region Other method
        /// <summary>
        /// Builds the colored title text from resources, keeps it in SelectBrandTitle for binding
        /// and returns the same TextBlock. FontSize is then set to 14 on the created block.
        /// </summary>
        public TextBlock CreateClickText()
        {
            SelectBrandTitle = calriVio.Utilities.WPF.UI.UITool.CreateColorTextBlock(GetResourceValue("AndroidUSBGuider_Title"), GetBrushValue("Brush_Foreground_Normal"), GetBrushValue("Brush_CommomButtonBackground_Normal"), GetResourceValue("USBDebug_HeightLight"), GetResourceValue("USBDebug_HeightLight"),16);
            SelectBrandTitle.FontSize = 14;
            return SelectBrandTitle;           
        }
        public override void DialogOpened(IDialogParameters parameters)
        {
            CreateClickText();
            // Clearing before adding keeps repeated openings from stacking duplicate brands. Each
            // opening builds new brand and model objects.
            IsSelectedBrand = false;
            SelectedBrand = null;
            SelectedProduct = null;
            Devices.Clear();
            Devices.AddRange(CreateDeviceBrands());
            base.DialogOpened(parameters);
        }
        List<DeviceBrand> CreateDeviceBrands()
        {
            List<DeviceBrand> brands = new List<DeviceBrand>();

            // Makes one DeviceBrand per BrandType value in declaration order, so Android, declared
            // last, ends up last in Devices. Parsing the value's name gives back the same value as
            // a typed BrandType.
            foreach (var item in Enum.GetValues(typeof(BrandType)))
            {
                BrandType type = (BrandType)Enum.Parse(typeof(BrandType), item.ToString());

                DeviceBrand brand = new DeviceBrand();
                // Image keys come from the enum name: BrandType.Oppo gives
                // "IMG_ConnectionGuide_Oppo_Logo" and "IMG_ConnectionGuide_Oppo_Logo_Small".
                brand.Logo = GetImageSourceValue($"IMG_ConnectionGuide_{type}_Logo");
                brand.LogoSmall = GetImageSourceValue($"IMG_ConnectionGuide_{type}_Logo_Small");

                switch (type)
                {
                    case BrandType.Samsung:                        
                        // CreateProduct fills the {0} in each key with the brand name, so
                        // "IMG_ConnectionGuide_{0}_GalaxyS8_Step" becomes
                        // "IMG_ConnectionGuide_Samsung_GalaxyS8_Step". DeviceProduct.CreateList
                        // then appends step numbers to it.
                        brand.BrandTypes.Add(CreateProduct(type, "Galaxy S8/S8+", "IMG_ConnectionGuide_{0}_GalaxyS8_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Galaxy S5/S6/S7", "IMG_ConnectionGuide_{0}_GalaxyS5_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Galaxy Note", "IMG_ConnectionGuide_{0}_GalaxyNote_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Galaxy J", "IMG_ConnectionGuide_{0}_GalaxyJ_Step"));
                        break;
                    case BrandType.HuaWei:                        
                        brand.BrandTypes.Add(CreateProduct(type, "Huawei Honor", "IMG_ConnectionGuide_{0}_Honor_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Huawei Mate", "IMG_ConnectionGuide_{0}_Mate_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Huawei P", "IMG_ConnectionGuide_{0}_P_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, GetResourceValue("Other"), "IMG_ConnectionGuide_{0}_Step"));
                        break;
                    case BrandType.Xiaomi:
                        brand.BrandTypes.Add(CreateProduct(type, "MiPlay", "IMG_ConnectionGuide_{0}_MiPlay_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Redmi", "IMG_ConnectionGuide_{0}_Redmi_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, "Xiaomi", "IMG_ConnectionGuide_{0}_xiaomi_Step"));

                        // The last Xiaomi entry has no step images. Instead it carries a picture,
                        // a link resource and a clickable tip whose command opens the
                        // "URL_ConnectTip" page through WebTool.
                        var moreItem = CreateProduct(type, GetResourceValue("More"), "",true);
                        moreItem.DefaultClickUrl = GetResourceValue("URL_ConnectTip");
                        moreItem.DefaultImage = GetImageSourceValue("IMG_ConnectionGuide_Xiaomi_More");

                        string oneonefive = GetResourceValue("MIMU_Title");
                        moreItem.DefaultTip = calriVio.Utilities.WPF.UI.UITool.CreateClickTextBlock(oneonefive, GetBrushValue("Brush_Foreground_Explian"), GetResourceValue("MIMU_Tip"), GetResourceValue("MIMU_Tip"), new DelegateCommand(() => { WebTool.OpenWebPage(GetResourceValue("URL_ConnectTip")); }),"StyleCommonFontButton");
                        brand.BrandTypes.Add(moreItem);
                        break;
                    case BrandType.Android:
                        // Android is the only brand marked IsDefault. Its keys have no {0}, so
                        // string.Format leaves them unchanged.
                        brand.IsDefault = true;
                        brand.BrandTypes.Add(CreateProduct(type, GetResourceValue("Android_above6"), "IMG_ConnectionGuide_Android_6_Step"));
                        brand.BrandTypes.Add(CreateProduct(type, GetResourceValue("Android_between4_5"), "IMG_ConnectionGuide_Android_5_Step"));

                        // The entry for older Android versions has no steps. Its tip's command
                        // opens the feedback popup instead of a web page.
                        var olderAndroid = CreateProduct(type, GetResourceValue("Android_below5"), "",true);
                        olderAndroid.DefaultImage = GetImageSourceValue("IMG_ConnectionGuide_Android_More");
                        string contactUsTip = GetResourceValue("ContactUs_Tip");
                        olderAndroid.DefaultTip = calriVio.Utilities.WPF.UI.UITool.CreateClickTextBlock(contactUsTip, GetBrushValue("Brush_Foreground_Explian"), GetResourceValue("ContactUs_ButtonTip"), GetResourceValue("ContactUs_ButtonTip"), new DelegateCommand(() => { this.OpenDialogWindow(PopupWindowType.FeedBack); }), "StyleCommonFontButton");
                        brand.BrandTypes.Add(olderAndroid);
                        break;                    
                    default:
                        // Every other brand gets one unnamed model whose steps are read as
                        // "IMG_ConnectionGuide_Sony_Step1", "..._Step2" and so on. Every branch
                        // adds at least one model, which OnClickBrand relies on when it calls
                        // First().
                        brand.BrandTypes.Add(CreateProduct(type, "", "IMG_ConnectionGuide_{0}_Step"));
                        break;
                }
                // All brands share OnClickBrand, which acts on the brand only when the command
                // parameter is a DeviceBrand.
                brand.CommandClick = new DelegateCommand<object>(OnClickBrand);

                brands.Add(brand);
            }
            return brands;
        }
        /// <summary>
        /// With isNoStep true, no images are loaded, so GuideSteps stays empty and IsHasStep is
        /// false; the caller fills the Default* properties instead. Every model is subscribed to
        /// Product_CheckChangedEvent.
        /// </summary>
        DeviceProduct CreateProduct(BrandType brandType, string name, string key,bool isNoStep = false)
        {
            DeviceProduct product = new DeviceProduct { ProductType = name,IsHasStep=!isNoStep};

            if (!isNoStep)
            product.CreateList(string.Format(key, brandType.ToString()));

            product.CheckChangedEvent += Product_CheckChangedEvent;

            return product;
        }
        private void Product_CheckChangedEvent(SelectionChagedArg obj)
        {
            // Only a model becoming checked counts; any other notification leaves SelectedProduct
            // as it was.
            if (obj.Data.IsChecked == true)
            {
                SelectedProduct = (DeviceProduct)obj.Data;
                // With 3 step images this gives true and with 5 it gives false; a no-step model
                // with 0 images also gives true.
                IsOnlyOneItem = SelectedProduct.GuideSteps.Count <= 4;
            }
        }
        void OnClickBrand(object obj)
        {
            // Unchecks every model of the previously selected brand before switching. Clicking the
            // same brand again therefore starts clear, and its first model is checked anew.
            SelectedBrand?.BrandTypes.ForEach(p => { p.IsChecked = false; });

            IsSelectedBrand = true;
            SelectedBrand = obj as DeviceBrand;            

            if (SelectedBrand != null)
            {
                // The model choice line shows only for brands with more than one model: Samsung,
                // HuaWei and Xiaomi have four, Android has three, all others one.
                IsShowSelectionLine = SelectedBrand.BrandTypes.Count > 1;
                // The first model is checked by default, and its check event sets SelectedProduct.
                SelectedBrand.BrandTypes.First().IsChecked = true;
            }
        }


        #endregion
    }

}
