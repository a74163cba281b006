using Ixrolia.Utility;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoiceDetailPopup : ContentView
    {
        public InvoiceDetailPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paints the card: rounded top corners and an inward curve at each bottom corner, in white
        /// on a transparent background.
        /// </summary>
        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;
            // Clearing to transparent leaves everything outside the path see-through, so the
            // shaped corners show whatever lies behind the view.
            canvas.Clear();

            using (SKPaint paint = new SKPaint
            {

                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                StrokeWidth = 0,
                IsAntialias = true,
                IsDither = true,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round
            })
            {
                // The surface rect starts at 0,0, so rect.Height is also its bottom edge.
                SKRectI rect = info.Rect;
                float roundedCornerRadius = Extensions.DoubleDpToPixelOnFloat(double.Parse("10"));
                using (SKPath path = new SKPath())
                {
                    path.MoveTo(rect.Left + roundedCornerRadius, rect.Top);
                    path.LineTo(rect.Right - roundedCornerRadius, rect.Top);
                    // Tangent arc: rounds the corner at the first point with the given radius and
                    // ends on the line towards the second point.
                    path.ArcTo(new SKPoint(rect.Right, rect.Top), new SKPoint(rect.Right, rect.Top + roundedCornerRadius), roundedCornerRadius);
                    path.LineTo(rect.Right, rect.Height - roundedCornerRadius * 2);
                    // Each bottom curve spans 2r in height and pulls in by up to 1.5r. With r = 10
                    // px it starts 20 px above the bottom, and its control points sit 15 px in
                    // from the edge.
                    path.CubicTo(
                        point0: new SKPoint(rect.Right - roundedCornerRadius * 1.5F, rect.Height - roundedCornerRadius * 2),
                        point1: new SKPoint(rect.Right - roundedCornerRadius * 1.5F, rect.Height),
                        point2: new SKPoint(rect.Right, rect.Height));
                    path.LineTo(rect.Left, rect.Height);
                    path.CubicTo(
                        point0: new SKPoint(rect.Left + roundedCornerRadius * 1.5F, rect.Height),
                        point1: new SKPoint(rect.Left + roundedCornerRadius * 1.5F, rect.Height - roundedCornerRadius * 2),
                        point2: new SKPoint(rect.Left, rect.Height - roundedCornerRadius * 2));
                    path.LineTo(rect.Left, rect.Top + roundedCornerRadius);
                    path.ArcTo(new SKPoint(rect.Left, rect.Top), new SKPoint(rect.Left + roundedCornerRadius, rect.Top), roundedCornerRadius);
                    path.Close();
                    canvas.DrawPath(path, paint);
                }
            }
        }

        /// <summary>
        /// Paints the content panel: square top corners and rounded bottom corners.
        /// </summary>
        void OnCanvasViewPaintSurfaceContent(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;
            canvas.Clear();

            using (SKPaint paint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                StrokeWidth = 0,
                IsAntialias = true,
                IsDither = true,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round
            })
            {
                SKRectI rect = info.Rect;
                float roundedCornerRadius = Extensions.DoubleDpToPixelOnFloat(double.Parse("10"));
                using (SKPath path = new SKPath())
                {
                    path.MoveTo(rect.Left, rect.Top);
                    path.LineTo(rect.Right, rect.Top);
                    path.LineTo(rect.Right, rect.Height - roundedCornerRadius);
                    path.ArcTo(new SKPoint(rect.Right, rect.Height), new SKPoint(rect.Right - roundedCornerRadius, rect.Height), roundedCornerRadius);
                    path.LineTo(rect.Left + roundedCornerRadius, rect.Height);
                    path.ArcTo(new SKPoint(rect.Left, rect.Height), new SKPoint(rect.Left, rect.Height - roundedCornerRadius), roundedCornerRadius);
                    path.LineTo(rect.Left, rect.Top);
                    path.Close();
                    canvas.DrawPath(path, paint);
                }
            }
        }
    }
}
