/*
 * Replaces the renderer for every Forms WebView in the app. Each native WebView gets pinch zoom
 * with no on-screen zoom buttons, and pages are laid out against a wide viewport then zoomed out
 * to fit the screen width.
 */
using System;
using Android.Content;
using Ixrolia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebView), typeof(PageToFitWebViewRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class PageToFitWebViewRenderer : WebViewRenderer
    {
        public PageToFitWebViewRenderer(Context context)
            : base(context)
        { }


        /// <summary>
        /// The JNI handle and ownership arguments are ignored, and the renderer is built on the
        /// application context.
        /// </summary>
        public PageToFitWebViewRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(Xamarin.Essentials.Platform.AppContext)
        {
        }


        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            // The settings are reapplied on each element change once a native control exists.
            if (Control?.Settings != null)
            {
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = false;
                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;
            }
        }
    }
}
