/*
 * Dialog shown as MainPage's info window; OK and Cancel set DialogResult to true or false, which
 * closes it and raises Closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace color2
{
    public partial class info : ChildWindow
    {
        public info()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
