/*
 * A form field that shows one chosen item as a single-line label and opens a SearchPage to pick
 * it. SearchPage receives OnItemSelected and OnBack as callbacks. A pick stores the item in
 * SelectedItem and, through reflection, copies one of its properties into the Value of the bound
 * ValidatableObject. Closing the page runs that object's Validate and picks an unfocus animation
 * from whether Value is set. Binding a ValidatableObject also ties this control's IsValid and
 * ErrorMessage to it.
 */
using System;
using System.Linq;
using System.Reflection;
using Ixrolia.Controllers;
using Ixrolia.Core.Validation;
using Ixrolia.CustomControls.ContentViewClasses;
using Ixrolia.Entities;
using Ixrolia.Modules.Search;
using Ixrolia.Utility;
using Xamarin.Forms;
namespace Ixrolia.CustomControls {
    public class ChooseControl : BaseControlContentView {
        /// <summary>
        /// Handed unchanged to SearchPage on each focus; nothing here reacts when it changes.
        /// </summary>
        public static readonly BindableProperty ForeignKeyProperty =
            BindableProperty.Create(nameof(ForeignKey), typeof(object), typeof(ChooseControl),
                propertyChanged: null);

        public static readonly BindableProperty SearchPageTypeProperty =
            BindableProperty.Create(nameof(SearchPageType), typeof(SearchPageType), typeof(ChooseControl),
                defaultValue: SearchPageType.City);

        /// <summary>
        /// Only a non-null new value rebinds IsValid and ErrorMessage, so setting null keeps the
        /// bindings to the previous object.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty =
            BindableProperty.Create(nameof(ValidatableObject), typeof(object), typeof(ChooseControl),
                 defaultBindingMode: BindingMode.TwoWay,
                 propertyChanged: ValidationChanged);

        /// <summary>
        /// Changes only drive the label animation; the value is written by OnItemSelected, not read
        /// back from the view.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ChooseControl),
                 defaultBindingMode: BindingMode.OneWay,
                 propertyChanged: SelectedItemChanged);

        /// <summary>
        /// Names the property read from a picked item and written into the validatable Value; with
        /// the default "Id", an item whose Id is 7 writes 7.
        /// </summary>
        public static readonly BindableProperty ValueBindingPathProperty =
          BindableProperty.Create(nameof(ValueBindingPath), typeof(string), typeof(ChooseControl),
               defaultValue: "Id",
               propertyChanged: null);

        public static readonly BindableProperty ApplicationTypeProperty =
         BindableProperty.Create(nameof(ApplicationType), typeof(ApplicationType), typeof(ChooseControl),
              defaultValue: ApplicationType.Velledor,
              propertyChanged: null);




        /// <summary>
        /// A plain field, not bindable; the default "Name" makes the label path
        /// "SelectedItem.Name".
        /// </summary>
        private string displayBindingPath = "Name";

        /// <summary>
        /// Templates are built before BindPresenterView, and BindPresenterView is a no-op while
        /// Control is still null.
        /// </summary>
        public ChooseControl() {
            ShowRightIcon = true;
            RightSvgImage = "ArrowRightForm.svg";
            HeightRequest = 75;
            InitDefaultTemplates();
            BindPresenterView();
        }

        public DataTemplate ItemTemplate { get; set; }
        public object ForeignKey {
            get { return GetValue(ForeignKeyProperty); }
            set { SetValue(ForeignKeyProperty, value); }
        }

        public SearchPageType SearchPageType {
            get { return (SearchPageType)GetValue(SearchPageTypeProperty); }
            set { SetValue(SearchPageTypeProperty, value); }
        }

