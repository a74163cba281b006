/*
 * Encodes text as a QR code bitmap with ZXing and returns it as a PNG stream; the Dependency
 * attribute registers this class as the Android IBarcodeService for Xamarin.Forms
 * DependencyService.
 */
using System.IO;
using Android.Graphics;
using Ixrolia.DependencyServices;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Mobile;

[assembly: Dependency(typeof(Ixrolia.Droid.DependencyServices.BarcodeService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class BarcodeService : IBarcodeService
    {
        public Stream? ConvertImageStream(string text, int width = 360, int height = 640)
        {
            // Margin 0 lets the code fill the whole requested size, which defaults to 360 by 640
            // pixels.
            var writer = new BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Renderer = new BitmapRenderer(),
                Options = new EncodingOptions
                {
                    Height = height,
                    Width = width,
                    Margin = 0,
                },
            };

            var outBitmap = writer.Write(text);
            var outStream = new MemoryStream();
            outBitmap.Compress(Bitmap.CompressFormat.Png!, 100, outStream);
            // Rewinds so callers read the PNG from its first byte.
            outStream.Position = 0;
            return outStream;
        }
    }
}
