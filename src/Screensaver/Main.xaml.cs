/*
 * Screensaver window that shows the given page and ends the whole application on a key press, a
 * mouse button or a large enough mouse movement. The first mouse move only records a reference
 * point, and later moves are measured against that fixed point.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WikiquoteScreensaverLib.Common;
using WikiquoteScreensaverLib.Domain;

namespace WikiquoteScreensaverWPF.Screensaver {
    /// <summary>
    /// This class represent the 'main' window for the screensaver. 
    /// It just shows the given _page.
    /// </summary>
    public sealed partial class Main : Window {

        /// <summary>
        /// Largest distance on either axis, in WPF units, that the mouse may move from the first
        /// recorded point.
        /// </summary>
        private const int MOUSE_SENSITIVITY_THRESHOLD = 50;

        private bool _isActive;

        private Point _mousePosition;

        private readonly ScreensaverPage _page;

        /// <summary>
        /// Without a page, the window keeps whatever content its XAML sets.
        /// </summary>
        public Main() : this(null) {
        }

        public Main(ScreensaverPage page) {
            this.InitializeComponent();

            this._page = page;
            if (page != null) {
                this.Content = this._page;
            }
        }


        void WikiQuoteScreenSaverWindow_KeyDown(object sender, KeyEventArgs e) {
            Application.Current.Shutdown();
        }

        void WikiQuoteScreenSaverWindow_MouseDown(object sender, MouseButtonEventArgs e) {
            Application.Current.Shutdown();
        }

        void WikiQuoteScreenSaverWindow_MouseMove(object sender, MouseEventArgs e) {
            Point nextMousePosition = e.GetPosition(this);

            // The first move records the start point.
            if (!this._isActive) {
                this._mousePosition = nextMousePosition;
                this._isActive = true;
            } else {
                // For example, from a start of (100,100), a move to (150,100) is kept and one to
                // (151,100) shuts down, also when it is reached in many small steps.
                if (Math.Abs(this._mousePosition.X - nextMousePosition.X) > MOUSE_SENSITIVITY_THRESHOLD ||
                    Math.Abs(this._mousePosition.Y - nextMousePosition.Y) > MOUSE_SENSITIVITY_THRESHOLD) {
                    Application.Current.Shutdown();
                }
            }
        }

        void Window_Loaded(object sender, RoutedEventArgs e) { }
    }
}
