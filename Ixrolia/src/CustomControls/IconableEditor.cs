/*
 * Wraps a TransparentEditor for multi-line text in a base content view, binding its Text to the
 * Value of the object assigned to ValidatableObject. Assigning that object also binds the view's
 * IsValid and ErrorMessage to the object's properties. Text changes call UnFocusAnimationHasValue
 * only while IsFocusedAnimation is false. On losing focus, a reflected Validate method is invoked
 * on the object, then UnFocusAnimation or UnFocusAnimationHasValue runs depending on whether the
 * text is empty.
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
    public class IconableEditor : BaseControlContentView
    {
        public static readonly BindableProperty ValidatableObjectProperty =
            BindableProperty.Create("ValidatableObject", typeof(object), typeof(IconableEditor), default(object),
                BindingMode.OneWay, null, ValidationChanged);

        public object ValidatableObject
        {
            get { return GetValue(ValidatableObjectProperty); }
            set { SetValue(ValidatableObjectProperty, value); }
        }

        /// <summary>
        /// A null new value keeps the previous IsValid and ErrorMessage bindings; any non-null
        /// value rebinds both to that object's properties.
        /// </summary>
        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var sfIDatepicker = bindable as IconableEditor;
            if (sfIDatepicker != null && newValue != null)
            {
                sfIDatepicker.SetBinding(BaseControlContentView.IsValidProperty, new Binding("IsValid") { Source = newValue });
                sfIDatepicker.SetBinding(BaseControlContentView.ErrorMessageProperty, new Binding("ErrorMessage") { Source = newValue });
            }
        }

        public IconableEditor()
        {
            // The outer view is 149 high while the inner editor requests 57, and the placeholder
            // moves from offset 10 to 0.
            this.HeightRequest = 149;
            this.PlaceHolderTranslationYStartPosition = 10;
            this.PlaceHolderTranslationYEndPosition = 0;
        }

        protected override View InjectControl()
        {
            var controller = new TransparentEditor { HeightRequest = 57 };

            controller.TextChanged += ((object sender, TextChangedEventArgs arg) =>
            {
                // Null or empty new text makes no call, so deleting the last character leaves the
                // current state; typing "a" while not in the focused animation calls
                // UnFocusAnimationHasValue.
                if (!string.IsNullOrEmpty(arg.NewTextValue)
                && arg.NewTextValue.Length > 0 && !this.IsFocusedAnimation)
                {
                    this.UnFocusAnimationHasValue();
                }
            });

            controller.Unfocused += (s, e) =>
            {
                // Only ValidatableProperty<> instances reach the Validate call.
                if (ValidatableObject != null &&
                    ValidatableObject.IsValidatableProperty())
                {
                    Type vt = ValidatableObject.GetType();

                    // Lookup is by public name only; an overloaded Validate throws
                    // AmbiguousMatchException, and Invoke with null arguments needs a
                    // parameterless method.
                    MethodInfo valMethod = vt.GetMethod("Validate");
                    if (valMethod != null)
                    {
                        valMethod.Invoke(ValidatableObject, null);
                    }
                }
                
                // Text is read after validation, at unfocus time: "" or null gives
                // UnFocusAnimation, "abc" gives UnFocusAnimationHasValue.
                if (String.IsNullOrEmpty(controller.Text))
                {
                    UnFocusAnimation();
                }
                else
                {
                    UnFocusAnimationHasValue();
                }
            };

            // Binding through this view follows any new ValidatableObject; Default mode is TwoWay
            // for Editor text, so typing writes back to Value.
            controller.SetBinding(Editor.TextProperty, new Binding(
                      path: "ValidatableObject.Value",
                      mode: BindingMode.Default,
                      source: this));

            return controller;
        }

        protected override void FocusImplementation()
        {
            // Enabling first lets the editor accept focus.
            Control.IsEnabled = true;
            Control.Focus();
        }
    }
}
