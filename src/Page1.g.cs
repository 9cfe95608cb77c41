// What the phone SDK's build generates from Page1.xaml.
namespace Secret_Photos
{
    public partial class Page1 : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.TextBlock warning;
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SecretPhotos;component/Page1.xaml", System.UriKind.Relative));
            this.warning = ((System.Windows.Controls.TextBlock)(this.FindName("warning")));
        }
    }
}
