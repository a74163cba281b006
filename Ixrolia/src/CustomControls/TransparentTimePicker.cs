using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Clear background time picker; the platform renderer draws it without its own frame.
    /// </summary>
    public class TransparentTimePicker : TimePicker
    {
        public static readonly BindableProperty OkButtonTextProperty = BindableProperty.Create(nameof(OkButtonText), typeof(string), typeof(TransparentTimePicker), defaultValueCreator: b => AppResources.Ok);

        public static readonly BindableProperty CancelButtonTextProperty = BindableProperty.Create(nameof(CancelButtonText), typeof(string), typeof(TransparentTimePicker), defaultValueCreator: b => AppResources.Cancel);

        /// <summary>
        /// The captions of the time dialog's buttons.
        /// </summary>
        public string OkButtonText { get => (string)GetValue(OkButtonTextProperty); set => SetValue(OkButtonTextProperty, value); }

        public string CancelButtonText { get => (string)GetValue(CancelButtonTextProperty); set => SetValue(CancelButtonTextProperty, value); }
    }
}
