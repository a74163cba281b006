/*
 * Shows the selected country as a flag and a label, and on focus opens the phone mask search page
 * instead of a keyboard. That page calls back into OnItemSelected when a country is chosen and
 * into OnBack when it is left. The chosen item becomes SelectedItem, which drives the label and
 * the float animation. One of its properties, read by reflection, is written into the bound
 * validatable object's Value. Validation state flows back through bindings to that object's
 * IsValid and ErrorMessage.
 */
using Ixrolia.Entities;
using Ixrolia.Modules.Search;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// The country code field of a phone number: shows the chosen country's flag and name, and
    /// opens the phone mask search to choose another; the chosen item's ValueBindingPath value goes
    /// into the bound ValidatableProperty's Value.
    /// </summary>
    public class IconableCountryCodePicker : BaseControlContentView
    {
        /// <summary>
        /// Two-way, so a view model can preset the country; a change in either direction runs
        /// SelectedItemChanged.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(IconableCountryCodePicker), defaultBindingMode: BindingMode.TwoWay, propertyChanged: SelectedItemChanged);
        /// <summary>
        /// Typed as object and reached by reflection and by bindings by name, so it works with any
        /// ValidatableProperty&lt;T&gt; or other object with Value, Validate, IsValid and
        /// ErrorMessage.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty = BindableProperty.Create(nameof(ValidatableObject), typeof(object), typeof(IconableCountryCodePicker), propertyChanged: ValidationChanged);
        /// <summary>
        /// Name of the selected item's property copied into ValidatableObject.Value; with the
        /// default "Id", an item whose Id is 90 makes Value 90.
        /// </summary>
        public static readonly BindableProperty ValueBindingPathProperty = BindableProperty.Create(nameof(ValueBindingPath), typeof(string), typeof(IconableCountryCodePicker), "Id");
        public static readonly BindableProperty LeftSvgImageProperty = BindableProperty.Create(nameof(LeftSvgImage), typeof(string), typeof(IconableCountryCodePicker));

        /// <summary>
        /// Made in InjectControl, which the base constructor runs, so it already exists when any
        /// property setter runs after construction.
        /// </summary>
        private Label _label;
        /// <summary>
        /// Field initializers run before the base constructor, so this is already "Name" when
        /// InjectControl first binds the label.
        /// </summary>
        private string _displayBindingPath = "Name";

        public IconableCountryCodePicker()
        {
            HeightRequest = 75;
        }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public object ValidatableObject { get => GetValue(ValidatableObjectProperty); set => SetValue(ValidatableObjectProperty, value); }
        public string ValueBindingPath { get => (string)GetValue(ValueBindingPathProperty); set => SetValue(ValueBindingPathProperty, value); }
        public string LeftSvgImage { get => (string)GetValue(LeftSvgImageProperty); set => SetValue(LeftSvgImageProperty, value); }
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Rebinds the label on each set, e.g. "Code" makes it show SelectedItem.Code.
        /// </summary>
        public string DisplayBindingPath
        {
            get => _displayBindingPath;
            set
            {
                _displayBindingPath = value;
                _label.SetBinding(Label.TextProperty, new Binding($"{nameof(SelectedItem)}.{value}", source: this));
            }
        }

        /// <summary>
        /// A chosen item keeps the floated look of a filled field; clearing it brings the
        /// placeholder back.
        /// </summary>
        private static void SelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (IconableCountryCodePicker)bindable;
            if (newValue != null)
                picker.UnFocusAnimationHasValue();
            else
                picker.UnFocusPlaceHolderAnimation();
        }

        /// <summary>
        /// A null object is ignored.
        /// </summary>
        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null)
                return;

            // The control's own IsValid and ErrorMessage follow the object's, so the base control
            // shows its errors without the view model touching the control.
            bindable.SetBinding(IsValidProperty, new Binding("IsValid", source: newValue));
            bindable.SetBinding(ErrorMessageProperty, new Binding("ErrorMessage", source: newValue));
        }

        /// <summary>
        /// Runs in the base constructor; the base lays this control out by its StyleId.
        /// </summary>
        protected override View InjectControl()
        {
            var flag = new SvgView { FitType = FitType.Vertical, IsDefaultColor = true, SvgHeight = 18, SvgWidth = 24, VerticalOptions = LayoutOptions.Center };
            flag.SetBinding(SvgView.ImageProperty, new Binding(nameof(LeftSvgImage), source: this));
            _label = new Label14 { VerticalOptions = LayoutOptions.Center };
            _label.SetBinding(Label.TextProperty, new Binding($"{nameof(SelectedItem)}.{_displayBindingPath}", source: this));

            return new StackLayout { StyleId = nameof(IconableCountryCodePicker), Orientation = StackOrientation.Horizontal, Children = { flag, _label } };
        }

        /// <summary>
        /// Passes the current SelectedItem so the search page knows the current choice, and the two
        /// callbacks so it can report back.
        /// </summary>
        protected override async void FocusImplementation()
        {
            await NavigationManager.NavigateTo(new SearchPage(OnItemSelected, OnBack, SearchPageType.PhoneMask, null, SelectedItem, ApplicationType.Velledor, ItemTemplate));
        }

        /// <summary>
        /// If the item is null or lacks the named property, Value is set to null. Setting Value on
        /// a reactive ValidatableProperty also validates it.
        /// </summary>
        public void OnItemSelected(object item)
        {
            SelectedItem = item;
            ValidatableObject?.GetType().GetProperty("Value")?.SetValue(ValidatableObject, item?.GetType().GetProperty(ValueBindingPath)?.GetValue(item));
        }

        public void OnBack()
        {
            // Validates even when nothing was chosen, so leaving the search without a choice shows
            // a mandatory field's error.
            ValidatableObject?.GetType().GetMethod("Validate")?.Invoke(ValidatableObject, null);
            if (SelectedItem == null)
                UnFocusAnimation();
            else
                UnFocusAnimationHasValue();
        }
    }
}
