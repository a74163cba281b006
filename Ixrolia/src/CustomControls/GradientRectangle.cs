/*
 * Draws a rectangular two-color gradient by hosting a SkiaSharp canvas view inside a Grid. The
 * direction, start color and end color properties share one change callback that invalidates the
 * canvas. Each repaint reads their current values to build a linear gradient shader. Both colors
 * default to black, so the control paints solid black until a color is set.
 */
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class GradientRectangle : Grid
    {
        /// <summary>
        /// Assigned once in the constructor and later used by the change callback to request a
        /// redraw.
        /// </summary>
        readonly SKCanvasView CanvasView;
        /// <summary>
        /// Uses the same callback as the colors, so changing the direction also repaints.
        /// </summary>
        public static readonly BindableProperty GradientDirectionProperty =
            BindableProperty.Create(nameof(GradientDirection), typeof(GradientDirectionType), typeof(GradientRectangle),
                GradientDirectionType.LeftCenterToRightCenter, BindingMode.OneWay, null, ColorChanged);

        public GradientDirectionType GradientDirection
        {
            get => (GradientDirectionType)GetValue(GradientDirectionProperty);
            set => SetValue(GradientDirectionProperty, value);
        }


        public static readonly BindableProperty StartColorProperty =
            BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GradientRectangle), Color.Black,
                BindingMode.OneWay, null, ColorChanged);

        public Color StartColor
        {
            get => (Color)GetValue(StartColorProperty);
            set => SetValue(StartColorProperty, value);
        }


        public static readonly BindableProperty EndColorProperty =
            BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GradientRectangle), Color.Black,
                BindingMode.OneWay, null, ColorChanged);

        public Color EndColor
        {
            get => (Color)GetValue(EndColorProperty);
            set => SetValue(EndColorProperty, value);
        }


        /// <summary>
        /// InvalidateSurface only schedules a redraw; the drawing itself happens later in the
        /// PaintSurface handler.
        /// </summary>
        private static void ColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GradientRectangle shapeView) shapeView.CanvasView.InvalidateSurface();
        }

        public GradientRectangle()
        {
            // Keeps the child canvas from drawing outside this Grid's bounds.
            IsClippedToBounds = true;

            CanvasView = new SKCanvasView();

            CanvasView.PaintSurface += SvgView_PaintSurface;

            // As the Grid's only child, the canvas fills the control, so the gradient covers all
            // of it.
            Children.Add(CanvasView);
        }

        /// <summary>
        /// Rebuilds the shader on every paint from the current property values, so nothing about
        /// the gradient is cached between frames.
        /// </summary>
        private void SvgView_PaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            // Without clearing, old pixels could blend through semi-transparent gradient colors.
            canvas.Clear();

            var rect = info.Rect;

            // Each case picks the gradient's two endpoints, and Clamp extends the end colors
            // beyond them. For CenterToRightBottom on a 200x100 surface, the line runs from
            // (100,50) to (200,100), so the half above and left of the center is solid start
            // color. Any value not listed falls to the default, which draws top to bottom.
            using var paint = new SkiaSharp.SKPaint
            {
                FilterQuality = SkiaSharp.SKFilterQuality.High,
                IsDither = true,
                IsAntialias = true,
                Shader = GradientDirection switch
                {
                    GradientDirectionType.LeftCenterToRightCenter => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.Left, rect.MidY),
                        new SkiaSharp.SKPoint(rect.Right, rect.MidY),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                    GradientDirectionType.TopCenterToBottomCenter => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.MidX, rect.Top),
                        new SkiaSharp.SKPoint(rect.MidX, rect.Bottom),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                    GradientDirectionType.LeftTopToRightBottom => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.Left, rect.Top),
                        new SkiaSharp.SKPoint(rect.Right, rect.Bottom),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                    GradientDirectionType.LeftBottomToRightTop => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.Left, rect.Bottom),
                        new SkiaSharp.SKPoint(rect.Right, rect.Top),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                    GradientDirectionType.CenterToRightBottom => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.MidX, rect.MidY),
                        new SkiaSharp.SKPoint(rect.Right, rect.Bottom),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                    _ => SkiaSharp.SKShader.CreateLinearGradient(
                        new SkiaSharp.SKPoint(rect.MidX, rect.Top),
                        new SkiaSharp.SKPoint(rect.MidX, rect.Bottom),
                        new[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                        new[] { 0.0f, 1.0f }, SkiaSharp.SKShaderTileMode.Clamp),
                }
            };


            // Zero corner radii make this a plain filled rectangle over the whole surface.
            canvas.DrawRoundRect(rect, 0.0f, 0.0f, paint);
        }
    }
}
