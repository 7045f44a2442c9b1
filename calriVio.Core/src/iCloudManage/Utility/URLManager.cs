using System;
using System.Configuration;

namespace calriVio.Core.iCloudManage.Utility
{
    /// <summary>
    /// The addresses ConnectServer asks: the vendor's web service (accounts, drives, shares,
    /// messages, feedback, beta sign-up). The service is no part of this program: the
    /// "CloudServerAddress" application setting names where it is reached (this machine by
    /// default), and each URL is a path after it.
    /// </summary>
    public static class URLManager
    {
        private static string _serverAddress = (ConfigurationManager.AppSettings["CloudServerAddress"] ?? "http://localhost").TrimEnd('/') + "/";

        /// <summary>
        /// The service's address, e.g. "http://127.0.0.1:8080/".
        /// </summary>
        public static string ServerAddress
        {
            get { return _serverAddress; }
            set { _serverAddress = value.TrimEnd('/') + "/"; }
        }

        /// <summary>
        /// Host and port of ServerAddress, sent as the Host header.
        /// </summary>
        public static string Host => new Uri(ServerAddress).Authority;

        public static readonly string ServiceClient = "PhoneTrans";
        public static readonly string UserAgent = "PhoneTrans";

        public static string URL_CreateUser => ServerAddress + "api/register";
        public static string URL_Login => ServerAddress + "api/login";
        public static string URL_AutoLogin => ServerAddress + "api/auto_login";
        public static string URL_ThridLogin => ServerAddress + "api/oauth/login";
        public static string URL_ThridLoginCode => ServerAddress + "api/oauth/code";
        public static string URL_Oauth2 => ServerAddress + "api/oauth2/token";
        public static string URL_User => ServerAddress + "api/user";
        public static string URL_UserInfo => ServerAddress + "api/user/info";
        public static string URL_UserFreeTraffic => ServerAddress + "api/user/free_traffic";
        public static string URL_VIPLimit => ServerAddress + "api/user/vip_limit";
        public static string URL_AccountActivation => ServerAddress + "api/user/activation";
        public static string URL_ActiveEmail => ServerAddress + "api/user/active_email";
        public static string URL_BindCloud => ServerAddress + "api/drive/bind";
        public static string URL_DeleteCloud => ServerAddress + "api/drive";
        public static string URL_RenameCloud => ServerAddress + "api/drive";
        public static string URL_Drive => ServerAddress + "api/drive";
        public static string URL_DriveList => ServerAddress + "api/drive/list";
        public static string URL_TopMenu => ServerAddress + "api/drive";
        public static string URL_Category => ServerAddress + "api/drive/category";
        public static string URL_Check => ServerAddress + "api/drive/check";
        public static string URL_Synchronize => ServerAddress + "api/drive/sync";
        public static string URL_History => ServerAddress + "api/history";
        public static string URL_Share => ServerAddress + "api/share";
        public static string URL_FavoriteShare => ServerAddress + "api/share/favorite";
        public static string URL_GetPushMessageList => ServerAddress + "api/messages";
        public static string URL_GetPushMessageListWidthoutToken => ServerAddress + "api/guest/messages";
        public static string URL_GetHistoryPushMessageList => ServerAddress + "api/messages/history";
        public static string URL_GetHistoryPushMessageListWidthoutToken => ServerAddress + "api/guest/messages/history";
        public static string URL_GetPushMessageDetails => ServerAddress + "api/messages/";
        public static string URL_GetPushMessageDetailsWidthoutToken => ServerAddress + "api/guest/messages/";
        public static string URL_InviteRegister => ServerAddress + "api/invite";
        public static string URL_InviteFriendsEmail => ServerAddress + "api/invite/email";
        public static string URL_PromotionActivateEmail => ServerAddress + "api/promotion/activate_email";
        public static string URL_PromotionInstallSoftware => ServerAddress + "api/promotion/install_software";
        public static string URL_PromotionAddCloud => ServerAddress + "api/promotion/add_cloud";
        public static string URL_StartApplication => ServerAddress + "api/start";
        public static string URL_Feedback => ServerAddress + "api/feedback";
        public static string URL_SendLog => ServerAddress + "api/log";
        public static string URL_BetaTester => ServerAddress + "api/beta_tester";
    }
}
