/*
 * Lays out a titled form with two date pickers and an Apply button, all bound by property name to
 * a DateFilterPopupModel set as the BindingContext.
 */
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    /// <summary>
    /// Picks the start and end of a custom range (BindingContext: DateFilterPopupModel).
    /// </summary>
    public class DateFilterPopup : ContentView
    {
        public DateFilterPopup()
        {
            var startDate = new IconableDatePicker { PlaceHolderText = AppResources.StartDate };
            // The picker is bound to the whole ValidatableProperty, not to its Value, so it
            // receives the object that holds both the date and its validations.
            startDate.SetBinding(IconableDatePicker.ValidatableObjectProperty, nameof(DateFilterPopupModel.StartDate));
            var endDate = new IconableDatePicker { PlaceHolderText = AppResources.EndDate };
            endDate.SetBinding(IconableDatePicker.ValidatableObjectProperty, nameof(DateFilterPopupModel.EndDate));
            var applyButton = new Button { Text = AppResources.Apply, BackgroundColor = IxroliaColors.PrimaryColor, TextColor = Color.White };
            // Apply runs the model's ApplyCommand, which validates the range before it does
            // anything else.
            applyButton.SetBinding(Button.CommandProperty, nameof(DateFilterPopupModel.ApplyCommand));

            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 10,
                Children = { new Label18Bold { Text = AppResources.SelectDateRange }, startDate, endDate, applyButton }
            };
        }
    }
}
