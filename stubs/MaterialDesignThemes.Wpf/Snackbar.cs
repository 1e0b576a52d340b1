// Stand-in for the MaterialDesignThemes Snackbar and its message queue: shows each queued message in turn
// for a few seconds at the bottom of its area.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf
{
    public class Snackbar : Border
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(
            nameof(MessageQueue), typeof(SnackbarMessageQueue), typeof(Snackbar),
            new PropertyMetadata(null, (d, e) => ((SnackbarMessageQueue)e.NewValue)?.Attach((Snackbar)d)));

        private readonly ContentPresenter message = new ContentPresenter();

        public Snackbar()
        {
            Child = message;
            Background = new SolidColorBrush(Color.FromRgb(0x32, 0x32, 0x32));
            TextElement.SetForeground(this, Brushes.White);
            Padding = new Thickness(16, 8, 16, 8);
            VerticalAlignment = VerticalAlignment.Bottom;
            HorizontalAlignment = HorizontalAlignment.Center;
            Visibility = Visibility.Collapsed;
        }

        public SnackbarMessageQueue MessageQueue
        {
            get { return (SnackbarMessageQueue)GetValue(MessageQueueProperty); }
            set { SetValue(MessageQueueProperty, value); }
        }

        /// <summary>
        /// Shows or hides at once through Visibility; the MaterialDesignThemes Snackbar slides its
        /// message in and out and can carry an action button.
        /// </summary>
        internal void Show(object content)
        {
            message.Content = content;
            Visibility = content == null ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    public class SnackbarMessageQueue
    {
        private readonly Queue<object> messages = new Queue<object>();
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
        private Snackbar snackbar;

        public SnackbarMessageQueue()
        {
            timer.Tick += (s, e) => ShowNext();
        }

        /// <summary>
        /// Only content is taken here; the library's overloads also take an action's content and
        /// its handler.
        /// </summary>
        public void Enqueue(object content)
        {
            messages.Enqueue(content);
            if (!timer.IsEnabled)
            {
                ShowNext();
            }
        }

        internal void Attach(Snackbar owner)
        {
            snackbar = owner;
            ShowNext();
        }

        private void ShowNext()
        {
            timer.Stop();
            if (snackbar == null)
            {
                return;
            }
            snackbar.Show(messages.Count > 0 ? messages.Dequeue() : null);
            if (snackbar.Visibility == Visibility.Visible)
            {
                timer.Start();
            }
        }
    }

    /// <summary>
    /// {materialDesign:MessageQueue} gives each Snackbar a queue of its own.
    /// </summary>
    public class MessageQueueExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new SnackbarMessageQueue();
        }
    }
}
