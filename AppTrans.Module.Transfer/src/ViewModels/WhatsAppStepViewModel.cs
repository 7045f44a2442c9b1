/*
 * Drives the WhatsApp guide step in the to-phone flow. On arrival it reads the TransferParameter,
 * copies the device names, IDs and transfer type into the base view model, and subscribes to
 * GuiderResultEvent. When the guide reports a result, the handler detaches itself and chooses the
 * next page. For Android-to-iOS it may show this guide page again to check WhatsApp on the target.
 * Otherwise it goes on to the transferring page. If either selected device disconnects, its ID is
 * cleared and the page goes back.
 */
namespace AppTrans.Module.Transfer.ViewModels
{
    using System.Linq;

    using AppTrans.Interactive.EventMessage;
    using AppTrans.Module.Transfer.Model;
    using AppTrans.Module.Base.Enums;
    using AppTrans.Module.Base.ViewModel.Window.WhatsAppStep;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;

    public class WhatsAppStepViewModel : WhatsAppATIStepViewModel
    {
        protected TransferParameter _transferParameter;
        private string _homeTitle;

        public WhatsAppStepViewModel()
        {       
            // The same text as the first field of the module's ModuleName.
            HomeTitle = "T_Main_Title";
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Detached before being attached again so that reaching this page again, as the
            // re-navigation below does, leaves at most one handler subscribed.
            GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;
            IsChecking = false;
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>("TransferParameter");
            SourceDeviceName = _transferParameter.SourceDeviceName;
            TargetDeviceName = _transferParameter.TargetDeviceName;
            SourceDevieID = _transferParameter.SourceDeviceID;
            TargetDevieID = _transferParameter.TargetDeviceID;
            ST_Type = _transferParameter.STDeiveType;
            // Attached only after the fields above are set, so the handler always sees this
            // navigation's parameter.
            GuiderResultEvent += WhatsAppStepViewModel_GuiderResultEvent;
            base.OnNavigatedTo(navigationContext);

        }
        /// <summary>
        /// 向导页面跳出
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();

            // Goes to the home key with no parameters, so the home page starts a fresh flow.
            ToNextPage("Main_Transfer_Home", null, false);
        }
        private void WhatsAppStepViewModel_GuiderResultEvent(bool obj)
        {
            // Detaching first means only one result is handled for each visit to the page.
            GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;

            // For example, with Android-to-iOS, ChecktargetWhatsapp false and checkfinish false,
            // the flag is set and this guide page is requested again. A later result with the flag
            // still true goes to the else branch and on to the transfer page.
            if (_transferParameter.STDeiveType == SourceToTargerType.AndroidToIOS && !ChecktargetWhatsapp)
            {
                if (checkfinish)
                {
                    var param = new NavigationParameters();
                    param.Add("TransferParameter", _transferParameter);
                    ToNextPage("TransferToPhone_TransAppTransfering", param, true);
                }
                else
                {
                    ChecktargetWhatsapp = true;
                    var param = new NavigationParameters();
                    param.Add("TransferParameter", _transferParameter);
                    ToNextPage("TransferToPhone_TransApp_WhatAppGuider", param, true);
                }
                
            }
            else
            {
                var param = new NavigationParameters();
                param.Add("TransferParameter", _transferParameter);
                ToNextPage("TransferToPhone_TransAppTransfering", param, true);
            }
        }

        public override void OnBack(bool isDefault)
        {
            // Detached so a result raised after leaving the page does not trigger navigation.
            GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;
            base.OnBack();
            
            var view = RegionManager.Regions.Any(i => i.Name == "Main");
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);

            CheckDisConnectedDevice(devPtr);
        }

        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);

            CheckDisConnectedDevice(devPtr);
        }

        /// <summary>
        /// Acts only when devPtr matches a selected device. If the source and target IDs are the
        /// same, only the source is cleared.
        /// </summary>
        private void CheckDisConnectedDevice(string devPtr)
        {
            if (_transferParameter.SourceDeviceID == devPtr || _transferParameter.TargetDeviceID == devPtr)
            {
                if (_transferParameter.SourceDeviceID == devPtr)
                    _transferParameter.SourceDeviceID = null;
                else if (_transferParameter.TargetDeviceID == devPtr)
                    _transferParameter.TargetDeviceID = null;

                // Uses the parameterless OnBack defined below, not OnBack(bool).
                OnBack();
            }
        }

        #region Property
        public string HomeTitle
        {
            get { return _homeTitle; }
            set { SetProperty(ref _homeTitle, value); }
        }


        #endregion
        /// <summary>
        /// Only delegates to the base, and is what OnBack(bool) and CheckDisConnectedDevice reach.
        /// </summary>
        public override void OnBack()
        {
            base.OnBack();
        }
    }
}
