// Stand-in for the ZXing.Mobile namespace: nothing in it is used by 003; this only lets the `using ZXing.Mobile;` in RideSharingCreatePage.7.xaml.cs resolve. (004's BarcodeWriter/BitmapRenderer render Android bitmaps and are not provided here.)
namespace ZXing.Mobile
{
    internal static class NamespacePlaceholder
    {
    }
}
