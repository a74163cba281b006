// Stand-in for Xamarin.Essentials.Platform (its Android build): the activity Init was given, and the application's context.
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static Context AppContext => Application.Context;

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }
    }
}
