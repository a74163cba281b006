using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Net;

[assembly: Dependency(typeof(VideoPicker))]
namespace Ixrolia.Droid.Renderers
{
    public partial class VideoPicker : CustomControls.IVideoPicker
    {
    }
}
