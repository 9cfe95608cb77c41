/*
 * Gallery page. It binds to the shared App.obrazy list and lets the user add a photo from the
 * camera or the photo picker. Each photo is saved as a JPEG file in isolated storage, named by a
 * running counter, and then the list is reloaded. Tapping an image stores it in the static obraz
 * field and opens DisplayImage, which reads it back. Static helpers list the stored files across
 * directories and decode them for Obrazy and Conv1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Shapes;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace Secret_Photos
{
    public partial class Page1 : PhoneApplicationPage
    {
        private Storage storage;
        /// <summary>
        /// Number of stored image files, counted once in the constructor. It is pre-incremented
        /// before each save to give the next file name.
        /// </summary>
        private int ileJuzMamy = 0;
        public static Image obraz;

        PhotoChooserTask photoChooserTask;
        CameraCaptureTask photoCameraCapture;

        public Page1()
        {
            InitializeComponent();

            this.DataContext = App.obrazy;

            this.Loaded += new RoutedEventHandler(Page1_Loaded);
      
            
            storage = new Storage("photos");

            photoChooserTask = new PhotoChooserTask();
            photoChooserTask.Completed +=
                new EventHandler<PhotoResult>(photoChooserTask_Completed);

            photoCameraCapture = new CameraCaptureTask();
            photoCameraCapture.Completed +=
                new EventHandler<PhotoResult>(photoCameraCapture_Completed);
            IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();

            // Counts with the same filter that Obrazy uses, so the settings file and names ending
            // in "tmp" are not counted. A count of zero shows the empty-gallery warning.
            foreach (string file in GetAllFiles("*", iso))
            {
                ileJuzMamy += 1;
            }
            if (ileJuzMamy == 0)
            {
                warning.Visibility = Visibility.Visible;
            }
           
        }

        private void Page1_Loaded(object sender, RoutedEventArgs e)
        {
            if (!App.obrazy.IsDataLoaded)
            {
                App.obrazy.LoadData();
            }
       
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            photoCameraCapture.Show();
            
           
            
        }
       
        void photoChooserTask_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                Stream stream = e.ChosenPhoto;
                // With three files stored, ileJuzMamy becomes 4 and the photo is saved as file
                // "4". A file already under that name is replaced by SaveToIsolatedStorage.
                int plik = ++ileJuzMamy;
                SaveToIsolatedStorage(stream,plik.ToString());
                // Rebuilds the whole list from storage so the new photo appears in the bound view.
                App.obrazy.LoadData();
                warning.Visibility = Visibility.Collapsed;
            }
        }

        private void ApplicationBarIconButton_Click_1(object sender, EventArgs e)
        {
            photoChooserTask.Show();
        }
        void photoCameraCapture_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                Stream stream = e.ChosenPhoto;
                // Uses the same naming and reload steps as the picker handler, so camera and
                // picker photos share one numbering sequence.
                int plik = ++ileJuzMamy;
                SaveToIsolatedStorage(stream, plik.ToString());
                App.obrazy.LoadData();
                warning.Visibility = Visibility.Collapsed;
            }
        }
        private void addNewPhotoToStorage(BitmapImage image)
        {
        }
        private void showSelectedPhoto(BitmapImage image)
        {
        }
        /// <summary>
        /// Decodes a JPEG packaged with the application at the relative resource path s.
        /// </summary>
        WriteableBitmap decode(string s)
        {
            StreamResourceInfo sti = null;
            Uri requestUri = new Uri(s, UriKind.Relative);
            sti = Application.GetResourceStream(requestUri);

            return PictureDecoder.DecodeJpeg(sti.Stream);
        }
        /// <summary>
        /// Re-encodes the packaged resource fl.jpg into an isolated storage file of the same name
        /// at quality 85, deleting any earlier copy first.
        /// </summary>
        private void saveInLibrary(object sender, RoutedEventArgs e)
        {
            string newFile = "fl.jpg";
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

            if (store.FileExists(newFile))
                store.DeleteFile(newFile);

            IsolatedStorageFileStream stream = store.CreateFile(newFile);
            StreamResourceInfo sti = null;
            Uri requestUri = new Uri("fl.jpg", UriKind.Relative);
            sti = Application.GetResourceStream(requestUri);

                BitmapImage image = new BitmapImage();
                image.SetSource(sti.Stream);
               
                WriteableBitmap bitmap = new WriteableBitmap(image);
                bitmap.SaveJpeg(stream, bitmap.PixelWidth, bitmap.PixelHeight, 0, 85);
                stream.Close();

           
        }
        
         void SaveToIsolatedStorage(Stream imageStream, String fileName)
        {
            // The using statements dispose the incoming photo stream and the store after the file
            // is written.
            using (imageStream)
            using (var isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Deleting first means CreateFile starts from an empty file.
                if (isoStore.FileExists(fileName))
                {
                    isoStore.DeleteFile(fileName);
                }
                using (IsolatedStorageFileStream isoStream = isoStore.CreateFile(fileName))
                {
                    BitmapImage image = new BitmapImage();
                    image.SetSource(imageStream);


                    // Decoding into a BitmapImage and re-encoding with SaveJpeg stores each photo
                    // as a JPEG at its full pixel size, orientation 0 and quality 85.
                    WriteableBitmap bitmap = new WriteableBitmap(image);
                    bitmap.SaveJpeg(isoStream, bitmap.PixelWidth, bitmap.PixelHeight, 0, 85);
                }
            }
        }
        /// <summary>
        /// Ładowanie zdjęć z odizolowanego dysku
        /// </summary>
        /// <param name="fileName">Nazwa pliku do załadowania</param>
        public static WriteableBitmap ReadFromIsolatedStorage(string fileName)
        {
            WriteableBitmap bitmap = new WriteableBitmap(400, 400);

            using (var isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Open never creates a file, so a missing name throws instead of
                // returning the 400x400 bitmap.
                using (var isoStream = isoStore.OpenFile(fileName, FileMode.Open, FileAccess.Read))
                {
                    bitmap = PictureDecoder.DecodeJpeg(isoStream);
                }
            }
            return bitmap;
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
        }

        private void obraz_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            string uri = "/DisplayImage.xaml";
            // The tapped Image is kept in a static field so that DisplayImage can read its Source
            // after navigation.
            obraz = sender as Image;
            this.NavigationService.Navigate(new Uri(uri, UriKind.RelativeOrAbsolute));
        }

        public static List<string> GetAllFiles(string pattern, IsolatedStorageFile storeFile)
        {
            // Only the file-name part of the pattern is reused inside each subdirectory. With "*",
            // every file matches.
            string patternFileName = System.IO.Path.GetFileName(pattern);
            List<string> files = new List<string>(storeFile.GetFileNames(pattern));
            foreach (string dir in GetAllDirectories("*", storeFile))
            {
                foreach (string file in storeFile.GetFileNames(dir + "/" + patternFileName))
                {
                    // A file in a subdirectory is kept only if its name is shorter than seven
                    // characters. For example, "12" is kept and "photo.jpg" is dropped. The result
                    // is returned as a path relative to the root, such as "photos/12".
                    if (file.Length < 7 && !file.Equals("__ApplicationSettings"))
                        files.Add(dir + "/" + file);
                }
            }
            // Drops the settings file from the root listing, since it is not an image.
            files.Remove("__ApplicationSettings");
            for (int i = 0; i < files.Count; i++)
            {
                // Names ending in "tmp", in any letter case, are removed. After each removal i is
                // set to -1, so the loop restarts from index 0 and the shift cannot skip an
                // element.
                if (files.ElementAt(i).EndsWith("tmp", StringComparison.OrdinalIgnoreCase))
                {
                    files.RemoveAt(i);
                    i = -1;
                }

            }
            return files;

        }
        public static List<string> GetAllDirectories(string pattern, IsolatedStorageFile storeFile)
        {
            string rootDir = System.IO.Path.GetDirectoryName(pattern);

            if (rootDir != "")
                rootDir += "/";

            List<string> dirNames = new List<string>(storeFile.GetDirectoryNames(pattern));

            // j follows the list length as the list grows. Each directory's descendants are
            // inserted right after it, and i skips past them, giving a depth-first order such as
            // a, a/b, a/b/c, d.
            for (int i = 0, j = dirNames.Count; i < j; i++)
            {
                string dirName = dirNames[i] + "/";

                List<string> subDirs = GetAllDirectories(rootDir + dirName + "*", storeFile);
                // Child names come back relative to their parent, so the parent name is prefixed
                // to make each one relative to the root.
                for (int k = 0; k < subDirs.Count; k++)
                    subDirs[k] = dirName + subDirs[k];

                dirNames.InsertRange(i + 1, subDirs);
                i += subDirs.Count;
                j += subDirs.Count;
            }

            return dirNames;
        }
    }

    /// <summary>
    /// Binding converter that ignores its input and always decodes the stored file "1". Converting
    /// back throws NotImplementedException.
    /// </summary>
    public class Conv1 : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Page1.ReadFromIsolatedStorage("1");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotImplementedException();
		}
    }
}
