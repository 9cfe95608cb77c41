/*
 * Password gate in front of the gallery. On construction it reads the password stored under "pass"
 * through AppSettings. If none is stored, it shows the first-launch panel for setting one;
 * otherwise it shows the login panel. Either button navigates to Page1 once its check passes.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Navigation;
namespace Secret_Photos
{
    public partial class MainPage : PhoneApplicationPage
    {
        AppSettings haslo;
        private bool firstRun;
        private IsolatedStorageFile iso;

        public MainPage()
        {
           InitializeComponent();
            iso = IsolatedStorageFile.GetUserStoreForApplication();
            haslo = new AppSettings("p");
            String key = haslo.GetValueOrDefault<String>("pass", "");
            // GetValueOrDefault returns the empty default when no "pass" entry exists, so an empty
            // result marks the first run.
            if (key.Equals(""))
            {
                firstRun = true;
            }
            if (firstRun)
            {
                always.Visibility = Visibility.Collapsed;
                P1.Focus();
            }
            else
            {
                firstLaunch.Visibility = Visibility.Collapsed;
                P2.Focus();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Blank input is ignored, so an empty password is never saved and the first-run test
            // above keeps meaning what it does.
            if (!P1.Text.Equals(""))
            {
                haslo.SaveValue("pass", P1.Text);
                this.NavigationService.Navigate(new Uri("/Page1.xaml", UriKind.RelativeOrAbsolute));
            }
            
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The fallback "x" applies only if the entry is absent at click time. The comparison
            // with the typed password is ordinal and case-sensitive.
            String password = haslo.GetValueOrDefault<String>("pass", "x");
            if (P2.Password.Equals(password))
            {
                this.NavigationService.Navigate(new Uri("/Page1.xaml", UriKind.RelativeOrAbsolute));
            }
            else
            {
                Warning.Visibility = Visibility.Visible;
            }
        }
    }
}
