/*
 * Registers the transfer feature's QR-code service and its pages with the Prism container, each
 * page under a string navigation key, in a to-phone group and a to-PC group. View models in this
 * module move between pages by passing these keys to ToNextPage, so a key renamed here must also
 * be renamed at every such call. All of the setup happens in RegisterTypes.
 */
namespace AppTrans.Module.Transfer
{
    using AppTrans.Module.Transfer.ViewModels;
    using AppTrans.Module.Transfer.ViewModels.ToPC;
    using AppTrans.Module.Transfer.Views;
    using AppTrans.Module.Transfer.Views.ToPC;
    using calriVio.QRCoder;
    using Prism.Ioc;
    using Prism.Modularity;

    /// <summary>
    /// The ModuleName holds several '&amp;'-separated fields, and one of them equals the key
    /// registered below for the home view.
    /// </summary>
    [Module(ModuleName = "T_Main_Title&/Images/public/nav_transfer&Main_Transfer_Home&1")]
    public class TransferModule : IModule
    {
        /// <summary>
        /// Left empty, so the module sets up nothing after its types are registered.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {

        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The QR code of an Android-to-iPhone transfer's install page; only this module draws one.
            containerRegistry.Register<IQRCodeTik, QRCodeTik>();
            containerRegistry.RegisterForNavigation<TransferHomeView, TransferHomeViewModel>("Main_Transfer_Home");
            #region ToPhone
            // Fully qualified because ToPhone and ToPC each declare a DeviceConnectView and a
            // DeviceConnectViewModel.
            containerRegistry.RegisterForNavigation<Views.ToPhone.DeviceConnectView, ViewModels.ToPhone.DeviceConnectViewModel>("TransferToPhone_DeviceConnection");
            containerRegistry.RegisterForNavigation<Views.ToPhone.SelectTransModeView, ViewModels.ToPhone.SelectTransModeViewModel>("TransferToPhone_TransAppMode");
            containerRegistry.RegisterForNavigation<Views.ToPhone.AppDataListView, ViewModels.ToPhone.AppDataListViewModel>("TransferToPhone_TransAppDataList");
            containerRegistry.RegisterForNavigation<Views.ToPhone.AppTransferView, ViewModels.ToPhone.AppTransferViewModel>("TransferToPhone_TransAppTransfering");
            // WhatsAppStepViewModel navigates to this key to show its own page a second time.
            containerRegistry.RegisterForNavigation<WhatsAppStepView, WhatsAppStepViewModel>("TransferToPhone_TransApp_WhatAppGuider");
            #endregion

            #region ToPC
            containerRegistry.RegisterForNavigation<Views.ToPC.DeviceConnectView, ViewModels.ToPC.DeviceConnectViewModel>("TransferToPC_DeviceConnection");
            containerRegistry.RegisterForNavigation<AppDatalistView, AppDataListViewModel>("TransferToPC_TransAppDataList");
            containerRegistry.RegisterForNavigation<Views.ToPC.TransferView, ViewModels.ToPC.TransferViewModel>("TransferToPC_Transfering");
            #endregion
        }
    }
}
