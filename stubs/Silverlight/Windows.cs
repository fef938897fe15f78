// Stand-in for Silverlight's System.Windows: the application, the page it runs on and the base
// elements, with only the members that color2 calls. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        internal bool OnUnhandled(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>
        /// Builds the elements of the XAML that the component's assembly embeds under the file name
        /// of the uri. x:Name names an element, an event attribute wires the component's method and
        /// a property attribute sets that property; layout and property elements are skipped.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string file = Path.GetFileName(resourceLocator.OriginalString);
            using var xaml = component.GetType().Assembly.GetManifestResourceStream(file);
            Build(component, XElement.Load(xaml), component);
        }

        static void Build(object component, XElement tag, object element)
        {
            var type = element.GetType();
            foreach (var a in tag.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (a.Name.LocalName == "Name" && a.Name.Namespace != XNamespace.None)
                    ((UIElement)element).Name = a.Value;
                else if (a.Name.Namespace != XNamespace.None)
                    continue;
                else if (type.GetEvent(a.Name.LocalName) is { } e)
                    e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
                else if (type.GetProperty(a.Name.LocalName) is { CanWrite: true } p)
                    p.SetValue(element, p.PropertyType == typeof(Brush) ? new SolidColorBrush(Color.Parse(a.Value))
                        : p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, a.Value) : a.Value);
            }
            foreach (var child in tag.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                var e = (UIElement)Activator.CreateInstance(
                    typeof(UIElement).Assembly.GetTypes().Single(t => t.Name == child.Name.LocalName));
                ((UIElement)element).Children.Add(e);
                Build(component, child, e);
            }
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal init; }
        public bool Handled { get; set; }
    }

    /// <summary>The page that the plug-in runs the app on: its clock, the app and the open child window.</summary>
    public class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
        internal Application App;
        internal ChildWindow Window;
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs { }

    public class UIElement
    {
        internal string Name;
        internal readonly List<UIElement> Children = new List<UIElement>();
        public Visibility Visibility { get; set; }
        public event EventHandler<KeyEventArgs> KeyDown;
        public event EventHandler<KeyEventArgs> KeyUp;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;

        internal void OnKey(bool down, Key key) => (down ? KeyDown : KeyUp)?.Invoke(this, new KeyEventArgs { Key = key });
        internal virtual void OnClick() => MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());

        /// <summary>The element of that name in this tree; with shownOnly, none under a collapsed one.</summary>
        internal UIElement Find(string name, bool shownOnly) =>
            shownOnly && Visibility == Visibility.Collapsed ? null
            : Name == name ? this
            : Children.Select(c => c.Find(name, shownOnly)).FirstOrDefault(c => c != null);
    }

    public class FrameworkElement : UIElement
    {
        public object FindName(string name) => Find(name, false);
    }
}
