/*
 * Wraps a TransparentDatePicker in a base content view with a calendar icon on the right, and ties
 * the picker's date to the Value of whatever object is assigned to ValidatableObject. Assigning
 * that object binds the view's IsValid and ErrorMessage to the object's own properties, so
 * validation state flows from the object into the view. When the picker loses focus, a public
 * Validate method found by reflection is invoked on the object. UnFocusAnimationHasValue runs at
 * injection, after each unfocus and on every Date change.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Ixrolia.Controls;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using Ixrolia.Core.Validation;

namespace Ixrolia.CustomControls
{
    public class IconableDatePicker : BaseControlContentView
    {

        public object ValidatableObject
        {
            get { return GetValue(ValidatableObjectProperty); }
            set { SetValue(ValidatableObjectProperty, value); }
        }

        /// <summary>
        /// Runs after each change of ValidatableObject; a null new value leaves the earlier IsValid
        /// and ErrorMessage bindings in place, while each non-null value replaces them with
        /// bindings to that object.
        /// </summary>
        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var sfIDatepicker = bindable as IconableDatePicker;
            if (sfIDatepicker != null && newValue != null)
            {
                sfIDatepicker.SetBinding(BaseControlContentView.IsValidProperty, new Binding("IsValid") { Source = newValue });
                sfIDatepicker.SetBinding(BaseControlContentView.ErrorMessageProperty, new Binding("ErrorMessage") { Source = newValue });
            }
        }

        public static readonly BindableProperty ValidatableObjectProperty =
           BindableProperty.Create("ValidatableObject", typeof(object), typeof(IconableDatePicker), default(object),
               BindingMode.OneWay, null, ValidationChanged);

        public IconableDatePicker()
        {
            this.ShowRightIcon = true;
            this.RightSvgImage = "CalendarIcon.svg";
            this.HeightRequest = 75;
        }

        protected override void FocusImplementation()
        {
            // The control is re-enabled before focusing, since a disabled view does not take
            // focus.
            Control.IsEnabled = true;
            Control.Focus();
        }

        protected override View InjectControl()
        {
            var controller = new TransparentDatePicker();
            controller.Unfocused += (s, e) =>
            {
                // A non-generic bound object is skipped; this check runs before the Validate lookup.
                if (ValidatableObject != null &&
                    ValidatableObject.IsValidatableProperty())
                {
                    Type vt = ValidatableObject.GetType();

                    // GetMethod finds a public method by name, throws AmbiguousMatchException if
                    // Validate is overloaded, and Invoke with null arguments needs it to be
                    // parameterless.
                    MethodInfo valMethod = vt.GetMethod("Validate");
                    if (valMethod != null)
                    {
                        valMethod.Invoke(ValidatableObject, null);
                    }
                }

                UnFocusAnimationHasValue();
            };

            controller.PropertyChanged += Control_PropertyChanged;

            // The path runs through this view, so replacing ValidatableObject re-targets the date
            // to the new object's Value; Default mode takes DateProperty's own TwoWay default, so
            // picked dates are written back to Value.
            controller.SetBinding(DatePicker.DateProperty, new Binding(
                      path: "ValidatableObject.Value",
                      mode: BindingMode.Default,
                      source: this));

            // Called once at creation, before any Date change event has fired.
            UnFocusAnimationHasValue();

            return controller;
        }

        private void Control_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Date changes pass this filter; other picker property notifications are ignored.
            if (sender is TransparentDatePicker && e.PropertyName == DatePicker.DateProperty.PropertyName)
            {
                UnFocusAnimationHasValue();
            }
        }
    }
}
