/*
 * Holds the program's settings on one shared instance, Default, through ApplicationSettingsBase's
 * indexer, which is keyed by name. Each property reads and writes the entry that bears its own
 * name through nameof, so renaming a property also renames its stored entry. Each default is given
 * as text and is converted to the property's type when nothing is stored.
 */
using System.Configuration;
using System.Windows.Media;

namespace Small_DisplayTS.Properties
{
    /// <summary>
    /// The program's settings. The ones the program assigns are user-scoped and saved per user;
    /// the others are read from the application's configuration file.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// SettingsBase.Synchronized marks the new instance as synchronized and returns that same
        /// instance. That is why the cast holds, and why every caller shares one object whose
        /// settings access is synchronized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// User-scoped values can be assigned, but an assignment stays in memory until Save is
        /// called on the settings, which then writes it for the current user.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string NetzWerkPfad
        {
            get => (string)this[nameof(NetzWerkPfad)];
            set => this[nameof(NetzWerkPfad)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BegruessungsBild
        {
            get => (string)this[nameof(BegruessungsBild)];
            set => this[nameof(BegruessungsBild)] = value;
        }

        /// <summary>
        /// The default text is parsed into a bool. The getter unboxes, so a stored value of any
        /// other type makes it throw InvalidCastException.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WerbungsBilderAnzeigen
        {
            get => (bool)this[nameof(WerbungsBilderAnzeigen)];
            set => this[nameof(WerbungsBilderAnzeigen)] = value;
        }

        /// <summary>
        /// Seconds between two advertising pictures.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int WebungsInterval
        {
            get => (int)this[nameof(WebungsInterval)];
            set => this[nameof(WebungsInterval)] = value;
        }

        /// <summary>
        /// The brush type's converter turns the default text, a colour name, into the
        /// SolidColorBrush the getter casts to.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("White")]
        public SolidColorBrush AppBackGroundBrush
        {
            get => (SolidColorBrush)this[nameof(AppBackGroundBrush)];
            set => this[nameof(AppBackGroundBrush)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("White")]
        public SolidColorBrush VkTabsBackGroundBrush
        {
            get => (SolidColorBrush)this[nameof(VkTabsBackGroundBrush)];
            set => this[nameof(VkTabsBackGroundBrush)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("Black")]
        public SolidColorBrush VkTabsForeColor
        {
            get => (SolidColorBrush)this[nameof(VkTabsForeColor)];
            set => this[nameof(VkTabsForeColor)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("Black")]
        public SolidColorBrush LabelsForeColor
        {
            get => (SolidColorBrush)this[nameof(LabelsForeColor)];
            set => this[nameof(LabelsForeColor)] = value;
        }

        /// <summary>
        /// Application-scoped settings have no setter. Their values come from the application's
        /// configuration file, and the default applies when the file has no entry.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string BonFilePath => (string)this[nameof(BonFilePath)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FtpHost => (string)this[nameof(FtpHost)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FtpUser => (string)this[nameof(FtpUser)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FtpPw => (string)this[nameof(FtpPw)];

        /// <summary>
        /// userRoot1 begins with a root name, as Registry.SetValue needs; with subKey1 it names the
        /// key that holds the window placement. Neither may be empty.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("HKEY_CURRENT_USER")]
        public string userRoot1 => (string)this[nameof(userRoot1)];

        /// <summary>
        /// This is read together with userRoot1. The doubled backslash in the default is a single
        /// backslash in the string, so the key path sits two levels below the root.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("Software\\SmallDisplay-TS")]
        public string subKey1 => (string)this[nameof(subKey1)];
    }
}