        public object ValidatableObject {
            get { return GetValue(ValidatableObjectProperty); }
            set { SetValue(ValidatableObjectProperty, value); }
        }

        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable is ChooseControl bindableVal && newValue != null) {
                // Both bindings read from the new object, so its IsValid and ErrorMessage drive
                // this control's error display.
                bindableVal.SetBinding(IsValidProperty, new Binding("IsValid", source: newValue));
                bindableVal.SetBinding(ErrorMessageProperty, new Binding("ErrorMessage", source: newValue));
            }
        }

        /// <summary>
        /// A non-null item plays the has-value animation; null returns the placeholder.
        /// </summary>
        private static void SelectedItemChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable is ChooseControl bindableVal) {
                if (newValue != null) {
                    bindableVal.UnFocusAnimationHasValue();
                }
                else {
                    bindableVal.UnFocusPlaceHolderAnimation();
                }
            }
        }

        public object SelectedItem {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }


        public string DisplayBindingPath {
            get { return displayBindingPath; }
            set {
                // Rebinding only on an actual change avoids replacing the binding for the same
                // path.
                if (displayBindingPath != value) {
                    displayBindingPath = value;
                    BindPresenterView();
                }
            }
        }

        public string ValueBindingPath {
            get { return (string)GetValue(ValueBindingPathProperty); }
            set { SetValue(ValueBindingPathProperty, value); }
        }

        public ApplicationType ApplicationType {
            get { return (ApplicationType)GetValue(ApplicationTypeProperty); }
            set { SetValue(ApplicationTypeProperty, value); }
        }


        protected async override void FocusImplementation() {
            // Passes the current SelectedItem along with the two callbacks; the page reports back
            // only through OnItemSelected and OnBack.
            await NavigationManager.NavigateTo(
                 new SearchPage(OnItemSelected, OnBack, SearchPageType, ForeignKey, SelectedItem, ApplicationType, ItemTemplate), false, null);
        }

        protected override View InjectControl() {
            var entry = new Label14() {
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1
            };
            // This path is fixed to SelectedItem.Value and does not follow DisplayBindingPath.
            entry.SetBinding(Label.TextProperty, new Binding("SelectedItem.Value", BindingMode.Default, null, null, null, this));
            return entry;
        }

        // init templates
        private void InitDefaultTemplates() {

            // Builds the default row: a label bound to Name above a one-unit light gray separator
            // row. ItemTemplate is an ordinary property, so a caller can replace it after
            // construction.
            var _itemTemplate = new DataTemplate(() => {
                var container = new ViewCell();
                var grid = new Grid {
                    BackgroundColor = Color.White,
                    RowDefinitions = {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height=1 }
                    },
                };
                var dynamicLabel = new Label14 {
                    StyleId = "defaultLabel",
                    Margin = new Thickness(20, 18)
                };
                // Bound to "Name" directly, so DisplayBindingPath does not affect the list rows.
                dynamicLabel.SetBinding(Label.TextProperty, "Name");
                grid.Children.Add(dynamicLabel);
                grid.Children.Add(new BoxView { BackgroundColor = Color.LightGray }, 0, 1);
                container.View = grid;
                return container;
            });
            ItemTemplate = _itemTemplate;
        }

        private void BindPresenterView() {
            // With DisplayBindingPath "Title", the path becomes "SelectedItem.Title".
            var text = $"SelectedItem.{DisplayBindingPath}";
            Control?.SetBinding(Label.TextProperty, new Binding(text, source: this));

        }
        /// <summary>
        /// set generic type value to validatableObject
        /// </summary>
        /// <param name="item"></param>
        private void SetGenericValue(object item) {
            // Nothing is written when no object is bound or it lacks a Value property.
            if (ValidatableObject != null) {
                // Only a ValidatableProperty<> is written; any other bound object is skipped.
                if (ValidatableObject.IsValidatableProperty()) {
                    var validPropertyType = ValidatableObject.GetType();
                    var valuePropertyInfo = validPropertyType.GetProperty("Value");
                    if (valuePropertyInfo != null) {

                        // An empty path throws before the item is inspected.
                        if (string.IsNullOrEmpty(ValueBindingPath)) {
                            throw new Exception("ValueBindingPath null olamaz validatableProperty'nin değerini atamak için kullanılıyor");
                        }

                        // item must be non-null here; for an item with Id 7 and the default path,
                        // Value becomes 7.
                        var itemType = item.GetType();
                        var itemKeyInfo = itemType.GetProperty(ValueBindingPath);
                        if (itemKeyInfo != null) {
                            var keyValue = itemKeyInfo.GetValue(item);
                            valuePropertyInfo.SetValue(ValidatableObject, keyValue);
                        }
                        else {
                            // Throws when the item's type has no property named by
                            // ValueBindingPath.
                            throw new Exception("ValueBindingPath bulunamadı dto içerisinde Id propertysinin olduğundan emin olun veya ValueBindingPath'in doğru olduğundan emin olun.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// gets generic type value from validatableObject
        /// </summary>
        private object GetGenericValue() {
            // Returns null when no object is bound, it is not a validatable property or it has no
            // Value, which OnBack treats as "no value".
            object item = null;
            if (ValidatableObject != null) {

                if (ValidatableObject.IsValidatableProperty()) {
                    var validPropertyType = ValidatableObject.GetType();
                    var valuePropertyInfo = validPropertyType.GetProperty("Value");
                    if (valuePropertyInfo != null) {
                        item = valuePropertyInfo.GetValue(ValidatableObject);
                    }
                }
            }
            return item;
        }


        // for close button click
        public void OnBack() {



            // Validation runs on every close, whether or not an item was picked, so an empty
            // required field shows its error.
            if (ValidatableObject != null) {
                // The same generic-type rule as in SetGenericValue applies; a non-generic object
                // is skipped here.
                if (ValidatableObject.IsValidatableProperty()) {
                    var validPropertyType = ValidatableObject.GetType();
                    MethodInfo validateMethod = validPropertyType.GetMethod("Validate");
                    // Invoked with no arguments, so only a parameterless Validate is supported.
                    if (validateMethod != null)
                        validateMethod.Invoke(ValidatableObject, null);
                }
            }

            // The animation follows the validatable Value, not SelectedItem.
            if (GetGenericValue() == null) {
                UnFocusAnimation();
            }
            else {
                UnFocusAnimationHasValue();
            }
        }
        public void OnItemSelected(object item) {
            // SelectedItem is set first, so its change animation runs even if SetGenericValue then
            // throws.
            SelectedItem = item;
            SetGenericValue(item);
        }
    }
}
