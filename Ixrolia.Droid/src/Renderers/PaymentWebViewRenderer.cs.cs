/*
 * Configures the native Android WebView behind a PaymentWebView so pages start zoomed out to fit
 * the screen and can be pinch-zoomed. The settings are applied after the base renderer has created
 * the control.
 */
using System;
using Android.Content;
using Android.Webkit;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PaymentWebView), typeof(PaymentWebViewRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class PaymentWebViewRenderer : WebViewRenderer
    {
        public PaymentWebViewRenderer(Context context)
            : base(context)
        {
        }

        public PaymentWebViewRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // Control can still be null during an element change, so the settings wait until a
            // native WebView exists.
            if (Control?.Settings != null)
            {
                // Pinch zoom stays active while the on-screen zoom buttons are hidden.
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = false;
                // Together these make the page use its declared viewport width and open zoomed out
                // to show that full width.
                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;
            }
        }
    }
}
