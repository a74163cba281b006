/*
 * Wraps a Syncfusion SfNumericTextBox in a BaseControlContentView to enter decimal amounts, parsed
 * and shown in the tr-TR culture with group separators and at most two decimal digits. The
 * control's Value is bound to ValidatableObject.Value, and its Maximum is bound to MaxValue.
 * IsFormatVisible switches between the currency and the plain number display. On losing focus the
 * validatable object's Validate method is found and called through reflection, and the base
 * class's has-value animation runs after that and again whenever a non-null Value arrives.
 */
using System;
using System.Globalization;
using System.Reflection;
using Ixrolia.Core.Validation;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class IconableNumericEntry : BaseControlContentView
    {
        #region PROPERTIES

        public static readonly BindableProperty ValidatableObjectProperty = BindableProperty.Create(nameof(ValidatableObject), typeof(object), typeof(IconableNumericEntry), default(object), propertyChanged: ValidationChanged);

        /// <summary>
        /// A null new value leaves the previous IsValid and ErrorMessage bindings in place.
        /// Otherwise both properties are re-bound to the new object.
        /// </summary>
        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableNumericEntry;
            if (iconableEntry != null &&newValue!=null)
            {
                iconableEntry.SetBinding(IsValidProperty, new Binding(nameof(IsValid), source: newValue));
                iconableEntry.SetBinding(ErrorMessageProperty, new Binding(nameof(ErrorMessage), source: newValue));
            }
        }

        public object ValidatableObject
        {
            get => GetValue(ValidatableObjectProperty);
            set => SetValue(ValidatableObjectProperty, value);
        }



        /// <summary>
        /// Defaults to decimal.MaxValue, so no upper bound applies until a page sets one.
        /// </summary>
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue), typeof(decimal), typeof(IconableNumericEntry), decimal.MaxValue);

        public decimal MaxValue
        {
            get => (decimal)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }



        public static readonly BindableProperty IsFormatVisibleProperty = BindableProperty.Create(nameof(IsFormatVisible),typeof(bool), typeof(IconableNumericEntry),defaultValue:true, propertyChanged: IsFormatVisibleChanged);

        /// <summary>
        /// Uses the .NET standard format strings: "c" for currency and "n" for a plain number with
        /// separators. The default of true matches the initial "c" set in InjectControl.
        /// </summary>
        private static void IsFormatVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableNumericEntry;
            if (iconableEntry != null && newValue is bool boolean)
            {
                iconableEntry._control.FormatString = boolean ? "c" : "n";
            }
        }
        public bool IsFormatVisible
        {
            get => (bool)GetValue(IsFormatVisibleProperty);
            set => SetValue(IsFormatVisibleProperty, value);
        }

        #endregion



        public SfNumericTextBox _control;


        public IconableNumericEntry()
        {
            HeightRequest = 75;
        }

        protected override View InjectControl()
        {
            // Decimal parsing with MaximumNumberDecimalDigits of 2 means, for example, that 1234.5
            // is shown with two decimals and grouped according to tr-TR rules.
            _control = new SfNumericTextBox
            {
                BorderColor = Color.Transparent,
                ParserMode = Parsers.Decimal,
                FormatString = "c",
                Culture = new CultureInfo("tr-TR"),
                Margin = Device.RuntimePlatform ==Device.Android? new Thickness(-5, 0, 0,-8):new Thickness(-5, 0, 0, -5),
                FontSize = 14,
                TextColor = IxroliaColors.DefaultTextColor,
                FontFamily = Device.RuntimePlatform == Device.Android ? "Graphik-Regular.ttf#Graphik-Regular" : "Graphik-Regular",
                EnableGroupSeparator=true,
                MaximumNumberDecimalDigits=2
            };

            // Unlike the text entry, validation here does not check ValidateOnUnFocus, and the
            // has-value animation runs whether or not a value is present.
            _control.Unfocused += (s, e) =>
            {
                if (ValidatableObject != null && ValidatableObject.IsValidatableProperty())
                {
                    Type type = ValidatableObject.GetType();
                    MethodInfo methodInfo = type.GetMethod("Validate");
                    if (methodInfo != null)
                    {
                        methodInfo.Invoke(ValidatableObject, null);
                    }
                }

                UnFocusAnimationHasValue();
            };

            _control.PropertyChanged += Control_PropertyChanged;

            // The Value binding goes through this view, so replacing ValidatableObject re-targets
            // it without re-binding.
            _control.SetBinding(SfNumericTextBox.ValueProperty, new Binding("ValidatableObject.Value", source: this));
            _control.SetBinding(SfNumericTextBox.MaximumProperty, new Binding(nameof(MaxValue),source:this));

            return _control;
        }

        /// <summary>
        /// Only changes to Value are handled; a null Value does not trigger the animation.
        /// </summary>
        private void Control_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SfNumericTextBox.ValueProperty.PropertyName)
            {
                var entry = sender as SfNumericTextBox;
                if (entry != null && entry.Value != null)
                    UnFocusAnimationHasValue();
            }
        }

        /// <summary>
        /// The control is enabled before Focus is called.
        /// </summary>
        protected override void FocusImplementation()
        {
            Control.IsEnabled = true;
            Control.Focus();
        }
    }
}
