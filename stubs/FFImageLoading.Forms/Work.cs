// Stand-in for FFImageLoading.Work's ImageInformation (the loaded image's size) and ITransformation (what CachedImage.Transformations holds).
namespace FFImageLoading.Work
{
    public class ImageInformation
    {
        public ImageInformation(int originalWidth, int originalHeight)
        {
            OriginalWidth = originalWidth;
            OriginalHeight = originalHeight;
        }

        public int OriginalWidth { get; }

        public int OriginalHeight { get; }
    }

    public interface ITransformation
    {
    }
}
