/*
 * Each property reads and writes its value by name through the ApplicationSettingsBase indexer,
 * and its default is text that the settings system converts to the property's type, such as
 * "White" to a Color. User-scoped settings have setters for the user's choices, while
 * application-scoped ones, the font size bounds and the API address, are read-only. Default is the
 * one shared instance that App and ScreensaverPage read.
 */
using System.Configuration;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace WikiquoteScreensaverWPF.Properties {
    /// <summary>
    /// The user's choices and the application's fixed values.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase {

        public static Settings Default { get; } = new Settings();

        /// <summary>
        /// App turns this language into a culture with GetEquivalentCulture before any window
        /// opens, and ChangeCulture switches the UI resources to it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("en")]
        public XmlLanguage Language { get => (XmlLanguage)this["Language"]; set => this["Language"] = value; }

        [ApplicationScopedSetting, DefaultSettingValue("12")]
        public int MinFontSize => (int)this["MinFontSize"];

        [ApplicationScopedSetting, DefaultSettingValue("72")]
        public int MaxFontSize => (int)this["MaxFontSize"];

        [UserScopedSetting, DefaultSettingValue("Segoe UI")]
        public string FontFamily { get => (string)this["FontFamily"]; set => this["FontFamily"] = value; }

        [UserScopedSetting, DefaultSettingValue("36")]
        public int FontSize { get => (int)this["FontSize"]; set => this["FontSize"] = value; }

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FontWeight FontWeight { get => (FontWeight)this["FontWeight"]; set => this["FontWeight"] = value; }

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FontStyle FontStyle { get => (FontStyle)this["FontStyle"]; set => this["FontStyle"] = value; }

        [UserScopedSetting, DefaultSettingValue("White")]
        public Color ForegroundColor { get => (Color)this["ForegroundColor"]; set => this["ForegroundColor"] = value; }

        [UserScopedSetting, DefaultSettingValue("Black")]
        public Color BackgroundColor { get => (Color)this["BackgroundColor"]; set => this["BackgroundColor"] = value; }

        /// <summary>
        /// QuoteCollector appends its random-page query string to this address.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("https://en.wikiquote.org/w/api.php")]
        public string ApiAddress => (string)this["ApiAddress"];
    }
}
