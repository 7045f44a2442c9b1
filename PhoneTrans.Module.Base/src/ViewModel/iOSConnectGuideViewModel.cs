/*
 * Backs the help popup for connecting an iOS device. The constructor builds two clickable text
 * blocks, a guide line and a contact line, whose embedded link buttons run the same handlers as
 * GuideCommand and ContactUSCommand. The more-help action opens a support web page carrying the
 * product version and a language code taken from the current language setting. The guide action
 * opens a localised address from resources, and the contact action raises the feedback event
 * rather than opening a window here.
 */
using calriVio.MsgModel;
using calriVio.Utilities;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using System;
using System.Linq;

namespace PhoneTrans.Module.Base.ViewModel
{
    /// <summary>
    /// 连接苹果设备 56版本帮助引导viewmodel
    /// </summary>
    public class iOSConnectGuideViewModel:PopupWindowViewModelBase
    {
        public iOSConnectGuideViewModel()
        {
            CloseCommand = new DelegateCommand(OnClose);
            MoreHelpCommand = new DelegateCommand(OnMoreHelp);
            ContactUSCommand = new DelegateCommand(OnContactUS);
            GuideCommand = new DelegateCommand(OnGuide);
            // Built in the constructor so GuideContent and ContactUsContent are ready before the
            // view binds to them.
            CreateClickTip();
        }

        /// <summary>
        /// 关闭按钮命令
        /// </summary>
        public DelegateCommand CloseCommand { get; }

        /// <summary>
        /// 打开工单的命令
        /// </summary>
        public DelegateCommand MoreHelpCommand { get; }

        /// <summary>
        /// 打开引导教程的命令
        /// </summary>
        public DelegateCommand GuideCommand { get; }

        /// <summary>
        /// 联系我们命令
        /// </summary>
        public DelegateCommand ContactUSCommand { get; }

        /// <summary>
        /// 引导提示内容
        /// </summary>
        private Object guideContent;

        /// <summary>
        /// 引导提示内容
        /// </summary>
        public object GuideContent
        {
            get { return guideContent; }
            set { SetProperty(ref guideContent, value); }
        }

        /// <summary>
        /// 联系我们内容
        /// </summary>
        private Object contactUsContent;

        /// <summary>
        /// 联系我们内容
        /// </summary>
        public object ContactUsContent
        {
            get { return contactUsContent; }
            set { SetProperty(ref contactUsContent, value); }
        }

        /// <summary>
        /// 更多帮助
        /// </summary>
        private void OnMoreHelp()
        {
            // The selected language is reduced to one of six codes by substring checks in a fixed
            // order, and the first match wins: "ja-JP" gives "ja", "fr-FR" gives "fr", and an
            // empty setting or any unlisted language gives "en".
            var value = calriVio.Utilities.Config.ConfigTool.Instance.GetValueOfSecondNode<string>(calriVio.Utilities.Config.CRootKey.SeletedLanguageConfigFile, calriVio.Utilities.Config.CSecondNodeKey.CurrentLanguage);
            if(!string.IsNullOrEmpty(value))
            {
                if(value.Contains("ja"))
                {
                    value = "ja";
                }else if(value.Contains("fr"))
                {
                    value = "fr";
                }else if(value.Contains("de"))
                {
                    value = "de";
                }else if(value.Contains("es"))
                {
                    value = "es";
                }else if(value.Contains("ar"))
                {
                    value = "ar";
                }else
                {
                    value = "en";
                }
            }
            else
            {
                value = "en";
            }
            // The query carries the product version resource and the reduced language code, so the
            // page opens for this product and language.
            calriVio.Utilities.TWeb.WebTool.OpenWebPage(string.Format("https://support.example/support/create_ticket.php?signature=pht_win_{0}&lang={1}", GetResourceValue("Product_Version"),value));

        }

        /// <summary>
        /// 创建左侧的引导条目
        /// </summary>
        private void CreateClickTip()
        {
            // Each line passes the same link resource for both link arguments and gets a fresh
            // command bound to the same handler as the matching public command.
            GuideContent = UITool.CreateClickTextBlock(GetResourceValue("New_Connect_Help_Tips5"), GetBrushValue("ExplainFontColor"),
                GetResourceValue("New_Connect_Help_Tips5_link"), GetResourceValue("New_Connect_Help_Tips5_link"),
                new DelegateCommand(OnGuide), "StyleCommonFontButton");

            ContactUsContent = UITool.CreateClickTextBlock(GetResourceValue("New_Connect_Help_Tips6"), GetBrushValue("ExplainFontColor"),
                GetResourceValue("New_Connect_Help_Tips6_link"), GetResourceValue("New_Connect_Help_Tips6_link"),
                new DelegateCommand(OnContactUS), "StyleCommonFontButton");
        }   
        
        
        /// <summary>
        /// 打开精力指引
        /// </summary>
        private void OnGuide()
        {
            calriVio.Utilities.TWeb.WebTool.OpenWebPage(ResourceManager.GetResourceValue("New_Connect_Help_Tips5_url"));
        }

        /// <summary>
        /// 联系我们
        /// </summary>
        private void OnContactUS()
        {
            //此处防止使用彗星窗口，设备管理扫描占资源
            EventAggregator.GetEvent<OpenFeedBackPubSubEvent>().Publish();;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void OnClose()
        {
            // Closing passes false, the only result this popup ever returns.
            CloseDialog(false);
        }
    }
}
