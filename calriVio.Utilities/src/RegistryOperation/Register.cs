using Microsoft.Win32;

namespace calriVio.Utilities.RegistryOperation
{
    /// <summary>
    /// Reads values of one registry key, e.g. the AppData path under the current user's
    /// Shell Folders key.
    /// </summary>
    public class Register
    {
        private readonly string _subKey;
        private readonly RegDomain _domain;

        public Register(string subKey, RegDomain domain)
        {
            _subKey = subKey.TrimEnd('\\');
            _domain = domain;
        }

        private RegistryKey OpenKey()
        {
            RegistryKey root = _domain == RegDomain.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;
            return root.OpenSubKey(_subKey);
        }

        public bool IsSubKeyExist()
        {
            using (RegistryKey key = OpenKey())
            {
                return key != null;
            }
        }

        /// <summary>
        /// The value of name under the key, or null when the key or the value is missing.
        /// </summary>
        public object ReadRegeditKey(string name)
        {
            using (RegistryKey key = OpenKey())
            {
                return key?.GetValue(name);
            }
        }
    }
}
