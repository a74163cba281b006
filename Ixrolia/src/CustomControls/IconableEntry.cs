/*
 * Wraps a TransparentEntry in a BaseControlContentView so that the entry's behavior can be driven
 * by bindable properties. InjectControl creates the inner entry, binds its length limit, keyboard,
 * password flag, ClassId and alignment to this view, and hooks its focus and text events. When
 * ValidatableObject is set, the entry's text is bound to that object's Value and this view's
 * IsValid and ErrorMessage follow the object. On losing focus the object is validated through
 * reflection and the base class's unfocus animation runs. While typing, the handler applies
 * uppercase, the length limit, auto-advance to NextElement and the visibility of the password
 * toggle icons.
 */
using System;
using System.Linq;
using System.Reflection;
using Ixrolia.Behaviors;
using Ixrolia.Core.Validation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class IconableEntry : BaseControlContentView
    {
        #region PROPERTIES

        /// <summary>
        /// Defaults to true, so the Unfocused handler validates ValidatableObject unless a page
        /// turns this off.
        /// </summary>
        public static readonly BindableProperty ValidateOnUnFocusProperty = BindableProperty.Create(nameof(ValidateOnUnFocus), typeof(bool), typeof(IconableEntry), true);

        public bool ValidateOnUnFocus
        {
            get => (bool)GetValue(ValidateOnUnFocusProperty);
            set => SetValue(ValidateOnUnFocusProperty, value);
        }



        /// <summary>
        /// Its change handler reacts only to a true value that arrives after the inner entry
        /// exists.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(IconableEntry), default(bool), propertyChanged: IsPasswordChanged);

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }



        public static readonly BindableProperty IsUppercaseProperty = BindableProperty.Create(nameof(IsUppercase), typeof(bool), typeof(IconableEntry), default(bool));

        public bool IsUppercase
        {
            get => (bool)GetValue(IsUppercaseProperty);
            set => SetValue(IsUppercaseProperty, value);
        }



        public static readonly BindableProperty IsVerificationProperty = BindableProperty.Create(nameof(IsVerification), typeof(bool), typeof(IconableEntry), default(bool));

        public bool IsVerification
        {
            get => (bool)GetValue(IsVerificationProperty);
            set => SetValue(IsVerificationProperty, value);
        }



        /// <summary>
        /// The change handler can replace Email with Text, so reading KeyboardType back may not
        /// return the value that was set.
        /// </summary>
        public static readonly BindableProperty KeyboardTypeProperty = BindableProperty.Create(nameof(KeyboardType), typeof(Keyboard), typeof(IconableEntry), default(Keyboard), propertyChanged: KeyboardTypeChanged);

        /// <summary>
        /// On Android, for one device manufacturer with OS major version 10, an Email keyboard is
        /// swapped for Text. Setting KeyboardType here runs this handler again with Text, which
        /// fails the Email test, so the recursion stops after one step.
        /// </summary>
        private static void KeyboardTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableEntry;
            if (iconableEntry != null && newValue is Keyboard && (Keyboard)newValue == Keyboard.Email && Device.RuntimePlatform == Device.Android && DeviceInfo.Manufacturer == "Xiaomi" && DeviceInfo.Version.Major == 10)
            {
                iconableEntry.KeyboardType = Keyboard.Text;
            }
        }

        public Keyboard KeyboardType
        {
            get => (Keyboard)GetValue(KeyboardTypeProperty);
            set => SetValue(KeyboardTypeProperty, value);
        }



        /// <summary>
        /// The default of int.MaxValue means that in practice neither truncation nor auto-advance
        /// happens until a page sets a real limit.
        /// </summary>
        public static readonly BindableProperty MaxCharacterLimitProperty = BindableProperty.Create(nameof(MaxCharacterLimit), typeof(int), typeof(IconableEntry), int.MaxValue);

        public int MaxCharacterLimit
        {
            get => (int)GetValue(MaxCharacterLimitProperty);
            set => SetValue(MaxCharacterLimitProperty, value);
        }



        /// <summary>
        /// Typed as object so that any validatable wrapper can be passed; it is expected to expose
        /// Value, IsValid and ErrorMessage properties and a Validate method, which are reached only
        /// through bindings and reflection.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty = BindableProperty.Create(nameof(ValidatableObject), typeof(object), typeof(IconableEntry), default(object), propertyChanged: ValidationChanged);

        public object ValidatableObject
        {
            get => GetValue(ValidatableObjectProperty);
            set => SetValue(ValidatableObjectProperty, value);
        }


        /// <summary>
        /// Stays null until InjectControl runs, so the change handlers that use it do nothing
        /// before then.
        /// </summary>
        public TransparentEntry _control;


        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(IconableEntry), default(TextAlignment));

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }



        public static readonly BindableProperty MaskProperty = BindableProperty.Create(nameof(Mask), typeof(string), typeof(IconableEntry), default(string), propertyChanged: MaskChanged);

        /// <summary>
        /// Removes every MaskedBehavior already attached before adding the new one, so at most one
        /// mask is active at a time. A null or empty mask leaves the existing behaviors in place,
        /// and a mask set before _control exists is not applied by this handler.
        /// </summary>
        private static void MaskChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableEntry;
            if (iconableEntry != null && iconableEntry._control != null && newValue as string != null && !string.IsNullOrEmpty(newValue as string))
            {
                var maskedBehaviors = iconableEntry._control.Behaviors.Where(x => x is MaskedBehavior).ToList();
                if (maskedBehaviors.Count > 0)
                {
                    foreach (var t in maskedBehaviors)
                    {
                        iconableEntry._control.Behaviors.Remove(t);
                    }
                }

                iconableEntry._control.Behaviors.Add(new MaskedBehavior
                {
                    Mask = (string)newValue
                });
            }
        }

        public string Mask
        {
            get => (string)GetValue(MaskProperty);
            set => SetValue(MaskProperty, value);
        }



        public static readonly BindableProperty NextElementProperty = BindableProperty.Create(nameof(NextElement), typeof(VisualElement), typeof(IconableEntry), default(VisualElement));

        public VisualElement NextElement
        {
            get => (VisualElement)GetValue(NextElementProperty);
            set => SetValue(NextElementProperty, value);
        }



        public static readonly BindableProperty PrevElementProperty = BindableProperty.Create(nameof(PrevElement), typeof(VisualElement), typeof(IconableEntry), default(VisualElement));

        public VisualElement PrevElement
        {
            get => (VisualElement)GetValue(PrevElementProperty);
            set => SetValue(PrevElementProperty, value);
        }

        #endregion



        /// <summary>
        /// A false value does nothing here, so the toggle button is not removed. Setting IsPassword
        /// to true again from inside its own handler stores an unchanged value.
        /// </summary>
        private static void IsPasswordChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableEntry;
            if (iconableEntry != null && iconableEntry._control != null)
            {
                if ((bool)newValue) // True
                {
                    iconableEntry.AddToggleButton();
                    iconableEntry.IsPassword = true;
                }
            }
        }


        /// <summary>
        /// Fixed height for the label, the entry and the error area laid out by the base view.
        /// </summary>
        public IconableEntry()
        {
            HeightRequest = 75;
        }

        /// <summary>
        /// Builds the inner entry and returns it to the base class, which places it in the layout.
        /// </summary>
        protected override View InjectControl()
        {
            _control = new TransparentEntry();

            _control.TextChanged += Control_TextChanged;

            _control.Unfocused += (s, e) =>
            {
                // When IsToggleButton is set, focus is taken back immediately, the flag is cleared
                // and the visual state is returned to Focus. The cursor is then moved to the end
                // of the text; for example, with text "abc" it lands at position 3. Validation and
                // animation are skipped for this loss of focus.
                if (IsToggleButton)
                {
                    _control.Focus();
                    IsToggleButton = false;
                    VisualStateManager.GoToState(this, "Focus");

                    if (!string.IsNullOrEmpty(_control.Text)) _control.CursorPosition = _control.Text.Length;

                    return;
                }


                // Validation is late-bound: type.GetMethod finds a public Validate method by name
                // and invokes it with no arguments. If no such method exists, nothing happens.
                if (ValidateOnUnFocus && ValidatableObject != null && ValidatableObject.IsValidatableProperty())
                {
                    Type type = ValidatableObject.GetType();
                    MethodInfo methodInfo = type.GetMethod("Validate");
                    if (methodInfo != null)
                    {
                        methodInfo.Invoke(ValidatableObject, null);
                    }
                }

                // An empty field runs the plain unfocus animation. A field with text runs the
                // has-value animation unless IsVerification is set, in which case no animation
                // runs at all.
                if (string.IsNullOrEmpty(_control.Text))
                {
                    UnFocusAnimation();
                }
                else
                {
                    if (!IsVerification)
                    {
                        UnFocusAnimationHasValue();
                    }
                }
            };

            // These bindings use this view as their source, so values set on IconableEntry flow
            // through to the inner entry.
            _control.SetBinding(InputView.MaxLengthProperty, new Binding(nameof(MaxCharacterLimit), source: this));
            _control.SetBinding(InputView.KeyboardProperty, new Binding(nameof(KeyboardType), source: this));
            _control.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));
            _control.SetBinding(ClassIdProperty, new Binding(nameof(ClassId), source: this));
            _control.SetBinding(Entry.HorizontalTextAlignmentProperty, new Binding(nameof(HorizontalTextAlignment), source: this));

            return _control;
        }

        /// <summary>
        /// Text is bound through the path ValidatableObject.Value with this view as the source, so
        /// a later change of ValidatableObject moves the text binding with it. Entry.Text binds
        /// two-way by default, so typing writes back into Value. IsValid and ErrorMessage are
        /// re-bound directly to the new object.
        /// </summary>
        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconableEntry = bindable as IconableEntry;
            if (iconableEntry != null)
            {
                iconableEntry.Control.SetBinding(Entry.TextProperty, new Binding("ValidatableObject.Value", source: iconableEntry));
                iconableEntry.SetBinding(IsValidProperty, new Binding(nameof(IsValid), source: newValue));
                iconableEntry.SetBinding(ErrorMessageProperty, new Binding(nameof(ErrorMessage), source: newValue));
            }
        }

        private void Control_TextChanged(object sender, TextChangedEventArgs arg)
        {
            // Writing the uppercased text raises TextChanged again. On that second pass the text
            // is already uppercase, so the loop ends there.
            if (IsUppercase)
            {
                var entry = sender as TransparentEntry;
                if (entry != null && !string.IsNullOrEmpty(entry.Text)) entry.Text = entry.Text.ToUpper();
            }

            var tEntry = sender as TransparentEntry;
            // Auto-advance: once the text reaches exactly MaxCharacterLimit, focus moves to
            // NextElement on the main thread. For example, with a limit of 6, typing the sixth
            // character moves focus. Verification entries keep their own focus while the next
            // control is focused.
            if (NextElement != null && tEntry != null && tEntry.Text != null && tEntry.Text.Length == MaxCharacterLimit)
            {
                Device.BeginInvokeOnMainThread(() =>
               {
                   if (!IsVerification)
                   {
                       tEntry.Unfocus();
                   }

                   // Controls built on the same base class are focused through ControlFocus with
                   // the focus animation disabled; any other element gets a plain Focus call.
                   if (NextElement is BaseControlContentView baseControlContentView)
                   {
                       baseControlContentView.IsFocusedAnimation = false;
                       baseControlContentView.ControlFocus();
                   }
                   else
                   {
                       NextElement.Focus();
                   }
               });
            }
            else if (arg.NewTextValue != null && arg.NewTextValue.Length > MaxCharacterLimit)
            {
                // Text longer than the limit is cut to the limit. For example, with a limit of 4,
                // pasting "123456" leaves "1234". Setting Text fires this handler again with a
                // length equal to the limit.
                _control.Text = arg.NewTextValue.Substring(0, MaxCharacterLimit);
            }
            else
            {
                // For an entry whose ClassId is "ToggledEntry", the sibling icons in the parent
                // Grid are hidden when the text is empty and shown again when text appears.
                // Enumerable.First throws if the Grid has no child with the requested ClassId.
                if (arg.NewTextValue != null && arg.NewTextValue.Length == 0 && _control.ClassId == "ToggledEntry")
                {
                    var parent = _control.Parent as Grid;
                    if (parent?.Children.First(x => x.ClassId == "VisibleOnSvg") is SvgView v1) v1.Opacity = 0;
                    if (parent?.Children.First(x => x.ClassId == "VisibleOffSvg") is SvgView v2) v2.Opacity = 0;
                }
                else if (!string.IsNullOrEmpty(arg.NewTextValue) && _control.ClassId == "ToggledEntry")
                {
                    var parent = _control.Parent as Grid;
                    if (parent?.Children.First(x => x.ClassId == "VisibleOnSvg") is SvgView v1) v1.Opacity = 1;
                    if (parent?.Children.First(x => x.ClassId == "VisibleOffSvg") is SvgView v2) v2.Opacity = 1;
                }
            }

            // Handles text that arrives without the user focusing the field, for example a value
            // set through the binding, so that the has-value layout is shown.
            if (!string.IsNullOrEmpty(arg.NewTextValue) && !IsFocusedAnimation)
            {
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
