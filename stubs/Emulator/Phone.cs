// Stand-in for the phone itself: it starts the app, hands a person's actions to it and shows what is on its screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Secret_Photos;

namespace Emulator
{
    public class Phone
    {
        private App app;
        private string note;
        public bool Running = true;
        public Exception Error;

        // Starts the app at the page that its manifest names.
        public Phone()
        {
            Guard(() =>
            {
                app = new App();
                PhoneApplicationService.Current.OnLaunching();
                XElement task = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml")).Descendants("DefaultTask").First();
                app.RootFrame.Navigate(new Uri("/" + task.Attribute("NavigationPage").Value, UriKind.Relative));
            });
        }

        public void Do(string line)
        {
            note = null;
            Guard(() =>
            {
                // A typed line splits into at most three words, so the last keeps its spaces:
                // "type P1 my pass" gives "type", "P1" and "my pass".
                if (!Act(line.Split(new char[] { ' ' }, 3)))
                {
                    note = "Nothing on the screen for: " + line;
                }
            });
        }

        public void Close()
        {
            Running = false;
            Guard(() => PhoneApplicationService.Current.OnClosing());
        }

        public string Screen()
        {
            if (Error != null)
            {
                return "The app stopped: " + Error;
            }
            if (!Running)
            {
                return "The app is closed.";
            }
            StringBuilder screen = new StringBuilder();
            PhoneApplicationPage page = app.RootFrame.Content;
            if (note != null)
            {
                screen.AppendLine(note);
            }
            if (ChooserBase.Shown != null)
            {
                return screen.Append("== " + ChooserBase.Shown.GetType().Name + " ==").ToString();
            }
            screen.AppendLine("== " + page.GetType().Name + " ==");
            foreach (FrameworkElement element in Shown(page))
            {
                string text = Text(element);
                if (text != null)
                {
                    screen.AppendLine(text);
                }
            }
            if (page.ApplicationBar != null)
            {
                screen.Append("bar:");
                foreach (ApplicationBarIconButton button in page.ApplicationBar.Buttons)
                {
                    screen.Append(" (" + button.Text + ")");
                }
            }
            return screen.ToString().TrimEnd();
        }

        private bool Act(string[] words)
        {
            string rest = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "";
            ChooserBase task = ChooserBase.Shown;
            PhoneApplicationPage page = app.RootFrame.Content;
            int images = 0;
            // While a chooser is shown, the page gets no input: only "photo <path>", "cancel" or
            // "back" reach the chooser, and back answers with no photo, giving TaskResult.Cancel.
            if (task != null && words[0] == "photo" && File.Exists(rest))
            {
                using (Stream photo = File.OpenRead(rest))
                {
                    task.Answer(photo);
                }
                return true;
            }
            if (task != null && (words[0] == "cancel" || words[0] == "back"))
            {
                task.Answer(null);
                return true;
            }
            if (task != null)
            {
                return false;
            }
            if (words[0] == "back")
            {
                if (app.RootFrame.CanGoBack)
                {
                    app.RootFrame.GoBack();
                }
                else
                {
                    // Back on the first page ends the app and raises Closing, as the phone's back
                    // key does.
                    Close();
                }
                return true;
            }
            if (words[0] == "bar" && page.ApplicationBar != null)
            {
                foreach (ApplicationBarIconButton button in page.ApplicationBar.Buttons)
                {
                    if (button.Text == rest)
                    {
                        button.OnClick();
                        return true;
                    }
                }
            }
            foreach (FrameworkElement element in Shown(page))
            {
                TextBox box = element as TextBox;
                PasswordBox password = element as PasswordBox;
                Button button = element as Button;
                bool named = words[0] == "type" && words.Length > 1 && element.Name == words[1];
                string typed = words.Length > 2 ? words[2] : "";
                if (named && box != null)
                {
                    box.Text = typed;
                    return true;
                }
                if (named && password != null)
                {
                    password.Password = typed;
                    return true;
                }
                if (words[0] == "press" && button != null && rest.Equals(button.Content))
                {
                    button.OnClick();
                    return true;
                }
                // Images are counted from 1 in the order Shown lists them, so list items count
                // too: "tap 2" taps the second visible image.
                if (words[0] == "tap" && element is Image && (++images).ToString() == rest)
                {
                    element.OnTap();
                    return true;
                }
            }
            return false;
        }

        // The element and what it holds, in order, as long as each is visible.
        private static List<FrameworkElement> Shown(FrameworkElement element)
        {
            List<FrameworkElement> shown = new List<FrameworkElement>();
            Panel panel = element as Panel;
            ListBox list = element as ListBox;
            PhoneApplicationPage page = element as PhoneApplicationPage;
            if (element == null || element.Visibility == Visibility.Collapsed)
            {
                return shown;
            }
            shown.Add(element);
            IEnumerable<FrameworkElement> parts = panel != null ? panel.Children : list != null ? list.Containers() : new FrameworkElement[] { page != null ? page.Content : null };
            foreach (FrameworkElement part in parts)
            {
                shown.AddRange(Shown(part));
            }
            return shown;
        }

        private static string Text(FrameworkElement element)
        {
            TextBlock block = element as TextBlock;
            TextBox box = element as TextBox;
            PasswordBox password = element as PasswordBox;
            Button button = element as Button;
            Image image = element as Image;
            BitmapSource bitmap = image != null ? image.Source as BitmapSource : null;
            if (block != null)
            {
                return block.Text;
            }
            if (box != null)
            {
                return "[" + box.Text + "]";
            }
            if (password != null)
            {
                return "[" + new string('●', password.Password.Length) + "]";
            }
            if (button != null)
            {
                return "<" + button.Content + ">";
            }
            if (image != null)
            {
                return bitmap == null ? "(no image)" : bitmap.PixelWidth + "x" + bitmap.PixelHeight;
            }
            return null;
        }

        // An exception that escapes the app goes to its UnhandledException; not handled, it ends the app.
        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                // Activator.CreateInstance and reflection calls wrap what a page's constructor or
                // a property throws, so the handler gets the inner exception.
                Exception error = e is TargetInvocationException ? e.InnerException : e;
                if (!Application.Current.OnUnhandledException(error))
                {
                    Error = error;
                    Running = false;
                }
            }
        }
    }

    public static class Program
    {
        public static int Main()
        {
            Phone phone = new Phone();
            string line;
            Console.WriteLine(phone.Screen());
            while (phone.Running && (line = Console.ReadLine()) != null)
            {
                phone.Do(line);
                Console.WriteLine(phone.Screen());
            }
            if (phone.Running)
            {
                phone.Close();
                if (phone.Error != null)
                {
                    Console.WriteLine(phone.Screen());
                }
            }
            return phone.Error == null ? 0 : 1;
        }
    }
}
