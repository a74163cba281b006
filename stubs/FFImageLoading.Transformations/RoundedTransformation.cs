// Stand-in for FFImageLoading.Transformations.RoundedTransformation: holds the corner radius; transforms nothing.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
    }
}
