// Stand-in for Xamarin.Essentials.Platform: Init has nothing to set up off-device.
namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(object activity, object bundle)
        {
        }
    }
}
