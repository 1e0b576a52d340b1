// Stand-in for the MaterialDesignThemes DrawerHost: shows the left drawer over the left of its content
// while IsLeftDrawerOpen is true.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    [ContentProperty(nameof(Content))]
    public class DrawerHost : Grid
    {
        /// <summary>
        /// The drawer shows or hides at once, with no slide animation and no dimming overlay over
        /// the content, unlike the MaterialDesignThemes DrawerHost.
        /// </summary>
        public static readonly DependencyProperty IsLeftDrawerOpenProperty = DependencyProperty.Register(
            nameof(IsLeftDrawerOpen), typeof(bool), typeof(DrawerHost),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((DrawerHost)d).drawer.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        private readonly Border content = new Border();
        private readonly Border drawer = new Border
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            Background = Brushes.White,
            BorderBrush = Brushes.LightGray,
            BorderThickness = new Thickness(0, 0, 1, 0),
            Visibility = Visibility.Collapsed
        };

        public DrawerHost()
        {
            Children.Add(content);
            Children.Add(drawer);
        }

        public UIElement Content
        {
            get { return content.Child; }
            set { content.Child = value; }
        }

        public UIElement LeftDrawerContent
        {
            get { return drawer.Child; }
            set { drawer.Child = value; }
        }

        public bool IsLeftDrawerOpen
        {
            get { return (bool)GetValue(IsLeftDrawerOpenProperty); }
            set { SetValue(IsLeftDrawerOpenProperty, value); }
        }
    }
}
