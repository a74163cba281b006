// Stands in for ZXing.Net.Mobile's Android writer (ZXing.Mobile.BarcodeWriter, BitmapRenderer): the served ZXing.Net encodes, the renderer paints an Android bitmap.
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
    }

    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        /// <summary>
        /// The colours are fixed here; the ZXing.Net.Mobile renderer takes them from its settable
        /// Foreground and Background properties, which default to black and white.
        /// </summary>
        const int Black = unchecked((int)0xff000000);
        const int White = unchecked((int)0xffffffff);

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var pixels = new int[matrix.Width * matrix.Height];
            for (var y = 0; y < matrix.Height; y++)
            {
                for (var x = 0; x < matrix.Width; x++)
                {
                    pixels[y * matrix.Width + x] = matrix[x, y] ? Black : White;
                }
            }
            var bitmap = Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
            bitmap.SetPixels(pixels, 0, matrix.Width, 0, 0, matrix.Width, matrix.Height);
            return bitmap;
        }
    }
}
