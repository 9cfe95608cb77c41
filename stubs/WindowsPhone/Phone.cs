// Stand-in for the phone's own platform: pages and their navigation, the app's lifetime, the app bar and the photo tasks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class PictureDecoder
    {
        public static WriteableBitmap DecodeJpeg(Stream source)
        {
            BitmapImage image = new BitmapImage();
            image.SetSource(source);
            return new WriteableBitmap(image);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        // The pages gone through, the one shown last.
        private List<PhoneApplicationPage> journal = new List<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
#pragma warning disable 67 // every page that the app names is in it, so no navigation fails here
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;
#pragma warning restore 67

        public PhoneApplicationPage Content
        {
            get { return journal.Count == 0 ? null : journal[journal.Count - 1]; }
        }

        public bool CanGoBack
        {
            get { return journal.Count > 1; }
        }

        // Opens the page whose XAML the URI names.
        public bool Navigate(Uri source)
        {
            // Navigation finishes before Navigate returns, and it always returns true. On the
            // phone, navigation is asynchronous and the new page appears later.
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = XamlLoader.Read(app, source.OriginalString.TrimStart('/'));
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(xaml.Attribute(XamlLoader.X + "Class").Value));
            page.NavigationService = new NavigationService(this);
            journal.Add(page);
            Show();
            return true;
        }

        public void GoBack()
        {
            journal.RemoveAt(journal.Count - 1);
            Show();
        }

        private void Show()
        {
            // NavigationEventArgs carries no Uri, navigation mode or content here, unlike the
            // phone's.
            Content.OnNavigatedTo(new NavigationEventArgs());
            Content.OnLoaded();
            if (Navigated != null)
            {
                Navigated(this, new NavigationEventArgs());
            }
        }
    }
}

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching()
        {
            if (Launching != null)
            {
                Launching(this, new LaunchingEventArgs());
            }
        }

        internal void OnActivated()
        {
            if (Activated != null)
            {
                Activated(this, new ActivatedEventArgs());
            }
        }

        internal void OnDeactivated()
        {
            if (Deactivated != null)
            {
                Deactivated(this, new DeactivatedEventArgs());
            }
        }

        internal void OnClosing()
        {
            if (Closing != null)
            {
                Closing(this, new ClosingEventArgs());
            }
        }
    }

    public class ApplicationBar
    {
        public ApplicationBar()
        {
            Buttons = new List<ApplicationBarIconButton>();
        }

        public IList Buttons { get; private set; }
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public event EventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult
    {
        None,
        OK,
        Cancel
    }

    public class PhotoResult : EventArgs
    {
        public TaskResult TaskResult { get; internal set; }
        public Stream ChosenPhoto { get; internal set; }
    }

    // A task that leaves the app for the camera or the gallery and comes back with a photo, or none.
    public abstract class ChooserBase
    {
        // The task that the phone shows, while the app waits.
        internal static ChooserBase Shown;

        public event EventHandler<PhotoResult> Completed;

        public void Show()
        {
            Shown = this;
            // Showing a chooser only raises Deactivated, and the app and its pages stay in memory.
            // On the phone, the app may also be tombstoned while the chooser is open.
            PhoneApplicationService.Current.OnDeactivated();
        }

        internal void Answer(Stream photo)
        {
            Shown = null;
            PhoneApplicationService.Current.OnActivated();
            if (Completed != null)
            {
                // PhotoResult has no OriginalFileName or Error here, unlike the phone's.
                Completed(this, new PhotoResult() { TaskResult = photo == null ? TaskResult.Cancel : TaskResult.OK, ChosenPhoto = photo });
            }
        }
    }

    public class CameraCaptureTask : ChooserBase
    {
    }

    public class PhotoChooserTask : ChooserBase
    {
    }
}
