/*
 * A time field that opens the platform time picker on focus. The picker's Time is bound through
 * this control to ValidatableObject.Value, so a picked time lands in the validatable property.
 * Closing the picker validates it. The control's IsValid and ErrorMessage are bound to the
 * object's own.
 */
using System;
using Ixrolia.Core.Validation;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// The time counterpart of IconableDatePicker: the picked time goes into the bound
    /// ValidatableProperty&lt;TimeSpan&gt;'s Value.
    /// </summary>
    public class IconableTimePicker : BaseControlContentView
    {
        /// <summary>
        /// Bound by name only; validation on close works only when the object is a
        /// ValidatableProperty&lt;TimeSpan&gt;.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty =
           BindableProperty.Create("ValidatableObject", typeof(object), typeof(IconableTimePicker), default(object),
               BindingMode.OneWay, null, ValidationChanged);

        public object ValidatableObject
        {
            get { return GetValue(ValidatableObjectProperty); }
            set { SetValue(ValidatableObjectProperty, value); }
        }

        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IconableTimePicker picker && newValue != null)
            {
                picker.SetBinding(IsValidProperty, new Binding("IsValid") { Source = newValue });
                picker.SetBinding(ErrorMessageProperty, new Binding("ErrorMessage") { Source = newValue });
            }
        }

        public IconableTimePicker()
        {
            ShowRightIcon = true;
            RightSvgImage = "TicketClock.svg";
            HeightRequest = 75;
        }

        protected override void FocusImplementation()
        {
            // The picker is enabled first, then focused, because focusing is what opens it.
            Control.IsEnabled = true;
            Control.Focus();
        }

        protected override View InjectControl()
        {
            // 24-hour display, e.g. 2:05 pm shows as 14:05.
            var controller = new TransparentTimePicker { Format = "HH:mm" };
            controller.Unfocused += (s, e) =>
            {
                (ValidatableObject as ValidatableProperty<TimeSpan>)?.Validate();
                UnFocusAnimationHasValue();
            };
            controller.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
                    UnFocusAnimationHasValue();
            };
            controller.SetBinding(TimePicker.TimeProperty, new Binding("ValidatableObject.Value", source: this));
            // A TimeSpan always holds a time (00:00 by default), so the field starts and stays in
            // the filled look.
            UnFocusAnimationHasValue();
            return controller;
        }
    }
}
