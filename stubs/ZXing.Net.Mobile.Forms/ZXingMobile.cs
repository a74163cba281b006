// Stand-in for the ZXing.Mobile namespace of ZXing.Net.Mobile.Forms: empty, so that a `using ZXing.Mobile;` in Ixrolia resolves; the Android writer Ixrolia.Droid uses (BarcodeWriter, BitmapRenderer) is in stubs/PlatformSdks.
namespace ZXing.Mobile
{
    internal static class NamespacePlaceholder
    {
    }
}
