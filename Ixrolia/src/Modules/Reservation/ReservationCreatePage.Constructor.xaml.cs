/*
 * Constructs a page whose XAML markup is compiled at build time and loaded when the page is
 * created.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;

namespace Ixrolia.Modules.Reservation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationCreatePage : BaseViewPage
    {
        public ReservationCreatePage ()
        {
            // Loads the compiled XAML; the page's named elements stay null until this call runs.
            InitializeComponent ();
        }
    }
}
