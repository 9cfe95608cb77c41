// What the phone SDK's build generates from DisplayImage.xaml.
namespace Secret_Photos
{
    public partial class DisplayImage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.Image obraz;
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SecretPhotos;component/DisplayImage.xaml", System.UriKind.Relative));
            this.obraz = ((System.Windows.Controls.Image)(this.FindName("obraz")));
        }
    }
}
