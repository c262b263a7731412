/*
 * Fills ColorBox with the value of every public static property of Colors, so its items are boxed
 * Color values. Once the window has loaded, the box selects the item equal to the Color dependency
 * property. Each non-null selection is written back to Color, so Color holds the last pick after
 * the window closes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WikiquoteScreensaverWPF.Common {
    /// <summary>
    /// Lets the user pick one of the named colours as Color.
    /// </summary>
    public sealed partial class ColorPicker : Window {

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(ColorPicker));

        public ColorPicker() {
            this.InitializeComponent();
            this.CloseButton.Content = Properties.Resources.Ok;
            this.ColorBox.ItemsSource = typeof(Colors).GetProperties().Select(property => property.GetValue(null));
        }

        void Window_Loaded(object sender, RoutedEventArgs e) {
            this.ColorBox.SelectedItem = this.GetValue(ColorProperty);
        }

        void ColorBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this.ColorBox.SelectedItem != null) {
                this.SetValue(ColorProperty, this.ColorBox.SelectedItem);
            }
        }

        void CloseButton_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
    }
}
