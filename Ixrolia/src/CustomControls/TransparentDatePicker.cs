using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Clear background date picker; the platform renderer draws it without its own frame.
    /// </summary>
    public class TransparentDatePicker : DatePicker
    {
        public static readonly BindableProperty OkButtonTextProperty = BindableProperty.Create(nameof(OkButtonText), typeof(string), typeof(TransparentDatePicker), defaultValueCreator: b => AppResources.Ok);

        public static readonly BindableProperty CancelButtonTextProperty = BindableProperty.Create(nameof(CancelButtonText), typeof(string), typeof(TransparentDatePicker), defaultValueCreator: b => AppResources.Cancel);

        /// <summary>
        /// The captions of the date dialog's buttons.
        /// </summary>
        public string OkButtonText { get => (string)GetValue(OkButtonTextProperty); set => SetValue(OkButtonTextProperty, value); }

        public string CancelButtonText { get => (string)GetValue(CancelButtonTextProperty); set => SetValue(CancelButtonTextProperty, value); }
    }
}
