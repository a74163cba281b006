/*
 * Shows a circular count badge: a SkiaSharp canvas paints a filled circle in FillColor, and a
 * white centered label on top shows BadgeText through a binding to the view itself. Setting
 * BadgeText runs BadgeTextChanged, which hides the view unless the text parses to a positive
 * integer and caps anything above 99 at "+99". Changing FillColor only invalidates the canvas, so
 * the circle repaints with the new color on the next paint pass.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace Ixrolia.CustomControls
{
    public class BadgeView : Grid
    {
        /// <summary>
        /// Kept in a field so the static color-change callback can reach this instance's canvas and
        /// request a repaint.
        /// </summary>
        private readonly SKCanvasView _canvasView;
        /// <summary>
        /// The empty default does not raise BadgeTextChanged, which is why the constructor hides
        /// the view itself.
        /// </summary>
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(BadgeView), string.Empty, BindingMode.TwoWay, propertyChanged: BadgeTextChanged);
        public string BadgeText
        {
            get { return (string)GetValue(BadgeTextProperty); }
            set { SetValue(BadgeTextProperty, value); }
        }
        /// <summary>
        /// The change callback is BorderColorChanged, which only triggers a repaint; the default
        /// color comes from IxroliaColors.WarningColor.
        /// </summary>
        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(BadgeView), IxroliaColors.WarningColor, BindingMode.TwoWay, propertyChanged: BorderColorChanged);
        public Xamarin.Forms.Color FillColor
        {
            get { return (Xamarin.Forms.Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }
        public BadgeView()
        {
            // Starts hidden because the default empty text never reaches BadgeTextChanged, which
            // is the only place that shows the badge.
            this.IsVisible = false;
            this.Padding = 0;
            this.RowSpacing = 0;
            this.ColumnSpacing = 0;

            Label labelText = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Xamarin.Forms.Color.White
            };
            // Binding to this view's own BadgeText keeps the label in step, including the
            // normalized "+99" text written back by the callback.
            labelText.SetBinding(Label.TextProperty, new Binding("BadgeText", source: this));
            _canvasView = new SKCanvasView();
            _canvasView.PaintSurface += CardView_PaintSurface;
            // Both children share the single grid cell; the canvas is added first so the label,
            // added after it, draws on top of the circle.
            this.Children.Add(_canvasView);
            this.Children.Add(labelText);
        }
        /// <summary>
        /// "5" shows "5", "150" becomes "+99", and "0", "-3", "abc" or empty hide the badge.
        /// Writing BadgeText here re-enters the callback, but the second pass writes the same text,
        /// for example "007" to "7" to "7", so no further change event fires.
        /// </summary>
        static void BadgeTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is BadgeView control)) return;

            if (newValue is string s && !string.IsNullOrEmpty(s) && int.TryParse(s, out int result) && result > 0)
            {
                // int.TryParse reads "+99" as 99, which alone would not pass the > 99 test, so the
                // literal comparison keeps the capped text stable when the callback runs again.
                if (result > 99 || s == "+99")
                {
                    control.IsVisible = true;
                    control.BadgeText = "+99";
                }
                else
                {
                    control.IsVisible = true;
                    control.BadgeText = result.ToString();
                }

            }
            else
            {
                // The text itself is left unchanged; only visibility is turned off.
                control.IsVisible = false;
            }
        }
        static void BorderColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BadgeView control)
                control._canvasView.InvalidateSurface();
        }
        void CardView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKSurface surface = e.Surface;
            SKCanvas canvas = surface.Canvas;

            canvas.Clear();

            using (SKPaint fillPaint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = FillColor.ToSKColor(),
                IsAntialias = true
            })
            {
                // Integer division keeps the circle inside the shorter side: a 40x30 pixel surface
                // gives radius 15 centered at (20, 15).
                int radius = Math.Min(info.Height, info.Width) / 2;
                canvas.DrawCircle(info.Width / 2, info.Height / 2, radius, fillPaint);
            }

        }
    }
}
