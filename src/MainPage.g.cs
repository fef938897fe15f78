// Stands in for the partial class that Silverlight's build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace color2
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal StackPanel TitlePanel;
        internal TextBlock textScore;
        internal TextBlock textLevel;
        internal TextBlock colorCount;
        internal Button info;
        internal Grid ContentGrid;
        internal TextBlock levelLabel;
        internal Rectangle bonus;
        internal Ellipse ellipse4;
        internal Ellipse ellipse3;
        internal Ellipse ellipse2;
        internal Ellipse ellipse1;
        internal Ellipse orenge2;
        internal Ellipse blue2;
        internal Ellipse green2;
        internal Ellipse red2;
        internal Rectangle bonus1;
        internal Ellipse ellipse8;
        internal Ellipse ellipse7;
        internal Ellipse ellipse6;
        internal Ellipse ellipse5;
        internal Ellipse orenge1;
        internal Ellipse blue1;
        internal Ellipse green1;
        internal Ellipse red1;
        internal TextBlock textBlock1;
        internal TextBlock textBlock2;
        internal Grid startButton;
        internal Rectangle start;
        internal TextBlock startButtonText;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/color2;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            TitlePanel = (StackPanel)FindName("TitlePanel");
            textScore = (TextBlock)FindName("textScore");
            textLevel = (TextBlock)FindName("textLevel");
            colorCount = (TextBlock)FindName("colorCount");
            info = (Button)FindName("info");
            ContentGrid = (Grid)FindName("ContentGrid");
            levelLabel = (TextBlock)FindName("levelLabel");
            bonus = (Rectangle)FindName("bonus");
            ellipse4 = (Ellipse)FindName("ellipse4");
            ellipse3 = (Ellipse)FindName("ellipse3");
            ellipse2 = (Ellipse)FindName("ellipse2");
            ellipse1 = (Ellipse)FindName("ellipse1");
            orenge2 = (Ellipse)FindName("orenge2");
            blue2 = (Ellipse)FindName("blue2");
            green2 = (Ellipse)FindName("green2");
            red2 = (Ellipse)FindName("red2");
            bonus1 = (Rectangle)FindName("bonus1");
            ellipse8 = (Ellipse)FindName("ellipse8");
            ellipse7 = (Ellipse)FindName("ellipse7");
            ellipse6 = (Ellipse)FindName("ellipse6");
            ellipse5 = (Ellipse)FindName("ellipse5");
            orenge1 = (Ellipse)FindName("orenge1");
            blue1 = (Ellipse)FindName("blue1");
            green1 = (Ellipse)FindName("green1");
            red1 = (Ellipse)FindName("red1");
            textBlock1 = (TextBlock)FindName("textBlock1");
            textBlock2 = (TextBlock)FindName("textBlock2");
            startButton = (Grid)FindName("startButton");
            start = (Rectangle)FindName("start");
            startButtonText = (TextBlock)FindName("startButtonText");
        }
    }
}
