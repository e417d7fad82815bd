// Stand-in for the Extended WPF Toolkit's ColorCanvas, which the NuGet registry reachable here
// does not serve. It holds only what the colour picker window reads: the byte channels A, R, G
// and B, chosen with one slider each, and SelectedColor.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class ColorCanvas : UserControl
    {
        private readonly Slider[] sliders = new Slider[4];
        private readonly Border preview = new Border { Height = 40 };

        public ColorCanvas()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            string[] names = { "A", "R", "G", "B" };
            for (int i = 0; i < sliders.Length; i++)
            {
                // Alpha starts opaque, the colour channels at 0.
                sliders[i] = new Slider { Minimum = 0, Maximum = 255, Value = i == 0 ? 255 : 0 };
                sliders[i].ValueChanged += Slider_ValueChanged;
                panel.Children.Add(new Label { Content = names[i] });
                panel.Children.Add(sliders[i]);
            }
            panel.Children.Add(preview);
            Content = panel;
        }

        public byte A { get { return (byte)sliders[0].Value; } }
        public byte R { get { return (byte)sliders[1].Value; } }
        public byte G { get { return (byte)sliders[2].Value; } }
        public byte B { get { return (byte)sliders[3].Value; } }

        /// <summary>
        /// Null until a slider is moved, so closing the window without a choice keeps the old colour.
        /// </summary>
        public Color? SelectedColor { get; private set; }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SelectedColor = Color.FromArgb(A, R, G, B);
            preview.Background = new SolidColorBrush(SelectedColor.Value);
        }
    }
}
