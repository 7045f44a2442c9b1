using System.Configuration;

namespace Core.Google
{
    /// <summary>
    /// Where Google's web APIs are asked. Google's servers are no part of this program: the
    /// "GoogleApiAddress" application setting names the address they are reached at (this machine
    /// by default), and each request's path is put after it.
    /// </summary>
    public static class GoogleApiAddress
    {
        private const string GoogleApiAddressKey = "GoogleApiAddress";
        private const string DefaultGoogleApiAddress = "http://localhost/";

        /// <summary>
        /// The full address of path, e.g. "v1/albums" gives "http://localhost/v1/albums".
        /// </summary>
        public static string Get(string path)
        {
            string address = ConfigurationManager.AppSettings[GoogleApiAddressKey] ?? DefaultGoogleApiAddress;
            return address.TrimEnd('/') + "/" + path;
        }
    }
}
