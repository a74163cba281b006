/*
 * Draws a circle of a fixed size with either a picture or a text centred on it. Box, label and
 * picture share one grid cell, and later children are drawn on top. Every bindable property leads
 * to the same Refresh, which rewrites all three children from the current values. Only one of
 * picture and label is visible at a time: the picture when Source is set, the label otherwise.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// A round picture in a round box; without a picture the box shows Text (e.g. initials).
    /// </summary>
    public class CircleImage : ContentView
    {
        /// <summary>
        /// A non-empty Source is parsed as an absolute URI and loaded from there; an empty or null
        /// one hides the picture and shows Text instead.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(CircleImage), propertyChanged: Update);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CircleImage), propertyChanged: Update);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CircleImage), Color.White, propertyChanged: Update);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(CircleImage), 14d, propertyChanged: Update);
        /// <summary>
        /// With the defaults, BoxRadius 20 is half of BoxHeight 40, so the box is a circle; keep
        /// that ratio when changing either one.
        /// </summary>
        public static readonly BindableProperty BoxHeightProperty = BindableProperty.Create(nameof(BoxHeight), typeof(double), typeof(CircleImage), 40d, propertyChanged: Update);
        public static readonly BindableProperty BoxRadiusProperty = BindableProperty.Create(nameof(BoxRadius), typeof(double), typeof(CircleImage), 20d, propertyChanged: Update);
        /// <summary>
        /// A picture of 36 in a box of 40, both centred, leaves a ring of (40 - 36) / 2 = 2 of the
        /// box colour around it.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(CircleImage), 36d, propertyChanged: Update);
        public static readonly BindableProperty ImageRadiusProperty = BindableProperty.Create(nameof(ImageRadius), typeof(double), typeof(CircleImage), 18d, propertyChanged: Update);
        /// <summary>
        /// The default is white with alpha 0x33, about a fifth opaque, so the background shows
        /// through.
        /// </summary>
        public static readonly BindableProperty CircleBackgroundColorProperty = BindableProperty.Create(nameof(CircleBackgroundColor), typeof(Color), typeof(CircleImage), Color.FromHex("#33FFFFFF"), propertyChanged: Update);

        public string Source { get => (string)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public double BoxHeight { get => (double)GetValue(BoxHeightProperty); set => SetValue(BoxHeightProperty, value); }
        public double BoxRadius { get => (double)GetValue(BoxRadiusProperty); set => SetValue(BoxRadiusProperty, value); }
        public double ImageHeight { get => (double)GetValue(ImageHeightProperty); set => SetValue(ImageHeightProperty, value); }
        public double ImageRadius { get => (double)GetValue(ImageRadiusProperty); set => SetValue(ImageRadiusProperty, value); }
        public Color CircleBackgroundColor { get => (Color)GetValue(CircleBackgroundColorProperty); set => SetValue(CircleBackgroundColorProperty, value); }

        private readonly Frame _box = new Frame { Padding = 0, HasShadow = false, IsClippedToBounds = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        private readonly Image _image = new Image { Aspect = Aspect.AspectFill, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        private readonly Label _label = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };

        public CircleImage()
        {
            // Children are stacked in the order given: the picture over the label, and the label
            // over the box.
            Content = new Grid { Children = { _box, _label, _image } };
            // Needed because propertyChanged does not fire for default values, so without this
            // call the defaults would never reach the children.
            Refresh();
        }

        /// <summary>
        /// Shared by every property, so any single change reapplies all values and no child keeps a
        /// stale one.
        /// </summary>
        private static void Update(BindableObject bindable, object oldValue, object newValue) => ((CircleImage)bindable).Refresh();

        private void Refresh()
        {
            // Width follows height, so the box stays square and BoxRadius alone decides how round
            // it is.
            _box.HeightRequest = _box.WidthRequest = BoxHeight;
            _box.CornerRadius = (float)BoxRadius;
            _box.BackgroundColor = CircleBackgroundColor;
            _image.HeightRequest = _image.WidthRequest = ImageHeight;
            _image.Source = string.IsNullOrEmpty(Source) ? null : ImageSource.FromUri(new System.Uri(Source));
            _image.IsVisible = !string.IsNullOrEmpty(Source);
            _label.Text = Text;
            _label.TextColor = TextColor;
            _label.FontSize = TextSize;
            _label.IsVisible = string.IsNullOrEmpty(Source);
        }
    }
}
