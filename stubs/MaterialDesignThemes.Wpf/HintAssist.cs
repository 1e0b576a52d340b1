// Stand-in for the MaterialDesignThemes HintAssist: shows the hint in grey inside an empty TextBox.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public static class HintAssist
    {
        public static readonly DependencyProperty HintProperty = DependencyProperty.RegisterAttached(
            "Hint", typeof(object), typeof(HintAssist), new PropertyMetadata(null, OnHintChanged));

        public static object GetHint(DependencyObject element)
        {
            return element.GetValue(HintProperty);
        }

        public static void SetHint(DependencyObject element, object value)
        {
            element.SetValue(HintProperty, value);
        }

        private static void OnHintChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                // Only a string hint shows here, painted as the TextBox background;
                // MaterialDesignThemes shows any hint object through its TextBox style.
                var hint = new VisualBrush(new TextBlock { Text = e.NewValue as string, Foreground = Brushes.Gray, Margin = new Thickness(4, 0, 0, 0) })
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left
                };
                void ShowHint()
                {
                    if (textBox.Text.Length == 0)
                    {
                        textBox.Background = hint;
                    }
                    else
                    {
                        textBox.ClearValue(Control.BackgroundProperty);
                    }
                }
                textBox.TextChanged += (s, a) => ShowHint();
                ShowHint();
            }
        }
    }
}
