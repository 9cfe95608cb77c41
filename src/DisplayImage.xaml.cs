/*
 * Shows the image tapped on the gallery page. On arrival, it copies the Source of the Image that
 * Page1 left in its static obraz field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Secret_Photos
{
    public partial class DisplayImage : PhoneApplicationPage
    {
        public DisplayImage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            obraz.Source = Page1.obraz.Source;
        }
    }
}
