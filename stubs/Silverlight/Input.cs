// Stand-in for Silverlight's System.Windows.Input: the keys that color2 reads and the event data.
namespace System.Windows.Input
{
    public enum Key { Enter, Space, A, D, F, H, I, J, K, L, P, S }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal init; }
    }

    public class MouseButtonEventArgs : RoutedEventArgs { }
}
