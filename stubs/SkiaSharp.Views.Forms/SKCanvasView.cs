// Stand-in for SkiaSharp.Views.Forms.SKCanvasView: each InvalidateSurface paints on a raster SKSurface of the view's size in pixels.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        /// <summary>
        /// Pixels per layout unit of the stand-in phone (Xamarin.Essentials DeviceDisplay: 1080x2340, density 2.75).
        /// </summary>
        const double Density = 2.75;

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>
        /// Raises PaintSurface at once on a new surface of Width x Height x density pixels (at
        /// least 1x1); does nothing while the view has no size yet.
        /// </summary>
        public void InvalidateSurface()
        {
            if (Width <= 0 || Height <= 0)
                return;

            var info = new SKImageInfo(Math.Max(1, (int)Math.Round(Width * Density)), Math.Max(1, (int)Math.Round(Height * Density)));
            using (var surface = SKSurface.Create(info))
            {
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e) => PaintSurface?.Invoke(this, e);

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }
}
