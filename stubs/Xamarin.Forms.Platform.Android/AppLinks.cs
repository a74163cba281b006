// Stands in for the namespaces Ixrolia.Droid's DeepLinking.cs imports: Xamarin.Forms.Platform.Android.AppLinks and RoutingHelper (a library not in the tree); nothing in them is used yet.
namespace Xamarin.Forms.Platform.Android.AppLinks
{
    public class AndroidAppLinks
    {
    }
}

namespace RoutingHelper
{
    static class Placeholder
    {
    }
}
