/*
 * View model for the gallery list. Obrazy holds an observable collection of Obraz entries, one for
 * each image file that Page1.GetAllFiles finds in isolated storage. LoadData clears and refills
 * that collection, so a bound list updates through the collection's change events. Each Obraz
 * keeps only a file name and decodes the JPEG from storage again whenever its data property is
 * read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
namespace Secret_Photos
{
    public class Obrazy : INotifyPropertyChanged
    {
        public ObservableCollection<Obraz> Items { get; private set; }

        public Obrazy()
        {
            Items = new ObservableCollection<Obraz>();
            // Loading here fills the collection the moment App.obrazy is first touched.
            LoadData();
        }

        public void LoadData()
        {
            IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();

            // Clearing first stops a reload from duplicating entries when Page1 calls LoadData
            // after each new photo.
            Items.Clear();

            foreach (string file in Page1.GetAllFiles("*", iso))
            {
                Items.Add(new Obraz() { Obrazek = file, data = Page1.ReadFromIsolatedStorage(file) });
                
            
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsDataLoaded
        {
            get;
            private set;
        }
    }
    public class Obraz : INotifyPropertyChanged
    {
        private string _obraz;

        public string Obrazek
        {
            get { return _obraz; }
            set
            {
                _obraz = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public WriteableBitmap data
        {
            get
            {


                // Decodes on every read. The setter discards its value, so the bitmap assigned in
                // LoadData is not kept.
                return Page1.ReadFromIsolatedStorage(_obraz);
            }
            set { }
        }
    }
}
