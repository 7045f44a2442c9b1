/*
 * Runs the WhatsApp guide step of a restore, with an iOS-to-Android direction. On navigation it
 * reads the shared RestoreParameter and subscribes to the base class's guider result. When the
 * guide finishes, it forwards that same parameter to the transfer page. If the target device
 * disconnects, it unsubscribes and steps back.
 */
using Prism.Commands;
using Prism.Regions;
using calriVio.Utilities;
using calriVio.Service.AppTransPackage;
using AppTrans.Theme.Default;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Module.Base.ViewModel.Window;
using System.Windows;
using AppTrans.Module.Restore.Views;
using System.Linq;
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.EventMessage;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Base.ViewModel.Window.WhatsAppStep;

namespace AppTrans.Module.Restore.ViewModels.SocialDetail
{
    public class WhatsAppStepGuiderViewModel : WhatsAppATIStepViewModel
    {
        private RestoreParameter _restoreParameter;

        public WhatsAppStepGuiderViewModel()
        {

        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Removing the handler before adding it again keeps repeated navigations from stacking
            // duplicate handlers, each of which would navigate once.
            base.GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;

            IsChecking = false;
            // If the context has no "RestoreParameter" entry, the next line dereferences a null
            // value.
            _restoreParameter = navigationContext.Parameters.GetValue<RestoreParameter>("RestoreParameter");
            TargetDeviceName = _restoreParameter.DeviceName;
            TargetDevieID = _restoreParameter.DeviceId;
            base.GuiderResultEvent += WhatsAppStepViewModel_GuiderResultEvent;
            ST_Type = SourceToTargerType.IOSToAndroid;
            // The base OnNavigatedTo runs last, so it sees the device fields and direction already
            // set.
            base.OnNavigatedTo(navigationContext);
        }

        void WhatsAppStepViewModel_GuiderResultEvent(bool obj)
        {
            NavigationParameters parameter = new NavigationParameters
            {
                {"RestoreParameter",_restoreParameter},
            };
            // The bool result is not checked, so any guider result moves on to the transfer page
            // with the unchanged parameter.
            ToNextPage("Main_Restore_Transfer", parameter, true);
        }
        public override void OnBack(bool isDefault)
        {
            base.GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;
            base.OnBack();
            if (RegionManager.Regions.Any(i => i.Name == "Main"))
            {
                return;
            }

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

        private void CheckDisConnectedDevice(string devPtr)
        {
            // Only a disconnect of the device held in the parameter triggers the back navigation;
            // other devices are ignored.
            if (_restoreParameter.DeviceId == devPtr)
            {
                if (_restoreParameter.DeviceId == devPtr)
                {
                    _restoreParameter.DeviceId = null;
                }
                // 设备断开并且正在使用的设备，直接返回上一页面
                base.GuiderResultEvent -= WhatsAppStepViewModel_GuiderResultEvent;
                OnBack();
            }
        }

        public override void OnBack()
        {
            base.OnBack();
        }

        public override void OnHome()
        {
            base.OnHome();
            // Home navigation passes no parameter.
            ToNextPage("Main_Restore_Home",null,false);
        }
    }
}
