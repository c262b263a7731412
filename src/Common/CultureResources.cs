using System.Globalization;
using System.Threading;

namespace WikiquoteScreensaverWPF.Common {
    /// <summary>
    /// The UI languages with resources, and the switch between them; the resources follow the UI culture.
    /// </summary>
    public static class CultureResources {

        public static CultureInfo[] SupportedCultures { get; } = { new CultureInfo("en"), new CultureInfo("de") };

        public static void ChangeCulture(CultureInfo culture) {
            if (culture != null) {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
