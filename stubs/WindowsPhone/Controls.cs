// Stand-in for the phone's Silverlight controls and images.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using StbImageSharp;
using StbImageWriteSharp;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<FrameworkElement>();
        }

        public IList<FrameworkElement> Children { get; private set; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Control : FrameworkElement
    {
        // The element takes the focus when it is shown.
        public bool Focus()
        {
            return Visibility == Visibility.Visible;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        public TextBox()
        {
            Text = "";
        }

        public string Text { get; set; }
    }

    public class PasswordBox : Control
    {
        public PasswordBox()
        {
            Password = "";
        }

        public string Password { get; set; }
    }

    public class Button : Control
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class Image : FrameworkElement
    {
        private ImageSource source;

        public ImageSource Source
        {
            get { return (ImageSource)Bound("Source", source); }
            set { source = value; }
        }
    }

    public class ListBox : Control
    {
        private IEnumerable itemsSource;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)Bound("ItemsSource", itemsSource); }
            set { itemsSource = value; }
        }

        public DataTemplate ItemTemplate { get; set; }

        // One element of the template for each item, the item as its DataContext.
        internal List<FrameworkElement> Containers()
        {
            List<FrameworkElement> containers = new List<FrameworkElement>();
            foreach (object item in ItemsSource ?? new object[0])
            {
                // Containers are built anew at each call. A null ItemTemplate throws here, while
                // Silverlight shows each item's ToString.
                FrameworkElement container = ItemTemplate.LoadContent();
                container.DataContext = item;
                container.Parent = this;
                containers.Add(container);
            }
            return containers;
        }
    }
}

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
        // Red, green, blue and alpha bytes, row by row.
        internal byte[] pixels = new byte[0];

        public int PixelWidth { get; internal set; }
        public int PixelHeight { get; internal set; }
    }

    public class BitmapImage : BitmapSource
    {
        public void SetSource(Stream streamSource)
        {
            ImageResult image = ImageResult.FromStream(streamSource, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            pixels = image.Data;
            PixelWidth = image.Width;
            PixelHeight = image.Height;
        }
    }

    public class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(BitmapSource source)
        {
            pixels = (byte[])source.pixels.Clone();
            PixelWidth = source.PixelWidth;
            PixelHeight = source.PixelHeight;
        }

        public WriteableBitmap(int pixelWidth, int pixelHeight)
        {
            pixels = new byte[pixelWidth * pixelHeight * 4];
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }
    }

    public static class Extensions
    {
        public static void SaveJpeg(this WriteableBitmap bitmap, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            // targetWidth, targetHeight and orientation are ignored, and the bitmap is written at
            // its own size, while the phone's SaveJpeg scales it to the target size.
            new ImageWriter().WriteJpg(bitmap.pixels, bitmap.PixelWidth, bitmap.PixelHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, targetStream, quality);
        }
    }
}
