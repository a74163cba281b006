// Stand-in for the FFImageLoading namespace of FFImageLoading.Forms: empty, so that a `using FFImageLoading;` resolves; nothing in it is called.
namespace FFImageLoading
{
    internal static class ImageService
    {
    }
}
