/*
 * Draws a dashed rectangle outline across its whole area with SkiaSharp. A Color change marks the
 * canvas dirty, and the next paint redraws it in the new color.
 */
using Ixrolia.Utility;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomDashLine : Grid
    {
        readonly SKCanvasView _canvasView;

        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(CustomDashLine), Color.DarkGray, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate(ColorChanged));

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Runs when Color changes. It marks the canvas dirty so that PaintSurface redraws with the
        /// new color.
        /// </summary>
        static void ColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CustomDashLine)?._canvasView.InvalidateSurface();
        }

        public CustomDashLine()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            // A 1-unit height request gives a hairline row by default.
            HeightRequest = 1;
            VerticalOptions = LayoutOptions.FillAndExpand;

            _canvasView = new SKCanvasView();
            _canvasView.PaintSurface += this.CardView_PaintSurface;

            Children.Add(_canvasView);
        }

        void CardView_PaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            int lineThickness = 1;
            // Half the stroke width in pixels, used to pull the rectangle inward.
            float halfStroke = lineThickness.IntDpToPixelOnFloat() / 2;
            var info = e.Info;
            var surface = e.Surface;
            var canvas = surface.Canvas;


            // Clears to transparent so the previous dashes don't remain under the new ones.
            canvas.Clear();
            // Dashes are 10 px on and 15 off. A phase of 10 starts the pattern at the beginning of
            // the gap.
            using (var paint = new SkiaSharp.SKPaint
            {
                IsAntialias = true,
                Style = SkiaSharp.SKPaintStyle.Stroke,
                PathEffect = SkiaSharp.SKPathEffect.CreateDash(new float[] { 10, 15 }, 10),
                StrokeWidth = lineThickness.IntDpToPixelOnFloat(),
                Color = Color.ToSKColor()
            })
            {
                var rect = new SkiaSharp.SKRect(0, 0, info.Width, info.Height);
                // Shrinking by h per side turns a W×H canvas into (h,h)–(W−h,H−h). This keeps the
                // centered stroke inside the canvas bounds.
                rect.Inflate(-halfStroke, -halfStroke);
                canvas.DrawRoundRect(rect, 0, 0, paint);
            }
        }
    }
}
