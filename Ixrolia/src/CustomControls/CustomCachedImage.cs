/*
 * Adds a plain settable Ratio number to FFImageLoading's cached image control.
 */
using FFImageLoading.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomCachedImage : CachedImage
    {
        public double Ratio { get; set; }
    }
}
