// Stands in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Init installs the platform services on the UI loop.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool initialized;

        public static void Init(Context activity, Bundle bundle)
        {
            if (Looper.MainLooper == null)
            {
                throw new InvalidOperationException("Forms.Init needs the UI loop: call Looper.PrepareMainLooper() on the UI thread first.");
            }
            if (initialized)
            {
                return;
            }
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            // The idiom is fixed to Phone here, unlike Xamarin.Forms, which works it out from the
            // device's screen size.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            initialized = true;
        }
    }
}
