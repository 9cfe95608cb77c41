// What the phone SDK's build generates from App.xaml.
namespace Secret_Photos
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SecretPhotos;component/App.xaml", System.UriKind.Relative));
        }
    }
}
