using System;
using System.IO;
using System.IO.IsolatedStorage;
using Emulator;
using Xunit;

// The tests share one isolated store, so they take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts on a new phone: an empty isolated store, and so no settings.
    public abstract class NewPhone
    {
        protected static readonly string Home = Path.Combine(Path.GetTempPath(), "SecretPhotosTests-" + Guid.NewGuid());

        static NewPhone()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);
        }

        protected NewPhone()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                foreach (string file in store.GetFileNames("*"))
                {
                    store.DeleteFile(file);
                }
            }
        }

        // Starts the app, as the phone does, and does each line.
        protected static Phone Run(params string[] lines)
        {
            Phone phone = new Phone();
            foreach (string line in lines)
            {
                phone.Do(line);
            }
            return phone;
        }
    }
}
