// Stand-in for the phone's application settings, kept in the app's isolated store where the phone keeps them.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Loads the whole dictionary from the isolated store once, when ApplicationSettings is first
    /// read, and writes it back only when Save is called; the phone's own class also saves by
    /// itself when the app closes.
    /// </summary>
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "__ApplicationSettings";
        internal static IsolatedStorageSettings applicationSettings;
        private DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
        private Dictionary<string, object> values = new Dictionary<string, object>();

        private IsolatedStorageSettings()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (store.FileExists(FileName))
                {
                    using (Stream stream = store.OpenFile(FileName, FileMode.Open, FileAccess.Read))
                    {
                        values = (Dictionary<string, object>)serializer.ReadObject(stream);
                    }
                }
            }
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (Stream stream = store.CreateFile(FileName))
                {
                    serializer.WriteObject(stream, values);
                }
            }
        }
    }
}
