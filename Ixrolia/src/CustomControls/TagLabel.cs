/*
 * Builds a fixed-shape tag: a Frame with corner radius 9, height 18 and 6 units of side padding
 * around one bold label. The change callbacks push Text and TextColor into that label, and
 * FillColor into the frame's own BackgroundColor.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// A small tag: its text in a rounded, bordered frame filled with FillColor.
    /// </summary>
    public class TagLabel : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TagLabel),
            propertyChanged: (b, o, n) => ((TagLabel)b)._label.Text = (string)n);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TagLabel), Color.Default,
            propertyChanged: (b, o, n) => ((TagLabel)b)._label.TextColor = (Color)n);
        public static readonly BindableProperty FillColorProperty = BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(TagLabel), Color.Default,
            propertyChanged: (b, o, n) => ((TagLabel)b).BackgroundColor = (Color)n);

        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body assigns it to
        /// Content and before any property callback writes to it.
        /// </summary>
        private readonly Label9Bold _label = new Label9Bold { VerticalOptions = LayoutOptions.Center };

        public TagLabel()
        {
            CornerRadius = 9;
            HasShadow = false;
            // Height 18 with CornerRadius 9, which is half the height, gives fully rounded ends.
            HeightRequest = 18;
            Padding = new Thickness(6, 0);
            Content = _label;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color FillColor { get => (Color)GetValue(FillColorProperty); set => SetValue(FillColorProperty, value); }
    }
}
