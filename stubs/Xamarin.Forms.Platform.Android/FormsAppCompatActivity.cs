// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: hosts the Forms application in the activity.
using System;
using Android.App;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Derives from plain Activity here, unlike Xamarin.Forms, whose FormsAppCompatActivity derives
    /// from AndroidX AppCompatActivity.
    /// </summary>
    public class FormsAppCompatActivity : Activity
    {
        Xamarin.Forms.Application application;
        bool started;
        bool paused;

        /// <summary>Makes the app current, shows its MainPage and, as Android does for app links, hands it the VIEW intent's link.</summary>
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            DevicePlatform.Attach(application);
            CheckForAppLink(Intent);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!started)
            {
                started = true;
                application?.SendStart();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            paused = true;
            application?.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (paused)
            {
                paused = false;
                application?.SendResume();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        void CheckForAppLink(Intent intent)
        {
            if (intent?.Action == Intent.ActionView && !string.IsNullOrWhiteSpace(intent.DataString))
            {
                application?.SendOnAppLinkRequestReceived(new Uri(intent.DataString));
            }
        }
    }
}
