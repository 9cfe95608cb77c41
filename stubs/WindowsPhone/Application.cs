// Stand-in for the phone's Silverlight platform: the application, its elements and the XAML that builds them.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public SilverlightHost Host { get; private set; }
        public IList ApplicationLifetimeObjects { get; private set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
            // A new app reads its settings anew from its store.
            IsolatedStorageSettings.applicationSettings = null;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new string[] { ";component/" }, StringSplitOptions.None);
            new XamlLoader(component).Fill(component, XamlLoader.Read(Assembly.Load(parts[0]), parts[1]));
        }

        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Path.Combine(Path.GetDirectoryName(Current.GetType().Assembly.Location), uriResource.OriginalString.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo(File.OpenRead(path), null) : null;
        }

        internal bool OnUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            if (UnhandledException != null)
            {
                UnhandledException(this, e);
            }
            return e.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex)
        {
            ExceptionObject = ex;
        }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class FrameworkElement
    {
        private object dataContext;
        internal FrameworkElement Parent;
        internal Dictionary<string, string> bindings = new Dictionary<string, string>();
        internal Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }
        public Visibility Visibility { get; set; }
        public event RoutedEventHandler Loaded;
        public event EventHandler<GestureEventArgs> Tap;

        // Inherited from the parents, as long as the element has none of its own.
        public object DataContext
        {
            get { return dataContext == null && Parent != null ? Parent.DataContext : dataContext; }
            set { dataContext = value; }
        }

        /// <summary>
        /// Names are registered only on the element that loaded the XAML. FindName on any other
        /// element gives null here, while Silverlight searches the element's whole namescope.
        /// </summary>
        public object FindName(string name)
        {
            object found;
            names.TryGetValue(name, out found);
            return found;
        }

        // The value of a {Binding Path} property, read on the DataContext when the element has no value of its own.
        internal object Bound(string property, object value)
        {
            string path;
            object source = DataContext;
            // A {Binding} is read only when the property has no value of its own, and it is read
            // anew at each get. The path must be one property name, with no converter or mode,
            // unlike Silverlight bindings.
            if (value != null || source == null || !bindings.TryGetValue(property, out path))
            {
                return value;
            }
            return source.GetType().GetProperty(path).GetValue(source, null);
        }

        internal void OnLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }

        internal void OnTap()
        {
            if (Tap != null)
            {
                Tap(this, new GestureEventArgs());
            }
        }
    }

    public class DataTemplate
    {
        internal XElement content;
        internal XamlLoader loader;

        public FrameworkElement LoadContent()
        {
            return (FrameworkElement)loader.Create(content);
        }
    }

    // Builds the elements that a XAML file names and joins them to its code-behind.
    internal class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static Dictionary<string, Type> types = new Dictionary<string, Type>();
        private object codeBehind;
        private FrameworkElement scope;

        static XamlLoader()
        {
            foreach (Type type in typeof(XamlLoader).Assembly.GetExportedTypes())
            {
                types[type.Name] = type;
            }
        }

        internal XamlLoader(object codeBehind)
        {
            this.codeBehind = codeBehind;
            scope = codeBehind as FrameworkElement;
        }

        internal static XElement Read(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                return XElement.Load(stream);
            }
        }

        internal object Create(XElement element)
        {
            object target = Activator.CreateInstance(types[element.Name.LocalName]);
            DataTemplate template = target as DataTemplate;
            if (template != null)
            {
                template.content = element.Elements().First();
                template.loader = this;
            }
            else
            {
                Fill(target, element);
            }
            return target;
        }

        internal void Fill(object target, XElement element)
        {
            Type type = target.GetType();
            FrameworkElement framework = target as FrameworkElement;
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                string value = attribute.Value;
                // Attached properties such as Grid.Row are skipped here, while Silverlight applies
                // them.
                if (attribute.IsNamespaceDeclaration || name.Contains("."))
                {
                    continue;
                }
                EventInfo e = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (attribute.Name.Namespace == X)
                {
                    if (name == "Name")
                    {
                        framework.Name = value;
                        scope.names[value] = target;
                    }
                }
                else if (e != null)
                {
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, codeBehind, value));
                }
                else if (value.StartsWith("{Binding "))
                {
                    framework.bindings[name] = value.Substring(9).TrimEnd('}').Trim();
                }
                else if (property != null && !value.StartsWith("{"))
                {
                    // Values are set as raw strings, or parsed for enums. A property of any other
                    // type throws here, where Silverlight's XAML parser would convert the value.
                    property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : value, null);
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                PropertyInfo property = name.Contains(".") ? type.GetProperty(name.Substring(name.IndexOf('.') + 1)) : null;
                if (property != null)
                {
                    foreach (XElement item in child.Elements())
                    {
                        Put(target, property, Create(item));
                    }
                }
                else if (!name.Contains("."))
                {
                    Put(target, type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content"), Create(child));
                }
            }
        }

        private static void Put(object target, PropertyInfo property, object value)
        {
            IList list = property.GetValue(target, null) as IList;
            FrameworkElement child = value as FrameworkElement;
            if (list != null)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(target, value, null);
            }
            if (child != null)
            {
                child.Parent = target as FrameworkElement;
            }
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    // The phone draws nothing here, so the frame rate counter has nothing to count.
    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        /// <summary>
        /// The content type is dropped and there is no ContentType property, unlike Silverlight's
        /// StreamResourceInfo.
        /// </summary>
        public StreamResourceInfo(Stream stream, string contentType)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }
}
