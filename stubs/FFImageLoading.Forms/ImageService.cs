// Stand-in for the FFImageLoading namespace: nothing in it is used, this only lets `using FFImageLoading;` (DashboardPage.5/.15/.16) resolve.
namespace FFImageLoading
{
    internal static class ImageService
    {
    }
}
