/*
 * Reads and writes text files inside one folder of the application's isolated storage; the folder
 * name is fixed at construction. SaveString creates the folder when needed and overwrites the
 * file. LoadString returns the file's text, or null when the file is missing or reading fails.
 */
using Microsoft.Phone.Controls;
using System.Windows;
using System.IO.IsolatedStorage;
using System.IO;

namespace Secret_Photos
{
    public class Storage
    {
        private string folderName = "/";
        public Storage(string foldername)
        {
            folderName = foldername;
        }

        private void SaveString(string data, string fileName)
        {
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Creating the folder first lets CreateFile succeed on the first save into it.
                if (!isf.DirectoryExists(folderName))
                {
                    isf.CreateDirectory(folderName);
                }

                // Path.Combine joins folder and name, so "photos" and "a.txt" give "photos/a.txt"
                // or "photos\a.txt" depending on the platform separator.
                string filePath = Path.Combine(folderName, fileName);

                // CreateFile replaces an existing file, so each save writes the whole text again
                // rather than appending.
                using (IsolatedStorageFileStream isfs = isf.CreateFile(filePath))
                {
                    StreamWriter sw = new StreamWriter(isfs);
                    sw.Write(data);
                    sw.Close();
                }
            }
        }

        private string LoadString(string fileName)
        {
            string data = null;

            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string filePath = Path.Combine(folderName, fileName);
                if (isf.FileExists(filePath))
                {
                    // Any error while opening or reading is swallowed and leaves data null, the
                    // same result as a missing file.
                    try
                    {
                        using (IsolatedStorageFileStream isfs = isf.OpenFile(filePath, FileMode.Open))
                        {
                            StreamReader sr = new StreamReader(isfs);                     
                            data = sr.ReadToEnd();
                            sr.Close();
                        }
                    }
                    catch { }
                }
            }

            return data;
        }
     }
}
