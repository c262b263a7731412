using System.Windows;
using WikiquoteScreensaverWPF.Common;
using WikiquoteScreensaverWPF.Configuration;
using WikiquoteScreensaverWPF.Screensaver;

namespace WikiquoteScreensaverWPF {
    /// <summary>
    /// Starts what Windows asks for: /s the screensaver, /c or nothing the settings, /p nothing.
    /// </summary>
    public partial class App : Application {

        void Application_Startup(object sender, StartupEventArgs e) {
            CultureResources.ChangeCulture(WikiquoteScreensaverWPF.Properties.Settings.Default.Language.GetEquivalentCulture());
            string mode = e.Args.Length > 0 ? e.Args[0].ToLowerInvariant() : "/c";
            if (mode.StartsWith("/s")) {
                new Main(new ScreensaverPage()).Show();
            } else if (mode.StartsWith("/p")) {
                this.Shutdown();
            } else {
                new Settings().Show();
            }
        }
    }
}
