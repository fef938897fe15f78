// Stand-in for Silverlight's System.Windows.Controls: the elements that color2's XAML names.
using System;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { }

    public class Grid : FrameworkElement { }

    public enum Orientation { Vertical, Horizontal }

    public class StackPanel : FrameworkElement
    {
        public Orientation Orientation { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;
        internal override void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    /// <summary>A window over the page: Show opens it, and setting DialogResult closes it and raises Closed.</summary>
    public class ChildWindow : FrameworkElement
    {
        bool? dialogResult;
        public string Title { get; set; }
        public event EventHandler Closed;

        public void Show() => Deployment.Current.Window = this;

        public bool? DialogResult
        {
            get => dialogResult;
            set
            {
                dialogResult = value;
                Deployment.Current.Window = null;
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
