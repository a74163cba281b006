using System;
using Android.Content;
using Android.Webkit;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Java.Interop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomWebView), typeof(CustomWebViewRenderer))]
namespace Ixrolia.Droid.Renderers
{
    /// <summary>
    /// Fits the page as every web view does and gives the page's script the "IxroliaBridge" object,
    /// whose invoke hands its text to CustomWebView.JavascriptBridgeInvoked (a payment's result).
    /// </summary>
    public class CustomWebViewRenderer : PageToFitWebViewRenderer
    {
        public CustomWebViewRenderer(Context context)
            : base(context)
        {
        }

        public CustomWebViewRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
                Control.AddJavascriptInterface(new JavascriptBridge(), "IxroliaBridge");
        }

        public class JavascriptBridge : Java.Lang.Object
        {
            [JavascriptInterface]
            [Export("invoke")]
            public void Invoke(string data) => CustomWebView.JavascriptBridgeInvoked(data);
        }
    }
}
