using System.IO;

namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// Draws a QR code of the text as a PNG image (a platform service).
    /// </summary>
    public interface IBarcodeService
    {
        Stream ConvertImageStream(string text, int width = 360, int height = 640);
    }
}
