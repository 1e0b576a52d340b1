// Stand-in for the MaterialDesignThemes Transitioner: shows the slide at SelectedIndex only, with no
// transition.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Slides are Grid children here, not Selector items as in MaterialDesignThemes, and
    /// MoveNextCommand and MovePreviousCommand are absent.
    /// </summary>
    public class Transitioner : Grid
    {
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
            nameof(SelectedIndex), typeof(int), typeof(Transitioner),
            new PropertyMetadata(0, (d, e) => ((Transitioner)d).ShowSelected()));

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                Children[i].Visibility = i == SelectedIndex ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    public class TransitionerSlide : ContentControl
    {
    }
}
