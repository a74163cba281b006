/*
 * Builds the reservation-creation page by passing the facility id, selected date and chosen
 * working hour to its view model as Autofac typed parameters, then loading the XAML layout.
 */
using Autofac;
using Ixrolia.Core.View;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationCreatePage : BaseViewPage
    {
        public ReservationCreatePage(string facilityExternalId, DateTime selectedDate, FacilityWorkingHourDto selectedWorkingHour)
        {
            // Autofac TypedParameter matches constructor arguments by type, so each of these three
            // types can appear only once.
            InitViewModel<ReservationCreatePageViewModel>(new TypedParameter(typeof(string), facilityExternalId), new TypedParameter(typeof(DateTime), selectedDate), new TypedParameter(typeof(FacilityWorkingHourDto), selectedWorkingHour));
            InitializeComponent();
        }
    }
}
