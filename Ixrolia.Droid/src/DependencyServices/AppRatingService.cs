/*
 * Sends the user to the app's store listing so they can leave a review. RequestReview and
 * OpenStoreReviewPage do the same thing. It first tries the Play Store app's market URI. If
 * starting that activity throws for any reason, it tries the web listing. A failure of the second
 * attempt is swallowed, so the caller gets no signal that nothing opened.
 */
using Android.Content;
using Android.Net;
using Ixrolia.DependencyServices;
using System;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(AppRatingService))]
namespace Ixrolia.Droid.DependencyServices
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AppRatingService : IAppRatingService
    {
        public void RequestReview()
        {
            OpenStoreReviewPage();
        }

        public void OpenStoreReviewPage()
        {
            string uri = "market://details?id=com.velledor.android";
            try
            {
                // The market scheme has no handler when the Play Store app is absent.
                // StartActivity then throws, and that exception drives the web fallback.
                Intent intent = GetRateIntent(uri);
                global::Android.App.Application.Context.StartActivity(intent);
            }
            catch (Exception)
            {
                uri = "https://play.google.com/store/apps/details?id=com.velledor.android";
                try
                {
                    Intent intent = GetRateIntent(uri);
                    global::Android.App.Application.Context.StartActivity(intent);
                }
                catch (Exception)
                {
                    
                }
            }
        }

        /// <summary>
        /// Builds a view intent for the given store URI.
        /// </summary>
        private Intent GetRateIntent(string url)
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            intent.AddFlags(ActivityFlags.NoHistory);
            intent.AddFlags(ActivityFlags.MultipleTask);
            intent.AddFlags(ActivityFlags.NewDocument);
            intent.SetFlags(ActivityFlags.ClearTop);
            // This final call leaves NewTask set. Android needs that flag to start an activity
            // from the application context, which is the context both StartActivity calls use.
            intent.SetFlags(ActivityFlags.NewTask);
            return intent;
        }
    }
}
