// Stand-in for the ZXing.Mobile namespace of ZXing.Net.Mobile.Forms: empty, so that a `using ZXing.Mobile;` in 003 resolves; the Android writer 004 uses (BarcodeWriter, BitmapRenderer) is in stubs/PlatformSdks.
namespace ZXing.Mobile
{
    internal static class NamespacePlaceholder
    {
    }
}
