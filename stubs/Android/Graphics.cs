// Stands in for Android.Graphics and .Drawables (Mono.Android): colours, shapes, and bitmaps on the served SkiaSharp (Android draws with Skia too).
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));
    }

    public class Rect : Java.Lang.Object
    {
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        readonly SKBitmap bitmap;

        Bitmap(SKBitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        /// <summary>
        /// The config is ignored: every bitmap is 32-bit premultiplied BGRA, whichever Config is
        /// passed. Android builds the bitmap in the format the config names.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul));

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (var row = 0; row < height; row++)
            {
                for (var column = 0; column < width; column++)
                {
                    bitmap.SetPixel(x + column, y + row, (SKColor)(uint)pixels[offset + row * stride + column]);
                }
            }
        }

        /// <summary>Writes the bitmap as a PNG (quality has no effect on PNG).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, quality))
            {
                data.SaveTo(stream);
            }
            return true;
        }

        public sealed class Config
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat
        {
            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public enum ShapeType
    {
        Rectangle = 0
    }

    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }
        public float[] CornerRadii { get; private set; }
        public Color Color { get; private set; }
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;

        public void SetColor(Color argb) => Color = argb;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}
