// Stand-in for FFImageLoading.Svg.Forms.SvgCachedImage: a CachedImage for SVG sources; draws nothing.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
