/*
 * A settings window that edits the shared Properties.Settings.Default object directly: check boxes
 * and the language box write into it from their handlers, the font boxes and the color picker are
 * bound to it, and any change to it sets a dirty flag. OK applies the selected culture and saves
 * only when that flag is set, while Cancel reloads the stored values so that the edits made while
 * the window was open are dropped. Loaded fills the language selection, the font lists and their
 * bindings, and it must run before a user language change is stored.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;
using WikiquoteScreensaverWPF.Common;
using WikiquoteScreensaverWPF.Properties;
using WikiquoteScreensaverWPF.Screensaver;

namespace WikiquoteScreensaverWPF.Configuration {
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public sealed partial class Settings : Window {

        /// <summary>
        /// Binding paths used by ShowColorPicker, so they must match the names of the settings
        /// properties.
        /// </summary>
        private const string FOREGROUND_COLOR_PROPERTY_NAME = "ForegroundColor";
        private const string BACKGROUND_COLOR_PROPERTY_NAME = "BackgroundColor";

        /// <summary>
        /// Set by a change to any settings property; OK saves and Cancel reloads only when it is
        /// true.
        /// </summary>
        private bool _dirty;

        /// <summary>
        /// Stays false until Loaded finds the stored language in the list, so only selections made
        /// after that are written back to the settings.
        /// </summary>
        private bool _selectedItemSet;

        public Settings() {
            this.InitializeComponent();
            this.FontWeightCheckBox.Content = Properties.Resources.Bold;
            this.FontStyleCheckBox.Content = Properties.Resources.Italic;
            this.SelectUILanguageBox.ItemsSource = CultureResources.SupportedCultures;
            this.ForegroundColorButton.Content = Properties.Resources.SelectForegroundColor;
            this.BackgroundColorButton.Content = Properties.Resources.SelectBackgroundColor;
            this.OkButton.Content = Properties.Resources.Ok;
            this.CancelButton.Content = Properties.Resources.Cancel;

            // An empty property name makes the handler run for a change to any property of the
            // settings object, not just one.
            PropertyChangedEventManager.AddHandler(Properties.Settings.Default, delegate { this._dirty = true; }, String.Empty);
        }

        void Window_Loaded(object sender, RoutedEventArgs e) {
            for (int i = 0; i < this.SelectUILanguageBox.Items.Count; i++) {
                // Case-insensitive match of IETF tags.
                if (String.Compare(
                        (this.SelectUILanguageBox.Items[i] as CultureInfo).IetfLanguageTag,
                        Properties.Settings.Default.Language.IetfLanguageTag,
                        true) == 0) {
                    // SelectionChanged runs here while _selectedItemSet is still false, so showing
                    // the stored language neither rewrites it nor marks the window dirty.
                    this.SelectUILanguageBox.SelectedIndex = i;
                    this._selectedItemSet = true;
                    break;
                }
            }

            // With a range of 8 to 20, for example, the sizes offered are 8, 10, 12 and so on up
            // to 20.
            for (int i = Properties.Settings.Default.MinFontSize; i <= Properties.Settings.Default.MaxFontSize; i += 2) {
                this.FontSizeChooserBox.Items.Add(i);
            }

            this.FontChooserBox.ItemsSource = Fonts.SystemFontFamilies;

            // Bound once the items are there, so that the stored font and size are selected.
            this.FontChooserBox.SetBinding(ComboBox.SelectedValueProperty, new Binding("FontFamily") { Source = Properties.Settings.Default });
            this.FontSizeChooserBox.SetBinding(ComboBox.SelectedValueProperty, new Binding("FontSize") { Source = Properties.Settings.Default });
        }

        void OkButton_Click(object sender, RoutedEventArgs e) {
            if (this._dirty) {
                // The culture is applied only together with a save, so a window closed without
                // changes leaves it as it was.
                CultureResources.ChangeCulture(this.SelectUILanguageBox.SelectedItem as CultureInfo);
                Properties.Settings.Default.Save();
            }
            this.Close();
        }

        void CancelButton_Click(object sender, RoutedEventArgs e) {
            if (this._dirty) {
                // Reload also drops colors picked in the ColorPicker, because its two-way binding
                // has already written them into the settings.
                Properties.Settings.Default.Reload();
            }
            this.Close();
        }

        void FontWeightCheckBox_Checked(object sender, RoutedEventArgs e) {
            Properties.Settings.Default.FontWeight = FontWeights.Bold;
            e.Handled = true;
        }

        void FontWeightCheckBox_Unchecked(object sender, RoutedEventArgs e) {
            Properties.Settings.Default.FontWeight = FontWeights.Normal;
            e.Handled = true;
        }

        void FontStyleCheckBox_Checked(object sender, RoutedEventArgs e) {
            Properties.Settings.Default.FontStyle = FontStyles.Italic;
            e.Handled = true;
        }

        void FontStyleCheckBox_Unchecked(object sender, RoutedEventArgs e) {
            Properties.Settings.Default.FontStyle = FontStyles.Normal;
            e.Handled = true;
        }

        void SelectUILanguageBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this._selectedItemSet) {
                // The chosen CultureInfo is stored as an XmlLanguage built from its IETF tag, and
                // this change sets the dirty flag.
                Properties.Settings.Default.Language = XmlLanguage.GetLanguage((this.SelectUILanguageBox.SelectedItem as CultureInfo).IetfLanguageTag);
            }
            e.Handled = true;
        }

        void ForegroundColorButton_Click(object sender, RoutedEventArgs e) {
            this.ShowColorPicker(true);
            e.Handled = true;
        }

        void BackgroundColorButton_Click(object sender, RoutedEventArgs e) {
            this.ShowColorPicker(false);
            e.Handled = true;
        }

        void ShowColorPicker(bool selectForegroundColor) {
            ColorPicker colorPicker = new ColorPicker() {
                Owner = this,
                Title = selectForegroundColor ? Properties.Resources.SelectForegroundColor : Properties.Resources.SelectBackgroundColor
            };

            // Two-way, so the picker writes its color straight into the settings, and OK or Cancel
            // here then keeps or drops it.
            Binding colorBinding = new Binding() {
                Mode = BindingMode.TwoWay,
                Source = Properties.Settings.Default,
                Path = selectForegroundColor ? new PropertyPath(FOREGROUND_COLOR_PROPERTY_NAME) : new PropertyPath(BACKGROUND_COLOR_PROPERTY_NAME)
            };

            colorPicker.SetBinding(ColorPicker.ColorProperty, colorBinding);
            // Modal, so this window waits until the picker is closed.
            colorPicker.ShowDialog();
        }
    }
}
