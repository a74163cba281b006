/*
 * Builds the calendar page for one facility, passing its external id to the view model as a typed
 * string parameter before the XAML loads.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationCalendarPage : BaseViewPage
    {
        public ReservationCalendarPage(string facilityExternalId)
        {
            InitViewModel<ReservationCalendarPageViewModel>(new TypedParameter(typeof(string), facilityExternalId));
            InitializeComponent();
        }
    }
}
