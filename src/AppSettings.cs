using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;
namespace Secret_Photos
{
    /// <summary>
    /// Wraps IsolatedStorageSettings.ApplicationSettings. The constructor argument only picks the
    /// key used by LocalizationSetting. SaveValue and GetValueOrDefault take any key.
    /// </summary>
    public class AppSettings
    {
        const bool LocalizationSettingDefault = false;
        String LocalizationSettingKeyName = " ";
        public AppSettings(String nazwa)
        {
            LocalizationSettingKeyName = nazwa;
        }
     
        public bool LocalizationSetting
        {
            get
            {
                return GetValueOrDefault<bool>(LocalizationSettingKeyName, LocalizationSettingDefault);
            }
            set
            {
                SaveValue(LocalizationSettingKeyName, value);
            }
        }

        /// <summary>
        /// Save a key-value pair in the application settings dictionary
        /// and persist the settings.
        /// </summary>
        /// <param name="key">Key to use when saving/retrieving value.</param>
        /// <param name="value">Value to save.</param>
        public  void SaveValue(String key, Object value)
        {

            // If this is a new key
            if (!IsolatedStorageSettings.ApplicationSettings.Contains(key))
            {
                // Add the value to the dictionary
                IsolatedStorageSettings.ApplicationSettings.Add(key, value);
            }
            else // If it's an existing key
            {
                // Update the value for the specified key
                IsolatedStorageSettings.ApplicationSettings[key] = value;
            }
            // Save writes the whole dictionary to isolated storage on every call, so each value
            // persists at once, not on exit.
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

            public T GetValueOrDefault<T>(string key, T defaultValue)
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains(key))
                {
                    // This is a direct cast, so a stored value of another type throws
                    // InvalidCastException instead of returning the default. For example, a string
                    // stored under a key that is read as bool.
                    return (T)IsolatedStorageSettings.ApplicationSettings[key];
                }
                return defaultValue;
            }
        }

        }
