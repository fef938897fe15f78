// Stands in for the partial class that Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace color2
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/color2;component/App.xaml", UriKind.Relative));
        }
    }
}
