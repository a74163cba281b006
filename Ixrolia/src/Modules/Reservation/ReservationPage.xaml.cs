/*
 * Creates ReservationPageViewModel through InitViewModel, then loads the compiled XAML.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationPage : BaseViewPage
    {
        public ReservationPage()
        {
            InitViewModel<ReservationPageViewModel>();
            InitializeComponent();
        }
    }
}
