// Stand-in for the MaterialDesignThemes Chip: a clickable rounded entry with an optional delete button
// (Themes/Generic.xaml), which raises DeleteClick.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MaterialDesignThemes.Wpf
{
    [TemplatePart(Name = "PART_DeleteButton", Type = typeof(ButtonBase))]
    public class Chip : Button
    {
        public static readonly DependencyProperty IsDeletableProperty = DependencyProperty.Register(
            nameof(IsDeletable), typeof(bool), typeof(Chip), new PropertyMetadata(false));

        public static readonly RoutedEvent DeleteClickEvent = EventManager.RegisterRoutedEvent(
            nameof(DeleteClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Chip));

        static Chip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Chip), new FrameworkPropertyMetadata(typeof(Chip)));
        }

        public bool IsDeletable
        {
            get { return (bool)GetValue(IsDeletableProperty); }
            set { SetValue(IsDeletableProperty, value); }
        }

        public event RoutedEventHandler DeleteClick
        {
            add { AddHandler(DeleteClickEvent, value); }
            remove { RemoveHandler(DeleteClickEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_DeleteButton") is ButtonBase deleteButton)
            {
                deleteButton.Click += (s, e) =>
                {
                    // Handled, so the click does not bubble on as a click of the chip itself.
                    e.Handled = true;
                    RaiseEvent(new RoutedEventArgs(DeleteClickEvent, this));
                };
            }
        }
    }
}
