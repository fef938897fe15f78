// Stand-in for Silverlight's browser plug-in: it starts an app on a fresh page, hands it keys and
// clicks, advances the page's clock and gives the page as text. All that it runs for the app goes
// through Dispatcher.Run.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Silverlight
{
    public class Plugin
    {
        readonly Deployment page = Deployment.Current = new Deployment();

        public Plugin(Application app)
        {
            page.App = app;
            page.Dispatcher.Run(app.OnStartup);
        }

        UIElement Target => (UIElement)page.Window ?? page.App.RootVisual;

        public void KeyDown(Key key) => page.Dispatcher.Run(() => Target.OnKey(true, key));

        public void KeyUp(Key key) => page.Dispatcher.Run(() => Target.OnKey(false, key));

        /// <summary>Clicks the shown element of that name, in the open child window if there is one.</summary>
        public bool Click(string name)
        {
            var element = Target.Find(name, true);
            if (element != null)
                page.Dispatcher.Run(element.OnClick);
            return element != null;
        }

        public void Advance(TimeSpan by) => page.Dispatcher.Advance(by);

        public void Exit() => page.Dispatcher.Run(page.App.OnExit);

        /// <summary>The shown elements in tree order, the open child window below the page under its title.</summary>
        public string Screen => Text(page.App.RootVisual)
            + (page.Window == null ? "" : "\n== " + page.Window.Title + " ==\n" + Text(page.Window));

        static string Text(UIElement e) => e.Visibility == Visibility.Collapsed ? "" : e switch
        {
            TextBlock t => t.Text,
            Button b => "[" + b.Content + "]",
            Shape s => s.Name + "=" + s.Fill + (s.Stroke?.ToString() is { } k && k != "Black" ? " stroke=" + k : ""),
            StackPanel { Orientation: Orientation.Horizontal } => Join(e, " "),
            _ => Join(e, "\n"),
        };

        static string Join(UIElement e, string separator) =>
            string.Join(separator, e.Children.Select(Text).Where(t => t != ""));
    }
}
