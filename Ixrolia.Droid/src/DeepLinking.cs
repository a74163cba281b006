/*
 * Holds the custom URI scheme string that deep links into the Android app use.
 */
using Android.Content;
using RoutingHelper;
using Xamarin.Forms.Platform.Android.AppLinks;

namespace Ixrolia.Droid
{
    public static class DeepLinking
    {
        public const string Scheme = "RendaNex";
    }
}
