// Stand-in for the MaterialDesignThemes ColorZone: a coloured bar around its content.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public enum ColorZoneMode
    {
        Standard,
        PrimaryMid
    }

    public class ColorZone : Border
    {
        /// <summary>
        /// PrimaryMid paints one fixed colour here, while MaterialDesignThemes takes it from the
        /// theme's primary brush.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
            nameof(Mode), typeof(ColorZoneMode), typeof(ColorZone),
            new PropertyMetadata(ColorZoneMode.Standard, (d, e) => ((ColorZone)d).Background =
                (ColorZoneMode)e.NewValue == ColorZoneMode.PrimaryMid ? new SolidColorBrush(Color.FromRgb(0x95, 0x75, 0xCD)) : Brushes.White));

        public ColorZone()
        {
            Background = Brushes.White;
        }

        public ColorZoneMode Mode
        {
            get { return (ColorZoneMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }
    }
}
