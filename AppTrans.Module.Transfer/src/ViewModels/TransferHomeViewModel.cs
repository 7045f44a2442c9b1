/*
 * Acts as the transfer home page, where the user picks transfer to phone or transfer to PC. Each
 * command logs and tracks the click, stores the chosen mode in one shared TransferParameter,
 * navigates to that flow's device-connection page with the parameter attached, and then sets the
 * buy-link mode. Showing the home page again resets the buy-link mode to None.
 */
namespace AppTrans.Module.Transfer.ViewModels
{
    using AppTrans.Module.Transfer.Enums;
    using AppTrans.Module.Transfer.Model;
    using AppTrans.Module.Base;
    using AppTrans.Module.Base.Enums;
    using calriVio.Analysis.GoogleTracing;
    using calriVio.Utilities.BuyLink;
    using Prism.Commands;
    using Prism.Regions;
    using System.Diagnostics;

    public class TransferHomeViewModel : ModuleBase
    {
        /// <summary>
        /// One instance is created in the constructor and reused by both commands, so each click
        /// overwrites its SelectModule and IsLimit.
        /// </summary>
        TransferParameter _transferParameter;
        /// <summary>
        /// The field has the same name and type as the SelectModule enum, so C# resolves
        /// SelectModule.Trans_To_Phone below to the enum member.
        /// </summary>
        private SelectModule SelectModule;

        public TransferHomeViewModel()
        {
            _transferParameter = new TransferParameter();
            TransferToPhoneCommand = new DelegateCommand(TransferToPhoneExecute);
            TransferToPCCommand = new DelegateCommand(TransferToPCExecute);
        }

        public DelegateCommand TransferToPhoneCommand { get; }
        private void TransferToPhoneExecute()
        {
            System.Diagnostics.Trace.TraceInformation("=======Select Transfer To Phone Mode=======");
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_Phone, EventAction.ATTP_Click_homepage_transfer_button_to_start, "By:Click");
            SelectModule = SelectModule.Trans_To_Phone;
            _transferParameter.SelectModule = SelectModule;
            // Reset on every start so a flag left over from an earlier pass is not carried into
            // the new flow.
            _transferParameter.IsLimit = false;
            var param = new NavigationParameters();
            // Later pages read the parameter back under the "TransferParameter" key.
            param.Add("TransferParameter", _transferParameter);
            ToNextPage("TransferToPhone_DeviceConnection", param, true);
            // Runs after navigation has been requested, so the buy-link mode is TransferTo while
            // the to-phone flow runs.
            BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.TransferTo;
        }

        public DelegateCommand TransferToPCCommand { get; }
        private void TransferToPCExecute()
        {
            System.Diagnostics.Trace.TraceInformation("=======Select Transfer To PC Mode=======");
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_PC, EventAction.ATTC_Click_homepage_transfer_button_to_start, "By:Click");
            SelectModule = SelectModule.Trans_To_PC;
            _transferParameter.SelectModule = SelectModule;
            _transferParameter.IsLimit = false;
            var param = new NavigationParameters();
            param.Add("TransferParameter", _transferParameter);
            ToNextPage("TransferToPC_DeviceConnection", param, true);
            // For the to-PC flow the buy-link mode is TransferFrom.
            BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.TransferFrom;
        }

        #region Overrides
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Hompage Show";

            // Clears the mode that either command set, so returning home shows no flow-specific
            // buy link.
            BuyModelLinkManager.GetInstance().BuyModelLinks = BuyModelLinks.None;
            base.OnNavigatedTo(navigationContext);
        }
        #endregion
    }
}
