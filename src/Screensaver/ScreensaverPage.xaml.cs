/*
 * Applies the font and colour settings to the page once and then shows one Quote at a time as
 * DataContext. A timer calls ShowNextQuote every 15 seconds. When the queue is empty,
 * ShowNextQuote first fetches the quotes of a new random page. The timer ticks and the
 * continuations after await run on the page's dispatcher, so the queue and DataContext are changed
 * there.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using WikiquoteScreensaverLib.Common;
using WikiquoteScreensaverLib.Domain;
using WikiquoteScreensaverWPF.Properties;

namespace WikiquoteScreensaverWPF.Screensaver {
    /// <summary>
    /// Shows a quote and its topic in the chosen font and colours, and the next one every so often.
    /// </summary>
    public sealed partial class ScreensaverPage : Page {

        private const int QUOTE_INTERVAL_SECONDS = 15;

        private readonly QuoteCollector _collector = new QuoteCollector(Settings.Default.ApiAddress);

        private Queue<Quote> _quotes = new Queue<Quote>();

        public ScreensaverPage() {
            this.InitializeComponent();
            this.FontFamily = new FontFamily(Settings.Default.FontFamily);
            this.FontSize = Settings.Default.FontSize;
            TextElement.SetFontWeight(this, Settings.Default.FontWeight);
            TextElement.SetFontStyle(this, Settings.Default.FontStyle);
            this.Foreground = new SolidColorBrush(Settings.Default.ForegroundColor);
            this.Background = new SolidColorBrush(Settings.Default.BackgroundColor);
            // This constructor overload starts the timer at once, and the dispatcher keeps it
            // alive while it is enabled, so no field holds it.
            new DispatcherTimer(TimeSpan.FromSeconds(QUOTE_INTERVAL_SECONDS), DispatcherPriority.Normal,
                    delegate { this.ShowNextQuote(); }, this.Dispatcher);
            // The first quote is requested now rather than after the first 15-second tick.
            this.ShowNextQuote();
        }

        async void ShowNextQuote() {
            // A failed request leaves the page as it is until the next turn.
            if (this._quotes.Count == 0) {
                try {
                    // A page with no quotes gives an empty queue, so DataContext stays as it is
                    // and the next tick fetches again.
                    this._quotes = new Queue<Quote>(await Task.Run(this._collector.GetQuotesAsync));
                } catch (Exception) {
                }
            }
            if (this._quotes.Count > 0) {
                this.DataContext = this._quotes.Dequeue();
            }
        }
    }
}
