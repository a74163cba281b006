namespace Ixrolia.CustomControls
{
    using Xamarin.Forms;

    /// <summary>
    /// Clear background entry.
    /// </summary>
    public class TransparentEntry : Entry
    {
        /// <summary>
        /// IsOneTimeCode bindable property.
        /// </summary>
        public static readonly BindableProperty IsOneTimeCodeProperty =
            BindableProperty.Create(nameof(IsOneTimeCode), typeof(bool), typeof(TransparentEntry), false);

        /// <summary>
        /// Sets the shared app font, size 14 and default text colour.
        /// </summary>
        public TransparentEntry()
        {
            FontFamily = IxroliaFonts.RegularFont;
            FontSize = 14;
            TextColor = IxroliaColors.DefaultTextColor;
        }

        /// <summary>
        /// Gets or sets a value determining whether this entry is a one time code.
        /// </summary>
        public bool IsOneTimeCode
        {
            get { return (bool)GetValue(IsOneTimeCodeProperty); }
            set { SetValue(IsOneTimeCodeProperty, value); }
        }
    }
}
