// What the phone SDK's build generates from MainPage.xaml.
namespace Secret_Photos
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.StackPanel firstLaunch;
        internal System.Windows.Controls.TextBox P1;
        internal System.Windows.Controls.StackPanel always;
        internal System.Windows.Controls.PasswordBox P2;
        internal System.Windows.Controls.TextBlock Warning;
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SecretPhotos;component/MainPage.xaml", System.UriKind.Relative));
            this.firstLaunch = ((System.Windows.Controls.StackPanel)(this.FindName("firstLaunch")));
            this.P1 = ((System.Windows.Controls.TextBox)(this.FindName("P1")));
            this.always = ((System.Windows.Controls.StackPanel)(this.FindName("always")));
            this.P2 = ((System.Windows.Controls.PasswordBox)(this.FindName("P2")));
            this.Warning = ((System.Windows.Controls.TextBlock)(this.FindName("Warning")));
        }
    }
}
