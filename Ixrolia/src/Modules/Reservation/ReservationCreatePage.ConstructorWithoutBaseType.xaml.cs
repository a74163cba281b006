/*
 * Builds the page's controls from its XAML markup, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationCreatePage
    {
        public ReservationCreatePage()
        {
            // Named XAML controls stay null until this generated call runs.
            InitializeComponent();
        }
    }
}
