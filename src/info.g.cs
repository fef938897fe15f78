// Stands in for the partial class that Silverlight's build generates from info.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace color2
{
    public partial class info
    {
        internal Grid LayoutRoot;
        internal TextBlock textBlock1;
        internal Button CancelButton;
        internal Button OKButton;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/color2;component/info.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            textBlock1 = (TextBlock)FindName("textBlock1");
            CancelButton = (Button)FindName("CancelButton");
            OKButton = (Button)FindName("OKButton");
        }
    }
}
