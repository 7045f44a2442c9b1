/*
 * The program's user settings: the tracking source and the address-bar argument that
 * GoogleSubmitManager reads at start and saves when track.txt gives new ones.
 */
using System.Configuration;

namespace PhoneTrans.Shell.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TrackSource
        {
            get { return (string)this["TrackSource"]; }
            set { this["TrackSource"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TrackUrlSourcce
        {
            get { return (string)this["TrackUrlSourcce"]; }
            set { this["TrackUrlSourcce"] = value; }
        }
    }
}
